/*
 * Runs a timed dish-washing mini game on NGUI and TouchKit. Start holds the game paused behind two
 * help panels, and nextHelp releases it. Pan gestures then drive a cycle: pick a random dirty
 * dish, drop it in the wash container, scrub it with a tool until enough drag distance builds up,
 * and stack the clean dish in its box, which counts one quest. Update counts the timer down and
 * calls gameOver when it runs out. gameOver grades the count against the target and stores best
 * profit, stars and the next level's unlock through ES2.
 */
using UnityEngine;

public class WashingController : MonoBehaviour {
	public GameObject voinuoc_wash;
	public GameObject voinuoc_normal;
	public GameObject batdiaban;
	public GameObject currentSelectObject;
	public GameObject panelSelect;
	public GameObject panelWash;
	public GameObject containerWash;
	/// <summary>
	/// The dish sitting in the wash container. It is null when the container is empty.
	/// </summary>
	GameObject washObject;
	public GameObject containerComplete;

	public GameObject DiaContainer;
	public GameObject BattoContainer;
	public GameObject BatnhoContainer;
	public UILabel timeLabel;
	public UILabel counterLabel;

	//1 minute to play
	public float timeLeft;
	/// <summary>
	/// True while a cleaned dish waits in the wash container to be carried to its box. Scrubbing is
	/// blocked while this is set, and picking up the dish is allowed.
	/// </summary>
	bool completeWashObject = false;

	//quest
	public int totalQuest;
	public int currentQuest;
	public int currentHelpIndex;
	public GameObject help1;
	public GameObject help2;
	public UILabel questLabel;

	/// <summary>
	/// Drag distance scrubbed so far, summed as |dx|+|dy| of each pan step. It resets to zero once
	/// it reaches GamePublic.totalWashDistance.
	/// </summary>
	public float washDistance;

	public AudioClip soundTap;
	public AudioClip dishWash;
	// Use this for initialization
	void Start () {
		// The game stays paused until nextHelp has stepped through both help panels, so the timer
		// and gestures wait on them.
		GamePublic.currentState = GamePublic.GameState.GamePause;
		timeLeft = 60;
		currentQuest = 0;
		counterLabel.text = currentQuest + "";

		currentHelpIndex = 0;
		help1.SetActive (true);
		string str = string.Format ("Mini game {0} \n Clean {1} in 1 minute" , GamePublic.current_city.ToString () , GamePublic.current_city * 5 + 10 );

		// The target grows by 5 per city, for example city 2 gives 2*5+10 = 20 dishes.
		totalQuest = GamePublic.current_city * 5 + 10;
		questLabel.text = str;
	}

	public void showTitleAnimation(){
		GameObject titlePrefab = (GameObject)Instantiate(Resources.Load("Prefab/TitlePanel"),Vector3.zero, Quaternion.identity);
		GameObject parentPanel = GameObject.Find ("UI Root/Camera/Panel");

		titlePrefab.transform.parent = parentPanel.transform;
		titlePrefab.SetActive (true);
		titlePrefab.transform.localScale = Vector3.one;
		titlePrefab.transform.localPosition = new Vector3(0,-540,0);
	}

	// Update is called once per frame
	void Update () {
		// The timer only runs while the shared state is GameRunning. gameOver sets GameOver, so
		// the expiry branch runs once.
		if(GamePublic.currentState == GamePublic.GameState.GameRunning)
		{
			
			timeLeft -= Time.deltaTime;
			if(timeLeft <= 0){
				GameObject panel = GameObject.Find ("UI Root/Camera/Panel");				
				panel.GetComponent<AudioSource>().Pause();	
				gameOver();
			}
			else{
				timeLabel.text = GamePublic.convertTimeToHumanReading(timeLeft);
			}
		}
	}

