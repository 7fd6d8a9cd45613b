/*
 * Checks the rating prompt and the scheduled reminders against a plist saved under the Ratting
 * tag. config rewrites that one entry with rate counters fixed at 3 and 5, so each call replaces
 * the previous setup. reminders reads and then clears the service log, so each check sees only
 * what was scheduled since the last one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// The rating prompt and the reminders, both read from the saved plist config.
public class ConfigTests : GameTest
{
	static void config(string canRate, int timePN1, int timePN2)
	{
		string plist = "<?xml version=\"1.0\" encoding=\"UTF-8\"?><plist version=\"1.0\"><dict><key>rateCounter1</key><string>3</string><key>rateCounter2</key><integer>5</integer>"
			+ "<key>CanRate_</key><string>" + canRate + "</string><key>TEST_PN</key><string>YES</string><key>timePN1</key><string>" + timePN1 + "</string><key>timePN2</key><string>" + timePN2 + "</string></dict></plist>";
		ES2.Save(plist, GamePublic.sceneObjectFile + "?tag=Ratting");
	}

	[Fact]
	public void RatingPromptShowsAtThreeSixAndEleven()
	{
		GameObject panel = Panel();
		config("YES", 30, 90);
		for (int i = 1; i <= 11; i++) {
			GamePublic.showCustomRate(i);
			Assert.Equal(i == 3 || i == 6 || i == 11, Found("UI Root/Camera/Panel/RatingMenu(Clone)"));
			foreach (Transform shown in panel.transform)
				Object.Destroy(shown.gameObject);
			// Destroy takes effect at the end of the frame, so this Step empties the panel before
			// the next count.
			Step();
		}
	}

	[Fact]
	public void RatingPromptNeverShowsWhenNotAllowedRatedOrUnconfigured()
	{
		GameObject panel = Panel();
		GamePublic.showCustomRate(3);
		config("NO", 30, 90);
		GamePublic.showCustomRate(3);
		config("YES", 30, 90);
		ES2.Save(true, GamePublic.sceneObjectFile + "?tag=isRating");
		GamePublic.showCustomRate(3);
		Assert.Equal(0, panel.transform.childCount);
	}

	static long[] reminders()
	{
		string[] asked = ServiceLog.entries.Where(e => e.StartsWith("EtceteraAndroid.scheduleNotification ")).ToArray();
		// Every scheduled entry must end with the title, a colon and one of the game's messages;
		// the second space-separated token is the delay in seconds.
		Assert.All(asked, e => Assert.Contains(GamePublic.localNotify, m => e.EndsWith(GamePublic.TitaleNotify + ": " + m)));
		ServiceLog.entries.Clear();
		return asked.Select(e => long.Parse(e.Split(' ')[1])).ToArray();
	}

	[Fact]
	public void RemindersFollowTheConfig()
	{
		long[] days = { 86400, 259200, 604800, 1209600, 2592000, 3456000, 4320000 };
		GamePublic.localNotifyMessage();
		Assert.Equal(days, reminders());
		config("YES", 30, 90);
		GamePublic.localNotifyMessage();
		// With 30 and 90 minutes the extra delays are 1800, 3600 and 5400 seconds; with 30 and 45
		// they are 1800 and 2700.
		Assert.Equal(new long[] { 1800, 3600, 5400 }.Concat(days), reminders());
		config("YES", 30, 45);
		GamePublic.localNotifyMessage();
		Assert.Equal(new long[] { 1800, 2700 }.Concat(days), reminders());
	}
}
