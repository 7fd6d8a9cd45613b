// The host's part for the Washing scene, as Unity would load it: the prefabs the scene instantiates
// and the scene itself, built from the game's own classes; and a player's moves through the pointer.
// One world unit is one screen pixel.
using UnityEngine;

public static class WashingScene
{
	public const float FrameTime = 0.1f;
	public static readonly Vector2 Pile = new Vector2(-300, 0), Sink = new Vector2(0, -50), Dish = new Vector2(0, 85), Rack = new Vector2(300, 0);

	/// Registers the scene's prefabs and builds the scene; returns its WashingController.
	public static WashingController Load()
	{
		Host.Clear();
		foreach (string dish in new[] { "washtool", "diaban", "batto-ban", "batnho-ban", "Diasach", "Batto-sach", "Batnho-sach", "Batto-crop", "Batnho-crop" })
			Host.Prefab("Prefab/" + dish, Widget<UITexture>(dish, null, 0, 0, 100).gameObject);
		GameObject gameOver = new GameObject("GameOverPrefab");
		GameOverController over = gameOver.AddComponent<GameOverController>();
		over.moneyEarner = Widget<UILabel>("MoneyEarner", gameOver, 0, 100, 0);
		over.expenses = Widget<UILabel>("Expenses", gameOver, 0, 50, 0);
		over.profit = Widget<UILabel>("Profit", gameOver, 0, 0, 0);
		over.totalMoney = Widget<UILabel>("TotalMoney", gameOver, 0, -50, 0);
		over.bestProfit = Widget<UILabel>("BestProfit", gameOver, 0, -100, 0);
		over.stars = new[] { Child("Star1", gameOver, -100, 200), Child("Star2", gameOver, 0, 200), Child("Star3", gameOver, 100, 200) };
		Host.Prefab("Prefab/GameOverPrefab", gameOver);
		GameObject pause = new GameObject("Pause");
		pause.AddComponent<PauseMenuController>();
		Host.Prefab("Prefab/Pause", pause);

		GameObject camera = Child("Camera", new GameObject("UI Root"), 0, 0);
		camera.AddComponent<Camera>();
		GameObject panel = Child("Panel", camera, 0, 0);
		panel.AddComponent<AudioSource>();
		new GameObject("GamePublic").AddComponent<GamePublic>();
		WashingController washing = Child("WashingController", panel, 0, 0).AddComponent<WashingController>();
		washing.voinuoc_normal = Child("voinuoc_normal", panel, 0, 150);
		washing.voinuoc_wash = Child("voinuoc_wash", panel, 0, 150);
		washing.voinuoc_wash.SetActive(false);
		washing.batdiaban = Widget<UITexture>("batdiaban", panel, Pile.x, Pile.y, 200).gameObject;
		washing.panelSelect = Child("PanelSelect", panel, 0, 0);
		washing.panelWash = Child("PanelWash", panel, 0, 0);
		washing.containerWash = Widget<UITexture>("ContainerWash", washing.panelWash, 0, 0, 200).gameObject;
		washing.containerComplete = Widget<UITexture>("ContainerComplete", panel, Rack.x, Rack.y, 300).gameObject;
		washing.DiaContainer = Widget<UITexture>("DiaContainer", washing.containerComplete, -100, 0, 80).gameObject;
		washing.BattoContainer = Widget<UITexture>("BattoContainer", washing.containerComplete, 0, 0, 80).gameObject;
		washing.BatnhoContainer = Widget<UITexture>("BatnhoContainer", washing.containerComplete, 100, 0, 80).gameObject;
		washing.timeLabel = Widget<UILabel>("TimeLabel", panel, 0, 300, 0);
		washing.counterLabel = Widget<UILabel>("CounterLabel", panel, 300, 300, 0);
		washing.help1 = Child("Help1", panel, 0, 0);
		washing.help2 = Child("Help2", panel, 0, 0);
		washing.help2.SetActive(false);
		washing.questLabel = Widget<UILabel>("QuestLabel", washing.help1, 0, 0, 0);
		washing.soundTap = new AudioClip { name = "tap" };
		washing.dishWash = new AudioClip { name = "dish_wash" };
		return washing;
	}

	/// Loads the scene, runs its first frame and taps the help screen twice (the help button calls nextHelp).
	public static WashingController StartRound()
	{
		WashingController washing = Load();
		Host.Step(FrameTime);
		washing.nextHelp();
		washing.nextHelp();
		return washing;
	}

	/// Lets the round's time run out (at most 70 s of frames).
	public static void RunOut()
	{
		for (int i = 0; i < 700 && GamePublic.currentState != GamePublic.GameState.GameOver; i++)
			Host.Step(FrameTime);
	}

	/// The value saved under tag in the game's save file, or null when none was saved.
	public static string Saved(string tag)
	{
		return ES2.Exists(GamePublic.sceneObjectFile + "?tag=" + tag) ? ES2.Load<string>(GamePublic.sceneObjectFile + "?tag=" + tag) : null;
	}

	/// Washes one dish as a player would: the dirty dish from the pile to the sink, scrubbed with
	/// the tool until clean, then the clean dish to the rack.
	public static void WashDish()
	{
		Drag(Pile, new Vector2(Pile.x + 10, Pile.y), Sink);
		Drag(Sink, new Vector2(30, Sink.y), new Vector2(-30, Sink.y), new Vector2(30, Sink.y));
		Drag(Dish, new Vector2(Dish.x, Dish.y - 5), Rack);
	}

	/// Presses at the first point, moves through the others a frame each, and releases at the last.
	public static void Drag(params Vector2[] points)
	{
		foreach (Vector2 p in points)
			Frame(p, true);
		Frame(points[points.Length - 1], false);
	}

	public static void Frame(Vector2 pointer, bool pressed)
	{
		Host.Pointer(pointer.x, pointer.y, pressed);
		Host.Step(FrameTime);
	}

	public static T Widget<T>(string name, GameObject parent, float x, float y, int size) where T : UIWidget, new()
	{
		T widget = Child(name, parent, x, y).AddComponent<T>();
		widget.width = widget.height = size;
		return widget;
	}

	public static GameObject Child(string name, GameObject parent, float x, float y)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y);
		return go;
	}
}
