// Stand-in for NGUI: the widget members that the menus' scripts set and read. It draws nothing.
using UnityEngine;

public class UIToggle : MonoBehaviour
{
	public bool startsActive;
}

public class UIPopupList : MonoBehaviour
{
	public static UIPopupList current;
	public string value;
	public System.Action onChange;
}

public class UILabel : MonoBehaviour
{
	public string text;
}
