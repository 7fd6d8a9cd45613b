/*
 * Sends game milestones and purchases to the Facebook SDK's app-event logging through one lazily
 * created shared instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class FacebookLogHelper {

	private static FacebookLogHelper _instance;

    public FacebookLogHelper() {
    }

    public static FacebookLogHelper Instance {
    	get {
    		if (_instance == null) {
    			_instance = new FacebookLogHelper();
    		}
    		return _instance;
    	}
    }

    public void LogAchievedLevel(int maxLevel) {
    	FB.AppEvents.LogEvent("fb_mobile_level_achieved", maxLevel);
    }

    public void LogGems(int gem) {
    	// The gem count itself is logged as the purchase amount, with "gem" given as the currency.
    	FB.AppEvents.LogPurchase(gem, "gem");
    }

    public void LogCoin(int coin) {
    	FB.AppEvents.LogPurchase(coin, "coin");
    }

    public void LogItem(string item) {
    	// Every item logs as an amount of 1, with its id under the content-id parameter.
    	FB.AppEvents.LogPurchase(1f, "item", new Dictionary<string, object> { { "fb_content_id", item } });
    }


    public void LogActiveApp() {
    	FB.AppEvents.LogEvent("fb_mobile_activate_app");
    }

    public void LogRatedApp() {
    	FB.AppEvents.LogEvent("fb_mobile_rate");
    }

}
