/*
 * Prevents the screen from dimming and moves the camera each frame on a circle of radius 10 around
 * x 109, z 148 in the horizontal plane, completing one loop every 2π seconds.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{
    void Start() {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
    }
     
    void Update() {
    	transform.localPosition = 
        	new Vector3(109f + Mathf.Sin(Time.time) * 10f, 
        				transform.localPosition.y,
        				148f + Mathf.Cos(Time.time) * 10f
        	);
    }
}
