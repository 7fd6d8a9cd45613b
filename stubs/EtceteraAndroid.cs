// Plain stand-in for the device's local notifications (Etcetera plug-in), not rebuilt: each
// scheduled delay and text is kept and printed (ServiceLog). Nothing is scheduled on a device.
public static class EtceteraAndroid
{
	public static void scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
	{
		ServiceLog.Add("EtceteraAndroid.scheduleNotification " + secondsFromNow + " " + title + ": " + subtitle);
	}
}