	public void showPauseMenu(){
		GameObject pausePrefab = (GameObject)Instantiate(Resources.Load("Prefab/Pause"),Vector3.zero, Quaternion.identity);
		GameObject parentPanel = GameObject.Find ("UI Root/Camera/Panel");
		pausePrefab.transform.parent = parentPanel.transform;
		pausePrefab.SetActive (true);
		pausePrefab.transform.localScale = Vector3.one;
		pausePrefab.transform.localPosition = Vector3.zero;
		GamePublic.addNumberCount(GamePublic.NUMBER_GAME_PAUSE , 1);
		Debug.Log("number showads : " +GamePublic.getNumberCount(GamePublic.NUMBER_GAME_PAUSE));
		if(GamePublic.isSaveSomething(GamePublic.REMOVE_ADS) == false )
		{ 
			// Pause counts alternate between the two ad calls: even counts use showAdsMod and odd
			// counts use the other call.
			if(GamePublic.getNumberCount(GamePublic.NUMBER_GAME_PAUSE) % 2==0  ) 
			{ 
				Debug.Log("show ads modeeee");
				GamePublic.showAdsMod();
			}
			else 
			{ 
				GamePublic.showApplovin(); 
			} 			
			

		}

	}
	
	//help
	public void nextHelp(){
		currentHelpIndex++;
		// The first call swaps help1 for help2. The second destroys both, and the gesture handler
		// relies on that because it ignores input while either object is still alive.
		if(currentHelpIndex==1){
			help1.SetActive(false);
			help2.SetActive(true);
		}else if(currentHelpIndex==2){
			AudioClip tapSound = (AudioClip)Resources.Load("Sound/click",typeof(AudioClip));
			NGUITools.PlaySound(tapSound);
			Destroy(help1);
			Destroy(help2);
			GamePublic.currentState = GamePublic.GameState.GameRunning;	
			showTitleAnimation();
		}

	}

