// Plain stand-ins for the Facebook SDK and the iOS social plug-in, not rebuilt: each keeps and
// prints what it was asked (ServiceLog). Nothing is sent.
public static class FB
{
	public static class AppEvents
	{
		public static void LogEvent(string logEvent, float? valueToSum = null) { ServiceLog.Add("FB.AppEvents.LogEvent " + logEvent + " " + valueToSum); }

		public static void LogPurchase(float amount, string currency, System.Collections.Generic.Dictionary<string, object> parameters = null)
		{
			ServiceLog.Add("FB.AppEvents.LogPurchase " + amount + " " + currency + (parameters == null ? "" : " " + string.Join(" ", parameters)));
		}
	}
}

public static class FbDebug
{
	public static void Log(string message) { ServiceLog.Add("FbDebug.Log " + message); }
}

public class IOSSocialManager
{
	public static IOSSocialManager instance = new IOSSocialManager();

	public void FacebookPost(string text) { ServiceLog.Add("IOSSocialManager.FacebookPost " + text); }
}
