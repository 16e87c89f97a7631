// Stand-in for the Vibration plug-in: plain, logs and counts the request.
using UnityEngine;

public static class Vibration
{
	public static int count { get; private set; }

	public static void Vibrate(long milliseconds)
	{
		count++;
		Debug.Log("Vibration: " + milliseconds + " ms");
	}
}
