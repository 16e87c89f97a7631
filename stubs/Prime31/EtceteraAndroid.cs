// Stand-in for Prime31's Etcetera Android plug-in: logs the mail or notification it would open or schedule.
using UnityEngine;

public static class EtceteraAndroid
{
	static int lastNotificationId;

	public static void showEmailComposer(string toAddress, string subject, string text, bool isHTML)
	{
		Debug.Log("EtceteraAndroid: email composer to '" + toAddress + "', subject '" + subject + "', text '" + text + "'" + (isHTML ? " (HTML)" : ""));
	}

	public static int scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData)
	{
		Debug.Log("EtceteraAndroid: notification in " + secondsFromNow + " s: '" + title + "' / '" + subtitle + "' / '" + tickerText + "' [" + extraData + "]");
		return ++lastNotificationId;
	}
}
