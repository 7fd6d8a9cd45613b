/*
 * Holds the game's shared static state and tuning numbers, and offers static helpers that the
 * scenes call directly without a component reference. The helpers pick random food and drinks by
 * current_city, and they read and write per-profile currency, stars, counters and flags through
 * ES2 under keys built from sceneObjectFile, a tag and the selectProfile suffix. They also open UI
 * popups by instantiating Resources prefabs under a Panel object, and they drive interstitial ads
 * and local notifications. selectProfile must be set before any per-profile call, because it is
 * part of every such key. preloadAd, run once from Start, must run before the ad-showing helpers
 * use interstitial.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Only Start uses the component side of this class. Everything else is static, and in Unity static
/// fields keep their values across scene loads for as long as the app runs.
/// </summary>
public class GamePublic : MonoBehaviour
{
		/// <summary>
		/// Suffix appended to every per-profile save key. getGemsByProfile turns profile 0 into an
		/// empty suffix and any other profile into its decimal digits, so getGems and
		/// getGemsByProfile read the same key only when selectProfile is in that same form.
		/// </summary>
		public static string selectProfile;
		public enum GameState
		{

				GameRunning,
				GamePause,
				GameOver}
	;

		public static GameState currentState;
		public static string iosAppToken = "YOUR_IOS_APP_TOKEN";
		public static string iosAppSecret = "YOUR_IOS_APP_SECRET";
		/// <summary>
		/// Passed to AppLovin.SetSdkKey in preloadAd.
		/// </summary>
		public static string ApplovinSdkKey = "YOUR_APPLOVIN_SDK_KEY";
		/// <summary>
		/// Ad unit ID given to the AdMob InterstitialAd created in preloadAd.
		/// </summary>
		public static string Admob_ID = "YOUR_ADMOB_INTERSTITIAL_ID";
		public static string unityAds_1Gem = "earn1Gem";
		public static string unityAds_100Coins = "earn100Coins";
		public static string unityAds_IOSGameID = "YOUR_UNITY_ADS_IOS_GAME_ID";
		public static string unityAds_AndroidGameID = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
		public static string REMOVE_ADS = "REMOVE_ADS";
		public static string NUMBER_GAME_PAUSE = "NUMBER_GAME_PAUSE";

		public static bool shareBonus = false;

		public static bool isProVersion = false;

		public static float delayTime = 60;
		public static int coinSr;
		public static int gemSr;
		/// <summary>
		/// Added to the waiting, food-waiting and both angry timers below, so the plain waiting
		/// time is 10 + 3 = 13 seconds. Those fields are computed once during static
		/// initialization, so changing this value later does not change them.
		/// </summary>
		public static int addtion_time = 3;//because waiting for missing cake.
		public static int character_waits_for_rewarding = 0;
		public static int character_waiting_time = 10 + addtion_time;//per seconds
		public static int character_waiting_timeFood = 7 + addtion_time;//per seconds
		public static int character_angry1_time = 9 + addtion_time;//per seconds
		public static int character_angry2_time = 14 + addtion_time;//per seconds
		public static int character_readmenu_time = 2;//per seconds
		/// <summary>
		/// Evaluates to 4 + 0 = 4 seconds at static initialization. A later change to
		/// character_waits_for_rewarding is not picked up.
		/// </summary>
		public static int character_eating_time = 4 + character_waits_for_rewarding;//per seconds
		public static int character_happyly_time = 3;//per seconds
		public static int current_level = 0;
		public static int current_city = 1;
		
		public static bool noads;
		/// <summary>
		/// Stays null until preloadAd creates it. showRandomFullScreenAds and showAdsMod call
		/// IsLoaded on it without a check.
		/// </summary>
		public static InterstitialAd interstitial;
		/// <summary>
		/// showRandomFullScreenAds sets this to true once either AppLovin or Chartboost reports a
		/// cached interstitial. Nothing in this class sets it back to false.
		/// </summary>
		public static bool loadAdFirst;
		/// <summary>
		/// Set by showAdsMod right after it shows the AdMob interstitial and starts loading the
		/// Menu scene.
		/// </summary>
		public static bool isLoadingAdmob;
	
		public static bool CLICK_100_FREE_COIN;
		/// <summary>
		/// Static guard that lets Start do its one-time setup only for the first GamePublic that
		/// starts in the app's lifetime.
		/// </summary>
		public static bool isOpenGame;
		public static bool isRemoveAds;
		public static bool isPack3;
		public static System.String TitaleNotify = "Food Truck Fever";
		/// <summary>
		/// Pool of notification bodies that getRandomMessage chooses from.
		/// </summary>
		public static String[] localNotify = new String[3] {"Your daily reward is waiting for you! Come claim it now! ", 
				" Are you Hungry to Serve?  Hurry your customers are waiting for you! ", "Have you unlocked all the ingredients and customers yet?  And don’t forget to upgrade your skills to become a Master Chef!"};
		public static int price_Salad = 12;
		public static int price_Buns = 10;
		public static int price_Drinks = 2;
		public static int price_Soup = 7;
		public static float itemBuy_time = 1.5f;
		public static string gameurl = "https://play.google.com/store/apps/details?id=com.example.foodtruckfever";
		public static ShopItemManager shopItemManager;
		public static int CURRENTLY_LEVEL;
		
		public static int time_bonus_food = 3;
		public static int timedelay = 7;//per seconds
		public static int time_buy_slow = 15;//per seconds
		public static int time_buy_fast = 0;//per seconds
		public static float time_add_newPerson = 20;
		public static int NUMBER_CITY = 4;
		public static string urlratting = "https://config.example/FoodTruckFever.plist";
		public static string sceneObjectFile = "sceneObjectsFile.txt";
		public static int indexGameOver_5 = 5;
		public static int add_4gems = 4;
		public static int add_50coins = 50;
		public static float totalWashDistance = 100f;
		public static int TYPE_BONUS_COINS = 0;
		public static int TYPE_BONUS_TIME = 1;
		public static int TYPE_ADD_TIME = 1;
		public static string dateTimeSr = "15/02/2015";
		public static GameObject iconGem;
		public static GameObject iconCoin;
		public static int cost_for_freeze_all_users = 1;
		public static int cost_for_filling_all_ingredients = 2;
		public static int cost_for_filling_fast_sandwich_maker = 3;
		public static int freeze_time = 5;
		public static float auto_move_animation_time = 0.3f;
		
		public static bool unLockNewCharacter7 = false;
		public static bool unLockNewCharacter8 = false;
		public static bool unLockNewCharacter9 = false;
		public static bool unLockNewCharacter10 = false;
		public static bool unLockNewCharacter11 = false;
		public static bool unLockNewCharacter12 = false;
		public static bool unLockNewCharacter13 = false;
		public static bool unLockNewCharacter14 = false;
		public static bool unLockNewCharacter15 = false;
		public static bool unLockNewCharacter16 = false;
		
		public static string numberOpenMenu = "numberOpenMenu";
		public static bool isBackToMenu;
		private static Dictionary<string, int> hq;

		/// <summary>
		/// Returns a new list of seven ingredient names on each call. Every name except "Buns" has
		/// a case in getDeptOfFoodTag, and "Buns" maps to -1 there.
		/// </summary>
		public static List<string> foodItem ()
		{
				List<string> foodType = new List<string> ();
				foodType.Add ("Meat");
				foodType.Add ("Meat1");
				foodType.Add ("Lectuce");
				foodType.Add ("Cheese");

				foodType.Add ("Tomato");
				foodType.Add ("Cucumber");
				
				foodType.Add ("Buns");

				return foodType;
		
		}

		/// <summary>
		/// Shows the rating popup on certain game-over counts. It does nothing once the isRating
		/// flag is saved as true, and nothing if no plist is stored under the Ratting tag. While
		/// indexGameover is within 2 * rateCounter1, the popup shows on every multiple of
		/// rateCounter1. After that it shows every rateCounter2 game overs counted from that point.
		/// With rateCounter1 = 3 and rateCounter2 = 5, it shows at 3 and 6 (and at 0, since 0 % 3
		/// is 0), then at 11, 16, 21. CanRate_ must be "YES" in both branches.
		/// </summary>
		public static void showCustomRate (int indexGameover)
		{
				if (ES2.Exists (sceneObjectFile + "?tag=isRating")) {
						Debug.Log ("indexGameover:" + ES2.Load<bool> (sceneObjectFile + "?tag=isRating"));
						if (ES2.Load<bool> (sceneObjectFile + "?tag=isRating"))
								return;
				}
				
				if (ES2.Exists (sceneObjectFile + "?tag=Ratting")) {
						String CONTENT = ES2.Load<String> (sceneObjectFile + "?tag=Ratting");
						Dictionary<string,object> dict = (Dictionary<string,object>)PlistCS.Plist.readPlistSource (CONTENT);
						Debug.Log ("indexGameOver:" + indexGameover + " == " + dict ["rateCounter1"].ToString ());
						// int.Parse throws if the stored counter text isn't an integer.
						int rateCount1 = int.Parse (dict ["rateCounter1"].ToString ());
						int rateCount2 = int.Parse (dict ["rateCounter2"].ToString ());



						if (indexGameover <= 2 * rateCount1) {
								if ((indexGameover % rateCount1) == 0 && dict ["CanRate_"].ToString () == "YES") {
										showRate ();
								}
						} else {
								if ((indexGameover - 2 * rateCount1) % rateCount2 == 0 && dict ["CanRate_"].ToString () == "YES") {
										showRate ();
								}
						}
				}
		}

		/// <summary>
		/// Instantiates the RatingMenu prefab and places it under the first active object named
		/// "Panel" at 0.9 scale. The scene must contain such an object.
		/// </summary>
		public static void showRate ()
		{

				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/RatingMenu"), 

			                                               Vector3.one, Quaternion.identity);

				GameObject panel = GameObject.Find ("Panel");
				playerObj.transform.parent = panel.transform;
				playerObj.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
				playerObj.transform.localPosition = Vector3.one;
				playerObj.SetActive (true);
				
				
		}

		/// <summary>
		/// Fills the popup's title and price labels. It shows only the coin icon when isCoin is
		/// true and only the gem icon otherwise. The instance is returned to the caller, unlike the
		/// other popup helpers here.
		/// </summary>
		public static GameObject showConfirmtionPopup (string namePowerup = "", string price = "", bool isCoin = false)
		{
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/ConfirmPopup"), 
			                                               Vector3.one, Quaternion.identity);

				ConfirmPopupControler popup = playerObj.GetComponent<ConfirmPopupControler> ();
				popup.title.text = namePowerup;
				popup.price.text = price;
				if (isCoin) {
						popup.iconCoin.SetActive (true);
						popup.iconGem.SetActive (false);
				} else {
						popup.iconCoin.SetActive (false);
						popup.iconGem.SetActive (true);
				}

				GameObject panel = GameObject.Find ("Panel");
				playerObj.transform.parent = panel.transform;
				playerObj.transform.localScale = new Vector3 (1f, 1f, 1f);
				playerObj.transform.localPosition = Vector3.one;
				playerObj.SetActive (true);
				
				return playerObj;
		}

		/// <summary>
		/// Writes the totals into the LableCoins child. For example, coins 120 and gems 5 give "You
		/// have:120 coins and 5 gems."
		/// </summary>
		public static void showDoneTrainingPopup (long coins, long gems)
		{
				Debug.Log ("Chay den day ko?????");
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/DoneTrainingPopup"), 
			                                               Vector3.one, Quaternion.identity);
				GameObject lableCoins = playerObj.transform.FindChild ("LableCoins").gameObject;
				UILabel text = lableCoins.GetComponent <UILabel> ();
				text.text = string.Format ("You have:{0} coins and {1} gems.", coins, gems);
				GameObject panel = GameObject.Find ("Panel");
				playerObj.transform.parent = panel.transform;
				playerObj.transform.localScale = new Vector3 (0.9f, 0.9f, 0.9f);
				playerObj.transform.localPosition = Vector3.one;
				playerObj.SetActive (true);
		
		}

		/// <summary>
		/// Returns an ArrayList with exactly one element, a list of six ingredient names. Unlike
		/// foodItem, that list has no "Buns".
		/// </summary>
		public static ArrayList bakeryFomula ()
		{
				ArrayList foodList = new ArrayList ();
				List<string> foodType = new List<string> ();
				
				foodType.Add ("Meat");
				foodType.Add ("Lectuce");
				foodType.Add ("Cheese");
				
				foodType.Add ("Meat1");
				foodType.Add ("Cucumber");
				foodType.Add ("Tomato");
				foodList.Add (foodType);
				return foodList;
		}

		/// <summary>
		/// Instantiates the prefab named by getFoodInLevel. It then renames the instance to that
		/// plain name, because Unity would otherwise add "(Clone)" to it, so code that compares
		/// names sees the exact prefab name.
		/// </summary>
		public static GameObject getFood ()
		{
				string foodName = getFoodInLevel (current_level);
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/" + foodName), 
			                                               Vector3.zero, Quaternion.identity); 
				playerObj.name = foodName;
				return playerObj;
		
		}

		/// <summary>
		/// Random.Range with ints excludes the upper bound, so drinkIndex runs from 0 to 2 * Length
		/// - 1. Any index past the last drink returns null. In city 1, Range(0, 6) yields a drink
		/// for 0–2 and null for 3–5, so half the calls give no drink. With an empty array, Range(0,
		/// 0) returns 0, which is greater than -1, so the result is null.
		/// </summary>
		public static GameObject getDrink ()
		{
				string[] drinks = getDrinkInLevel (current_level);
				int drinkIndex = UnityEngine.Random.Range (0, drinks.Length * 2);
				if (drinkIndex > drinks.Length - 1)
						return null;
				return (GameObject)Instantiate (Resources.Load ("Prefab/" + drinks [drinkIndex]), 
			                            Vector3.zero, Quaternion.identity);
		
		}


		public static void requestProductKit ()
		{
		
		}

		/// <summary>
		/// Maps an ingredient tag to a fixed code. Meat and Meat1 share 102. Any tag without a
		/// case, such as "Buns" or "Bakery3", returns -1.
		/// </summary>
		public static int getDeptOfFoodTag (string tag)
		{
				int result = -1;
				switch (tag) {
				case  "Bakery1":
						result = 101;
						break;
				case  "Bakery2":
						result = 110;
						break;
				case  "Meat":
						result = 102;
						break;
				case  "Meat1":
						result = 102;
						break;
				case "Lectuce":
						result = 103;
						break;
				case "Cheese":
						result = 107;
						break;
				case "Tomato":
						result = 105;
						break;
				case "Cucumber":
						result = 106;
						break;
				}

				return result;
		}

		/// <summary>
		/// Level 0 needs 20. Every other level needs 60 + 20 * level, so level 1 needs 80 and level
		/// 9 needs 240.
		/// </summary>
		public static int getGoalInlevel ()
		{
				Debug.Log ("current_level:" + current_level);
				if (current_level == 0)
						return 20;
				else {
						return 60 + 20 * current_level; 
				}
				
		}

		/// <summary>
		/// Picks buns, soup or salad with equal chance (Range(0, 3) gives 0, 1 or 2), then a
		/// uniform item within that category. The lists depend on current_city, not on level. In
		/// city 1 each of the four bakery items therefore comes up 1/3 * 1/4 = 1/12 of the time.
		/// Every category returns a non-empty array, so the final index is always in range.
		/// </summary>
		public static string getFoodInLevel (int level)
		{
				int foodCategory = UnityEngine.Random.Range (0, 3);
				string[] foodInCategory = null;
				
				switch (foodCategory) {
				case 0:
						foodInCategory = getBunsInLevel (level);
						break;
				case 1:
						foodInCategory = getSoupInLevel (level);
						break;
				case 2:
						foodInCategory = getSaladInLevel (level);
						break;
				}
				return foodInCategory [UnityEngine.Random.Range (0, foodInCategory.Length)];
		}

		/// <summary>
		/// Each city adds one drink up to city 3, and cities 4 and above get the same five. A city
		/// below 1 gets an empty list. From city 3 on, this list includes Milk, while
		/// getDrinkInLevel does not.
		/// </summary>
		public static List<string> activeDrinkInLevel ()
		{
				if (current_city == 1) {
						List<string> cat = new List<string> ();
						cat.Add ("Coffe");
						cat.Add ("Bottle");
						cat.Add ("Cocacola");
						return cat;
				} else if (current_city == 2) {
						List<string> cat = new List<string> ();
						
						cat.Add ("Coffe");
						cat.Add ("Bottle");
						cat.Add ("Cocacola");
						cat.Add ("Milk");
						return cat;
				} else if (current_city == 3) {
						List<string> cat = new List<string> ();
						cat.Add ("Coffe");
						cat.Add ("Bottle");
						cat.Add ("Cocacola");
						cat.Add ("Milk");
						cat.Add ("Fruit");
						return cat;
				} else if (current_city >= 4) {
						List<string> cat = new List<string> ();
						cat.Add ("Coffe");
						cat.Add ("Bottle");
						cat.Add ("Cocacola");
						cat.Add ("Milk");
						cat.Add ("Fruit");
						return cat;
				}
				return new List<string> ();
		}

		/// <summary>
		/// Lists grow by one ingredient per city: 4, 5, 6 and 7 names for cities 1, 2, 3 and 4 or
		/// more. A city below 1 gets an empty list.
		/// </summary>
		public static List<string> activeFoodInlevel ()
		{
				if (current_city == 1) {
						List<string> cat = new List<string> ();
						cat.Add ("Meat");
						cat.Add ("Lectuce");
						cat.Add ("Cheese");
						cat.Add ("Buns");
						return cat;
				} else if (current_city == 2) {
						List<string> cat = new List<string> ();
						
						
						cat.Add ("Meat");
						cat.Add ("Lectuce");
						cat.Add ("Cheese");
						cat.Add ("Buns");
						cat.Add ("Meat1");
						return cat;
				
				} else if (current_city == 3) {
						List<string> cat = new List<string> ();
						
						
						cat.Add ("Meat");
						cat.Add ("Lectuce");
						cat.Add ("Cheese");
						cat.Add ("Buns");
						cat.Add ("Meat1");
						cat.Add ("Tomato");
						return cat;
				
				} else if (current_city >= 4) {
						List<string> cat = new List<string> ();
						
						
						cat.Add ("Meat");
						cat.Add ("Lectuce");
						cat.Add ("Cheese");
						cat.Add ("Buns");
						cat.Add ("Meat1");
						cat.Add ("Tomato");
						cat.Add ("Cucumber");
						return cat;
				
				}
				return new List<string> ();
		}

		/// <summary>
		/// Chosen by current_city alone. The level parameter is not read. A city below 1 falls
		/// through to the two-item list.
		/// </summary>
		public static string[] getBunsInLevel (int level)
		{
				if (current_city == 1)
						return new string[4] {"Bakery1", "Bakery2", "Bakery3", "Bakery4"};
				else if (current_city == 2)
						return new string[5] {"Bakery1", "Bakery2", "Bakery3", "Bakery4", "Bakery5"};
				else if (current_city == 3)
						return new string[8] {"Bakery1", "Bakery2", "Bakery3", "Bakery4", "Bakery5", "Bakery6", "Bakery7", "Bakery9"};
				else if (current_city >= 4)
						return new string[9] {"Bakery1", "Bakery2", "Bakery3", "Bakery4", "Bakery5", "Bakery6", "Bakery7", "Bakery8", "Bakery9"};
				return new string[2] {"Bakery1", "Bakery2"};
		}

		/// <summary>
		/// Chosen by current_city alone. A city below 1 falls through to a five-item list.
		/// </summary>
		public static string[] getSaladInLevel (int level)
		{
				if (current_city == 1)
						return new string[3] {"Salad1", "Salad2", "Salad3"};
				else if (current_city == 2)
						return new string[3] {"Salad1", "Salad2", "Salad3"};
				else if (current_city == 3)
						return new string[4] {"Salad1", "Salad2", "Salad3", "Salad4"};
				else if (current_city >= 4)
						return new string[6] {"Salad1", "Salad2", "Salad3", "Salad4", "Salad5", "Salad6"};
				return new string[5] {"Salad1", "Salad2", "Salad3", "Salad4", "Salad5"};
		}

		/// <summary>
		/// Returns the same two soups for every level and city.
		/// </summary>
		public static string[] getSoupInLevel (int level)
		{
				return new string[2] {"Batnho-smallsoup", "Batnho-bigsoup"};
		}

		/// <summary>
		/// A city below 1 gets an empty array, which getDrink turns into a null result.
		/// </summary>
		public static string[] getDrinkInLevel (int level)
		{
				if (current_city == 1)
						return new string[3] {"Coffe", "Bottle", "Cocacola"};
				else if (current_city == 2)
						return new string[4] {"Coffe", "Bottle", "Cocacola", "Milk"};
				else if (current_city == 3)
						return new string[4] {"Coffe", "Bottle", "Cocacola", "Fruit"};
				else if (current_city >= 4)
						return new string[4] {"Coffe", "Bottle", "Cocacola", "Fruit"};
				else
						return new string[0];
		}

		void Start ()
		{
				// Once per launch: a second store handler would grant every purchase twice.
				if (!isOpenGame) {
						isOpenGame = true;
						// Creates interstitial, which the ad-showing helpers dereference.
						preloadAd ();
						new Soomla.Store.Example.ExampleEventHandler ();
				}
		}

		void Update ()
		{
		}

		/// <summary>
		/// Levels run from 0 to 9. Stepping onto level 5 loads the Washing scene, and any other
		/// step loads GamePlay, so 4→5 goes to Washing and 8→9 goes to GamePlay. At level 9 the
		/// WorldScene loads without incrementing, so current_level stays 9.
		/// </summary>
		public static void nextDay ()
		{
				if (current_level < 9) {
						current_level++;
			
						if (current_level != 5)
								Application.LoadLevel ("GamePlay");
						else
								Application.LoadLevel ("Washing");
				} else {
						Application.LoadLevel ("WorldScene");
				}
		}

		/// <summary>
		/// Minutes are not capped at 59 and may exceed two digits, so 6000 gives "100:00".
		/// </summary>
		public static string convertTimeToHumanReading (float timeLeft)
		{
				// For example, 125 gives "02:05". The seconds are floored like the minutes, so 59.6
				// gives "00:59".
				string minutes = Mathf.Floor (timeLeft / 60).ToString ("00");
				string seconds = Mathf.Floor (timeLeft % 60).ToString ("00");
				
				return minutes + ":" + seconds;
		}
		//CURRENCY
		public static long getGems ()
		{
				// Returns 0 when the selected profile has no saved gem total.
				long total = 0;
				if (ES2.Exists (sceneObjectFile + "?tag=totalGem" + selectProfile)) {
						total = ES2.Load<long> (sceneObjectFile + "?tag=totalGem" + selectProfile);;
				}
				return total;
		}

		public static long getCoins ()
		{
				// Same lookup as getGems, under the totalMoney tag.
				long total = 0;
				if (ES2.Exists (sceneObjectFile + "?tag=totalMoney" + selectProfile)) {
						total = ES2.Load<long> (sceneObjectFile + "?tag=totalMoney" + selectProfile);;
				}
				return total;
		}

		/// <summary>
		/// Builds the suffix from a number instead of reading selectProfile. Profile 0 uses the
		/// bare "totalGem" key, and profile 2 uses "totalGem2".
		/// </summary>
		public static long getGemsByProfile (int profile)
		{
				String profilenumber = string.Empty;
				if (profile == 0)
						profilenumber = string.Empty;
				else
						profilenumber = profile + string.Empty;

				long total = 0;
				if (ES2.Exists (sceneObjectFile + "?tag=totalGem" + profilenumber)) {
						total = ES2.Load<long> (sceneObjectFile + "?tag=totalGem" + profilenumber);;
				}
				return total;
		}

		/// <summary>
		/// Same suffix rule as getGemsByProfile, applied to the totalMoney key.
		/// </summary>
		public static long getCoinsByProfile (int profile)
		{
				String profilenumber = string.Empty;
				if (profile == 0)
						profilenumber = string.Empty;
				else
						profilenumber = profile + string.Empty;

				long total = 0;
				if (ES2.Exists (sceneObjectFile + "?tag=totalMoney" + profilenumber)) {
						total = ES2.Load<long> (sceneObjectFile + "?tag=totalMoney" + profilenumber);;
				}
				return total;
		}

	
		//Get star
		public static long getStarsByProfile (int profile)
		{
				String profilenumber = string.Empty;
				if (profile == 0)
						profilenumber = string.Empty;
				else
						profilenumber = profile + string.Empty;

			
				long total = 0;
				// This adds the profile's saved star counts in slots 0–39. A slot that was never
				// saved counts as zero. The profile number goes before the tag name, as in
				// 2totalStar10, so that it can't run into the slot number.
				for (int i = 0; i < 40; i++) {
						if (ES2.Exists (sceneObjectFile + "?tag=" + profilenumber + "totalStar" + i)) {
								// Each slot is saved as an int and summed into a long.
								total = total + ES2.Load<int> (sceneObjectFile + "?tag=" + profilenumber + "totalStar" + i);
						}
				}

				return total;
		}

		/// <summary>
		/// Read, add, then save, so a negative amount subtracts, and nothing here keeps the total
		/// at or above zero. The save happens before the refresh, so each BuyContainerManager's
		/// updateGems can read the new total.
		/// </summary>
		public static void addGems (long gems)
		{
				long total = 0;
				if (ES2.Exists (sceneObjectFile + "?tag=totalGem" + selectProfile)) {
						total = ES2.Load<long> (sceneObjectFile + "?tag=totalGem" + selectProfile);;
				}

				total = total + gems;
				ES2.Save<long> (total, sceneObjectFile + "?tag=totalGem" + selectProfile);;
				// FindGameObjectsWithTag returns only active objects, so an inactive container is
				// not refreshed here.
				GameObject[] buyContainer = GameObject.FindGameObjectsWithTag ("BuyContainer");
				foreach (GameObject slotItem in buyContainer) {
						if (slotItem) {
								BuyContainerManager bot = slotItem.GetComponent<BuyContainerManager> ();
								bot.updateGems ();
								FbDebug.Log ("Bao nhieu phat day.................update di....");
						}

				}
		}

		/// <summary>
		/// Same read, add, save cycle as addGems. The containers are collected first but refreshed
		/// only after the save, so updateCoins sees the new total.
		/// </summary>
		public static void addCoins (long coins)
		{
				GameObject[] buyContainer = GameObject.FindGameObjectsWithTag ("BuyContainer");
				long total = 0;
				if (ES2.Exists (sceneObjectFile + "?tag=totalMoney" + selectProfile)) {
						total = ES2.Load<long> (sceneObjectFile + "?tag=totalMoney" + selectProfile);;
				}
				total = total + coins;
				ES2.Save<long> (total, sceneObjectFile + "?tag=totalMoney" + selectProfile);;
				foreach (GameObject slotItem in buyContainer) {
						if (slotItem) {
								BuyContainerManager bot = slotItem.GetComponent<BuyContainerManager> ();
								bot.updateCoins ();
						}
				}

		}

		/// <summary>
		/// Parents the panel under the full path "UI Root/Camera/Panel", whereas showRate and the
		/// confirmation popup take the first object named "Panel".
		/// </summary>
		public static void openCoinPanel ()
		{
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/CoinPanel"), 
			                                               Vector3.zero, Quaternion.identity);
				GameObject canvas = GameObject.Find ("UI Root/Camera/Panel");
				playerObj.transform.parent = canvas.transform;
				playerObj.SetActive (true);
				playerObj.transform.localScale = Vector3.one;
				playerObj.transform.localPosition = Vector3.zero;
		}

		public static void openGemPanel ()
		{
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/GemPanel"), 
			                                               Vector3.zero, Quaternion.identity);
				GameObject canvas = GameObject.Find ("UI Root/Camera/Panel");
				playerObj.transform.parent = canvas.transform;
				
				playerObj.SetActive (true);
				playerObj.transform.localScale = Vector3.one;
				playerObj.transform.localPosition = Vector3.zero;
		}

		/// <summary>
		/// Never calls SetActive, so the popup shows only if the prefab itself is saved active.
		/// Instantiate keeps the prefab's active state.
		/// </summary>
		public static void LoadingPopup ()
		{
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/LoadingPrefab"), 

			                                               Vector3.one, Quaternion.identity);
				GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
				playerObj.transform.parent = panel.transform;
				playerObj.transform.localPosition = Vector3.zero;
				playerObj.transform.localScale = Vector3.one;

				
				
		}

		/// <summary>
		/// City "1" is always unlocked. Any other city needs a saved true flag for the selected
		/// profile, under a key such as "lastActiveCity-3" followed by the profile suffix. A
		/// missing flag means locked.
		/// </summary>
		public static bool isActiveCity (String cityID)
		{
				if (cityID == "1") {
						return true;
				}

				if (ES2.Exists (GamePublic.sceneObjectFile + "?tag=lastActiveCity-" + cityID + string.Empty + selectProfile)) {
						
						bool active = ES2.Load<bool> (GamePublic.sceneObjectFile + "?tag=lastActiveCity-" + cityID + string.Empty + selectProfile);
						return active;
				} else { 
						return false;		
				}
		
		}

		/// <summary>
		/// Only ever writes true. Nothing in this class locks a city again.
		/// </summary>
		public static void updateCityActive (String cityID)
		{
				ES2.Save<bool> (true, GamePublic.sceneObjectFile + "?tag=lastActiveCity-" + cityID + string.Empty + selectProfile);
		
		}

		
	
	
		/// <summary>
		/// Returns at once when ads are removed or the pro version is set. A coin flip, Range(0, 2)
		/// giving 0 or 1, chooses the network. On 1 it calls AppLovin without checking for a loaded
		/// ad. On 0 it shows AdMob only if that interstitial has loaded, and otherwise shows
		/// nothing. Chartboost is consulted only to set loadAdFirst, which does not affect the
		/// choice.
		/// </summary>
		public static void showRandomFullScreenAds ()
		{
				if (GamePublic.isRemoveAds  || GamePublic.isProVersion) {
						return;
				}
				Debug.Log ("DPI: " + Screen.dpi);
				if (!loadAdFirst) {
						if (AppLovin.HasPreloadedInterstitial () || Chartboost.hasInterstitial (CBLocation.Default)) {
								loadAdFirst = true;
						}
				}
				int randomNumber = UnityEngine.Random.Range (0, 2);

				if (randomNumber == 1) {
						AppLovin.ShowInterstitial ();
				} else if (interstitial.IsLoaded ()) {
						interstitial.Show ();
				}
		}

		/// <summary>
		/// Does not check isRemoveAds or isProVersion. If the AdMob ad hasn't loaded, nothing
		/// happens, and the Menu scene is not loaded either.
		/// </summary>
		public static void showAdsMod ()
		{
				if (interstitial.IsLoaded ()) {
						interstitial.Show ();
						Application.LoadLevel ("Menu");
						isLoadingAdmob = true;
				}
		}

		public static void showApplovin ()
		{
				Debug.Log ("show AppLovin");
				AppLovin.ShowInterstitial ();
		}

		/// <summary>
		/// The SDK key is set before InitializeSdk, which comes before PreloadInterstitial. Each
		/// call replaces interstitial with a new instance that begins loading.
		/// </summary>
		public static void preloadAd ()
		{
				AppLovin.SetSdkKey (ApplovinSdkKey);
				AppLovin.InitializeSdk ();
				AppLovin.PreloadInterstitial ();
				
				interstitial = new InterstitialAd (Admob_ID);	
				// Create an empty ad request.
				AdRequest request = new AdRequest.Builder ().Build ();
				
				// Load the interstitial with the request.
				interstitial.LoadAd (request);		
		}

		/// <summary>
		/// Reads timePN1 and timePN2 as minutes and schedules them in seconds. When timePN2 is more
		/// than twice timePN1, an extra reminder goes in at twice timePN1. With 30 and 120 that
		/// gives 1800, 3600 and 7200 seconds; with 30 and 45 it gives 1800 and 2700. These plist
		/// reminders are scheduled only when TEST_PN is "YES".
		/// </summary>
		public static void localNotifyMessage ()
		{
				if (ES2.Exists (sceneObjectFile + "?tag=Ratting")) {
						String CONTENT = ES2.Load<String> (sceneObjectFile + "?tag=Ratting");
						Dictionary<string,object> dict = (Dictionary<string,object>)PlistCS.Plist.readPlistSource (CONTENT);
						if (dict ["TEST_PN"].ToString () == "YES") {
								int time1 = int.Parse (dict ["timePN1"].ToString ());
								int time2 = int.Parse (dict ["timePN2"].ToString ());
					
								if (time2 > 2 * time1) {
										EtceteraAndroid.scheduleNotification (time1 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
										EtceteraAndroid.scheduleNotification (time1 * 60 * 2, TitaleNotify, getRandomMessage (), "", "", -1);
										EtceteraAndroid.scheduleNotification (time2 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
								} else {
										EtceteraAndroid.scheduleNotification (time1 * 60, TitaleNotify, getRandomMessage (), "", "", -1);		
										EtceteraAndroid.scheduleNotification (time2 * 60, TitaleNotify, getRandomMessage (), "", "", -1);		
								}
						}
			
				}
				// These fixed reminders are scheduled on every call, even without the plist: 1, 3,
				// 7, 14, 30, 40 and 50 days, converted to seconds, so one day is 24 * 60 * 60 =
				// 86400. Nothing here cancels earlier schedules.
				EtceteraAndroid.scheduleNotification (24 * 60 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
				EtceteraAndroid.scheduleNotification (3 * 24 * 60 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
				EtceteraAndroid.scheduleNotification (7 * 24 * 60 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
	
				EtceteraAndroid.scheduleNotification (14 * 24 * 60 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
				EtceteraAndroid.scheduleNotification (30 * 24 * 60 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
		
				EtceteraAndroid.scheduleNotification (40 * 24 * 60 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
		
				EtceteraAndroid.scheduleNotification (50 * 24 * 60 * 60, TitaleNotify, getRandomMessage (), "", "", -1);
		}

		/// <summary>
		/// The int overload of Range excludes the upper bound, so each of the three messages is
		/// equally likely.
		/// </summary>
		public static string getRandomMessage ()
		{
				return localNotify [UnityEngine.Random.Range (0, localNotify.Length)];	
				
		}

		/// <summary>
		/// Posts a fixed line followed by gameurl through IOSSocialManager.
		/// </summary>
		public static void shareFB ()
		{
				IOSSocialManager.instance.FacebookPost ("Check out this Awesome Game - " + gameurl);	

		}

		/// <summary>
		/// Tries four possible game-over or wrong-answer parents in order and uses the first it
		/// finds. If none exists, the panel stays at the scene root, yet it is still activated,
		/// scaled to 1 and placed at the origin.
		/// </summary>
		public static void openMyRestPanel ()
		{
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/MyRestaurantPanel"), 
			                                               Vector3.zero, Quaternion.identity);
			
				GameObject panelObject = GameObject.Find ("UI Root/Camera/Panel/Panel/GameOverPrefab(Clone)");
				if (panelObject) {
						playerObj.transform.parent = panelObject.transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/GameOverPrefab(Clone)")) {
						playerObj.transform.parent = GameObject.Find ("UI Root/Camera/Panel/GameOverPrefab(Clone)").transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/GameWrong(Clone)")) {
						playerObj.transform.parent = GameObject.Find ("UI Root/Camera/Panel/GameWrong(Clone)").transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/Panel/GameWrong(Clone)")) {
						playerObj.transform.parent = GameObject.Find ("UI Root/Camera/Panel/Panel/GameWrong(Clone)").transform;
				}

				playerObj.SetActive (true);
				playerObj.transform.localScale = Vector3.one;
			
				playerObj.transform.localPosition = Vector3.zero;
		}

		/// <summary>
		/// Same parent search and fallback as openMyRestPanel, for the power panel.
		/// </summary>
		public static void openPowerPanel ()
		{
				GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/PowerPanel"), 
			                                               Vector3.zero, Quaternion.identity);
			
				GameObject panelObject = GameObject.Find ("UI Root/Camera/Panel/Panel/GameOverPrefab(Clone)");
				if (panelObject) {
						playerObj.transform.parent = panelObject.transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/GameOverPrefab(Clone)")) {
						playerObj.transform.parent = GameObject.Find ("UI Root/Camera/Panel/GameOverPrefab(Clone)").transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/GameWrong(Clone)")) {
						playerObj.transform.parent = GameObject.Find ("UI Root/Camera/Panel/GameWrong(Clone)").transform;
				} else if (GameObject.Find ("UI Root/Camera/Panel/Panel/GameWrong(Clone)")) {
						playerObj.transform.parent = GameObject.Find ("UI Root/Camera/Panel/Panel/GameWrong(Clone)").transform;
				}

				playerObj.SetActive (true);
				playerObj.transform.localScale = Vector3.one;
			
				playerObj.transform.localPosition = Vector3.zero;
		}

		/// <summary>
		/// The key is sceneObjectFile followed directly by type and selectProfile. Nothing is
		/// inserted between them, unlike in the currency helpers, so the stored key depends
		/// entirely on the text the caller passes. A missing value starts from 0, and a negative
		/// number subtracts.
		/// </summary>
		public static void addNumberCount (string type, int number)
		{
				long total = 0;
				if (ES2.Exists (sceneObjectFile + type + selectProfile)) {
						total = ES2.Load<long> (sceneObjectFile + type + selectProfile);
				}

				total = total + number;
				ES2.Save<long> (total, sceneObjectFile + type + selectProfile);		
		}

		/// <summary>
		/// Reads the counter written by addNumberCount with the same key rule. It returns 0 when
		/// nothing is saved.
		/// </summary>
		public static long getNumberCount (string type)
		{
				long total = 0;
				if (ES2.Exists (sceneObjectFile + type + selectProfile)) {
						total = ES2.Load<long> (sceneObjectFile + type + selectProfile);
				}		
				return total;
		}

		/// <summary>
		/// Writes a true flag under the same key rule as addNumberCount. Nothing in this class
		/// writes false.
		/// </summary>
		public static void saveSomething (String key)
		{
				ES2.Save<bool> (true, sceneObjectFile + key + selectProfile);
		}

		/// <summary>
		/// Returns false for a key that was never saved.
		/// </summary>
		public static bool isSaveSomething (String key)
		{
				if (ES2.Exists (sceneObjectFile + key + selectProfile)) {
						return ES2.Load<bool> (sceneObjectFile + key + selectProfile);;
				}
				return false;
		}

		/// <summary>
		/// Only a local-area connection such as Wi-Fi counts as available. Mobile data and no
		/// connection both give false.
		/// </summary>
		public static bool checkInterNetAvaiable ()
		{
				switch (Application.internetReachability) {
				case NetworkReachability.ReachableViaLocalAreaNetwork:
						return true;
				case NetworkReachability.ReachableViaCarrierDataNetwork:
						return false;
				default:
						return false;
				}
		}

		/// <summary>
		/// Removes only the first active object carrying the tag. Unity's Destroy takes effect at
		/// the end of the frame, not immediately.
		/// </summary>
		public static void destroyPrefabByTag (string prefabTag)
		{
				GameObject prefab = GameObject.FindGameObjectWithTag (prefabTag);
						if (prefab) {
								Destroy (prefab);
						}
		}
//	FREE COIN 
		public static void showYouEarnPrefab (Boolean is100FreeCoin)
		{
				// CLICK_100_FREE_COIN records which reward popup was opened last: true after the
				// 100-coin popup and false after the one-gem popup.
				if (is100FreeCoin) {
						GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/PopUp100Coins"), 
			                                               Vector3.one, Quaternion.identity);
						GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
						playerObj.transform.parent = panel.transform;
						playerObj.transform.localPosition = Vector3.zero;
						playerObj.transform.localScale = Vector3.one;
						playerObj.SetActive (true);
						CLICK_100_FREE_COIN = true;
				} else {
						GameObject playerObj = (GameObject)Instantiate (Resources.Load ("Prefab/PopUp1Gem"), 
								                                               Vector3.one, Quaternion.identity);
						GameObject panel = GameObject.Find ("UI Root/Camera/Panel");
						playerObj.transform.parent = panel.transform;
						playerObj.transform.localPosition = Vector3.zero;
						playerObj.transform.localScale = Vector3.one;
						playerObj.SetActive (true);
						CLICK_100_FREE_COIN = false;
				}
		}
}