	//game over
	public void gameOver(){
		GamePublic.currentState = GamePublic.GameState.GameOver;
		Debug.Log ("SO LAN DUA DC:" + currentQuest);
		Debug.Log ("TOTAL SO LAN DUA DC:" + totalQuest);
		// Only reaching the city target counts as success. Any count below it shows the GameWrong
		// panel, with no coins and no saves.
		if(currentQuest < totalQuest){
			GameObject prefab = (GameObject)Instantiate(Resources.Load("Prefab/GameWrong"),Vector3.one, Quaternion.identity);
			GameObject parent = GameObject.Find ("Panel");
			prefab.transform.parent = parent.transform;
			prefab.transform.localScale = new Vector3(0.85f,0.85f,0.9f);
			prefab.transform.localPosition = Vector3.one;
			prefab.SetActive(true);
		}
		else
		{
			// Each washed dish is worth 10 coins, so 20 dishes pay 200.
			GamePublic.addCoins(currentQuest * 10);
			//success.
			GameObject prefab = (GameObject)Instantiate(Resources.Load("Prefab/GameOverPrefab"),Vector3.one, Quaternion.identity);
			GameObject parent = GameObject.Find ("Panel");
			prefab.transform.parent = parent.transform; 
			prefab.transform.localScale = new Vector3(0.85f,0.85f,0.7f);
			prefab.transform.localPosition = Vector3.one;
			prefab.SetActive(true);
			GameOverController gameOverConTroller = prefab.transform.GetComponent<GameOverController>();
			gameOverConTroller.moneyEarner.text = currentQuest * 10+"" ;
			gameOverConTroller.expenses.text = 0  +"";
			gameOverConTroller.profit.text = (currentQuest * 10)+"";
			gameOverConTroller.totalMoney.text = currentQuest * 10+"" ;
			
			

			//star
			int totalStar=1; 
			// Stars come from the raw dish count and start at 1. For example, 30 dishes falls in
			// the second range, giving 2 stars, and 40 gives 3.
			if(currentQuest >= 15 && currentQuest < 25)
				totalStar = 1;
			if(currentQuest >= 25 && currentQuest < 35)
				totalStar = 2;
			if(currentQuest >= 35)
				totalStar = 3;

			//best profit
			int bestProfit = (currentQuest * 10);
			// Every save key appends current_level + 10*current_city, so level 3 of city 2 uses
			// suffix 23. Best profit only increases, and the shown value is the larger of the old
			// and new values.
			if(ES2.Exists(GamePublic.sceneObjectFile +"?tag=bestProfit" + (GamePublic.current_level + (10  * GamePublic.current_city)))){
				
				int currentBestProfit = ES2.Load<int>(GamePublic.sceneObjectFile +"?tag=bestProfit" + (GamePublic.current_level + (10  * GamePublic.current_city)));
				if(bestProfit > currentBestProfit)
				{
					ES2.Save(bestProfit,GamePublic.sceneObjectFile +"?tag=bestProfit" + (GamePublic.current_level + (10  * GamePublic.current_city)));
				}
				else
				{
					bestProfit = currentBestProfit;
				}
				
			}
			else
			{
				ES2.Save(bestProfit,GamePublic.sceneObjectFile +"?tag=bestProfit" + (GamePublic.current_level + (10  * GamePublic.current_city)));
			}
			gameOverConTroller.bestProfit.text = (bestProfit) + "";
			

			//check star and save the bestStar
			
			if(ES2.Exists(GamePublic.sceneObjectFile +"?tag=" + GamePublic.selectProfile + "totalStar" + (GamePublic.current_level + (10  * GamePublic.current_city)))){
				int currentTotalStar = ES2.Load<int>(GamePublic.sceneObjectFile +"?tag=" + GamePublic.selectProfile + "totalStar" + (GamePublic.current_level + (10  * GamePublic.current_city)));
				if(currentTotalStar < totalStar){
					ES2.Save(totalStar,GamePublic.sceneObjectFile +"?tag=" + GamePublic.selectProfile + "totalStar" + (GamePublic.current_level + (10  * GamePublic.current_city)));
				}
			}
			else{
				ES2.Save(totalStar,GamePublic.sceneObjectFile +"?tag=" + GamePublic.selectProfile + "totalStar" + (GamePublic.current_level + (10  * GamePublic.current_city)));
			}
			
			gameOverConTroller.updateScreenStar(totalStar);

			//check city unlock at next stage
			
	
			if(ES2.Exists(GamePublic.sceneObjectFile +"?tag=lastDayUnlock" + (GamePublic.current_level+1 + (10  * GamePublic.current_city)))){
				bool lastDayUnlock = ES2.Load<bool>(GamePublic.sceneObjectFile +"?tag=lastDayUnlock" + (GamePublic.current_level +1 + (10  * GamePublic.current_city)));
				if(lastDayUnlock == false){
					ES2.Save(true,GamePublic.sceneObjectFile +"?tag=lastDayUnlock" + (GamePublic.current_level+1 + (10  * GamePublic.current_city)));
				}
			}
			else
			{
				ES2.Save(true,GamePublic.sceneObjectFile +"?tag=lastDayUnlock" + (GamePublic.current_level+1 + (10  * GamePublic.current_city)));
			}


			Debug.Log("ll:" +  (GamePublic.current_level + (10 * GamePublic.current_city)));


			//SHOW ADS
			if(GamePublic.isSaveSomething(GamePublic.REMOVE_ADS) ==false )
				GamePublic.showRandomFullScreenAds();
			
			Debug.Log("TOTAL Star:" + totalStar);
			
		}
	}
	/// <summary>
	/// Builds one pan recognizer each time the component is enabled. OnDisable and OnDestroy clear
	/// every TouchKit recognizer, so enabling again does not stack a second one.
	/// </summary>
	public void OnEnable ()
	{
		TKPanRecognizer recognizer = new TKPanRecognizer();
		recognizer.gestureRecognizedEvent += ( r ) =>
		{
			// New selections are only made when no help panel is alive, nothing is already held
			// and the pause menu is closed.
			if(!(help1 || help2) && currentSelectObject == null && !PauseMenuController.isPause){
				// Touching the wash container while a dirty dish is there spawns the scrub tool,
				// named "washtool" so the scrub check below can recognise it.
				if(IsInRect(NGUIObjectToRect(containerWash),UICamera.lastTouchPosition) && washObject!=null && completeWashObject == false){
					//selecting washobject
					NGUITools.PlaySound(dishWash);
					currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/washtool") as GameObject, Vector3.one, Quaternion.identity);
					currentSelectObject.transform.parent = panelSelect.transform;
					currentSelectObject.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
					currentSelectObject.name = "washtool";
					currentSelectObject.SetActive(true);
				}
				else if (completeWashObject==true){
					// Once a dish is clean, the held object becomes washObject itself and not a
					// copy. The release handler depends on this to snap it back.
					if(IsInRect(NGUIObjectToRect(washObject),UICamera.lastTouchPosition))
						currentSelectObject = washObject;
				}
				else if(IsInRect(NGUIObjectToRect(batdiaban),UICamera.lastTouchPosition) && washObject == null){
					//selecting batbanrua
					string itemname = string.Empty;
					// The integer overload of Range excludes its upper bound, so index is 1, 2 or
					// 3, one per dish kind.
					int index = UnityEngine.Random.Range(1,4);
					switch(index){
						case 1:itemname="diaban"; break;
						case 2:itemname="batto-ban"; break;
						case 3:itemname="batnho-ban"; break;
					}
					currentSelectObject = (GameObject)Instantiate(Resources.Load("Prefab/" + itemname) as GameObject, Vector3.one, Quaternion.identity);
					currentSelectObject.transform.parent = panelSelect.transform;
					currentSelectObject.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
					currentSelectObject.SetActive(true);
					currentSelectObject.name = itemname;
				}
			}
			
			// make the current drag object follow cursor/finger
			if(currentSelectObject)
			{
				
				// The ray origin is the touch point on the UI camera's near plane, so the held
				// object tracks the finger.
				Ray ray = UICamera.currentCamera.ScreenPointToRay (UICamera.lastTouchPosition);
				Vector3 currentPos = ray.origin ;
				currentSelectObject.transform.position = currentPos;
				
				//touch on washobject
				if(washObject && currentSelectObject.name == "washtool" && !completeWashObject){
					Debug.Log("deltaTrans:" + recognizer.deltaTranslation);
					float dis = Mathf.Abs(recognizer.deltaTranslation.y)  + Mathf.Abs(recognizer.deltaTranslation.x);
					washDistance += dis;
					Debug.Log("washDistance:" + washDistance);
					// Unity's Destroy takes effect later in the frame, so washObject.name below
					// still reads the dirty dish's name and picks the matching clean prefab.
					if(washDistance >= GamePublic.totalWashDistance){
						Destroy(washObject);
						Destroy(currentSelectObject);
						string itemname = string.Empty;
						switch(washObject.name){
							case "diaban":itemname="Diasach"; break;
							case "batto-ban":itemname="Batto-sach"; break;
							case "batnho-ban":itemname="Batnho-sach"; break;
						}
						washObject = (GameObject)Instantiate(Resources.Load("Prefab/" + itemname) as GameObject, Vector3.one, Quaternion.identity);
						washObject.transform.parent = containerWash.transform;
						washObject.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
						washObject.SetActive(true);
						washObject.transform.localPosition = new Vector3(0,85,0);
						UITexture priceTexture = washObject.GetComponent<UITexture>();
						// The depth is raised so the clean dish draws above the container art.
						priceTexture.depth = 3;
						washObject.name = itemname;
						washDistance = 0;
						
						completeWashObject = true;
					}
				}
			}
		};
		recognizer.gestureCompleteEvent += ( r ) =>
		{
			if(currentSelectObject==null)
				return;
			
			// Releasing a clean dish over the complete box stacks a copy in the box for its kind
			// and counts one quest.
			if(completeWashObject == true && IsInRect(NGUIObjectToRect(containerComplete),UICamera.lastTouchPosition)){
				//clean dish is dropped in box
				GameObject dropContainer = null;
				string middleItemName = string.Empty;
				
				switch(washObject.name){
					case "Diasach":
						middleItemName = "Diasach";
						dropContainer = DiaContainer;
						break;
					case "Batto-sach":
						// The first bowl in a box uses the full clean prefab. Any bowl after it
						// uses the "-crop" prefab.
						if(BattoContainer.transform.childCount>0){
							middleItemName = "Batto-crop";
						}else{
							middleItemName = washObject.name;
						}
						dropContainer = BattoContainer;
						break;
					case "Batnho-sach":
						if(BatnhoContainer.transform.childCount>0){
							middleItemName = "Batnho-crop";
						}else{
							middleItemName = washObject.name;
						}
						dropContainer = BatnhoContainer;
						break;
					
				}
				NGUITools.PlaySound(soundTap);
				GameObject dropItem = (GameObject)Instantiate(Resources.Load("Prefab/" + middleItemName) as GameObject, Vector3.one, Quaternion.identity);
				dropItem.transform.parent = dropContainer.transform;
				dropItem.transform.localScale = new Vector3(1,1,1);
				dropItem.SetActive(true);

				
				switch(washObject.name){
				case "Diasach":
					// The parent is set before this point, so childCount includes the new item.
					// The third plate sits at y = 10*3 = 30, and the first bowl-type item gets a
					// fixed offset.
					dropItem.transform.localPosition = new Vector3(0,10*dropContainer.transform.childCount,0);
					break;
				case "Batto-sach":
					if(dropContainer.transform.childCount==1){
						dropItem.transform.localPosition = new Vector3(0,3,0);
					}
					else{
						dropItem.transform.localPosition = new Vector3(0,20*dropContainer.transform.childCount,0);
					}
					break;
				case "Batnho-sach":
					if(dropContainer.transform.childCount==1){
						dropItem.transform.localPosition = new Vector3(0,0,0);
					}
					else{
						dropItem.transform.localPosition = new Vector3(0,15*dropContainer.transform.childCount,0);
					}
					break;
				}

				completeWashObject = false;
				UITexture priceTexture = dropItem.GetComponent<UITexture>();
				// Depth 30 plus the child count makes each newer stacked item draw above the
				// earlier ones.
				priceTexture.depth = 30 + dropContainer.transform.childCount;
				// The faucet art switches back to its idle object once the container is empty
				// again.
				voinuoc_normal.SetActive(true);
				voinuoc_wash.SetActive(false);
				currentQuest ++;
				counterLabel.text = currentQuest+"";
				Debug.Log("complete");
			}
			else{
				// A clean dish released outside the box returns to its slot at (0,85,0). The
				// selection is cleared before returning, so the Destroy at the end of this handler
				// cannot remove washObject.
				if(completeWashObject == true){
					Debug.Log("wasssss");
					washObject.transform.localPosition = new Vector3(0,85,0);
					currentSelectObject=null;
					return;
				}

				//touch on WashingContainer
				if(IsInRect(NGUIObjectToRect(containerWash),UICamera.lastTouchPosition) && washObject == null){
					
					// The clone gets a "(Clone)" suffix, so the name is copied back because the
					// scrub step switches on the plain name.
					washObject = (GameObject)Instantiate(currentSelectObject, Vector3.one, Quaternion.identity);
					washObject.transform.parent = containerWash.transform;
					washObject.transform.localScale = new Vector3(1.2f,1.2f,1.2f);
					washObject.SetActive(true);
					washObject.transform.localPosition = new Vector3(0,85,0);
					washObject.name = currentSelectObject.name;
					voinuoc_normal.SetActive(false);
					voinuoc_wash.SetActive(true);
					completeWashObject = false;
				}
			}
			
			
			
			// Anything still held is dropped, whether it is the scrub tool or a dirty dish
			// released elsewhere.
			if(currentSelectObject){
				Destroy(currentSelectObject);
			}
					
				
			
		};
		TouchKit.addGestureRecognizer( recognizer );
	}
	
	void OnDisable()
	{
		UnsubscribeEvent();
	}
	
	void OnDestroy()
	{
		UnsubscribeEvent();
	}
	
	void UnsubscribeEvent()
	{
		// This removes every recognizer registered with TouchKit, not only the one created here.
		TouchKit.removeAllGestureRecognizers();
	}

	public bool IsInRect(Rect rect,Vector3 position){
		return rect.Contains(position);
	}


	/// <summary>
	/// Converts a widget's world bounds into screen pixels through the camera that renders its
	/// layer. The result is comparable with UICamera.lastTouchPosition, and the Rect grows from the
	/// bounds' min corner.
	/// </summary>
	Rect NGUIObjectToRect(GameObject go){
		Camera widgetCam = NGUITools.FindCameraForLayer(go.layer);
		Bounds bounds = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
		
		Vector3 a = widgetCam.WorldToScreenPoint(bounds.min);
		Vector3 b = widgetCam.WorldToScreenPoint(bounds.max);
		
		return new Rect(a.x,a.y,b.x-a.x,b.y-a.y);
	}

}
