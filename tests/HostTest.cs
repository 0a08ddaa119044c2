/*
 * Boots a fresh host for every test and offers helpers that run typed command lines while
 * capturing their printed output, and that find scene objects, components and the music source by
 * name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test boots the start's scenes anew and acts through its typed commands.
public abstract class HostTest
{
	protected HostTest()
	{
		Host.Boot();
		Run("frames 2");
	}

	protected static string Run(params string[] lines)
	{
		TextWriter screen = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// The finally puts the console back even when a command throws, so later output is not
		// lost into an old writer.
		try { foreach (string line in lines) Host.Command(line); }
		finally { Console.SetOut(screen); }
		return output.ToString();
	}

	protected static T Find<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static AudioSource Music()
	{
		return Find<AudioSource>("AudioManager");
	}
}
