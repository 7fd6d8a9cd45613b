/*
 * Base class for every test. Its constructor resets the host scene, the pointer, the save folder,
 * the service log and the game's statics, so each test starts from a launch state. Parallel runs
 * are turned off because all tests share these statics.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts as a new launch: an empty scene, a fresh save folder, the game's statics at their
/// launch values and no store handler.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.Clear();
		Host.Pointer(-1000, -1000, false);
		Host.Step(WashingScene.FrameTime);
		// A new folder for each test keeps ES2 saves from one test out of the next.
		Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid());
		ServiceLog.entries.Clear();
		GamePublic.current_level = 0;
		GamePublic.current_city = 1;
		GamePublic.isRemoveAds = GamePublic.isProVersion = GamePublic.CLICK_100_FREE_COIN = GamePublic.isOpenGame = false;
		GamePublic.interstitial = null;
		// Drops any purchase handler left by an earlier test; StoreTests rely on GamePublic's
		// Start adding it again.
		Soomla.Store.StoreEvents.OnItemPurchased = delegate { };
		GamePublic.selectProfile = null;
		GamePublic.currentState = GamePublic.GameState.GameRunning;
		PauseMenuController.isPause = PlayGameController.isHelp = Soomla.Store.StoreInventory.paid = false;
	}

	protected static bool Asked(string request) { return ServiceLog.entries.Contains(request); }

	protected static int AskedCount(string start) { return ServiceLog.entries.Count(e => e.StartsWith(start)); }

	protected static void Step(int frames = 1)
	{
		for (int i = 0; i < frames; i++)
			Host.Step(WashingScene.FrameTime);
	}

	/// UI Root/Camera/Panel, as every scene holds it.
	protected static GameObject Panel()
	{
		GameObject camera = WashingScene.Child("Camera", new GameObject("UI Root"), 0, 0);
		camera.AddComponent<Camera>();
		return WashingScene.Child("Panel", camera, 0, 0);
	}

	protected static T Prefab<T>(string name) where T : MonoBehaviour, new()
	{
		// Registers the object as the template at Prefab/name and returns the added component, so
		// a test can wire its fields before the game instantiates it.
		GameObject go = new GameObject(name);
		Host.Prefab("Prefab/" + name, go);
		return go.AddComponent<T>();
	}

	protected static GameObject Found(string path) { return GameObject.Find(path); }
}
