/*
 * Free-reward popup: Start pauses the game through the shared GamePublic state. Closed plays the
 * click, pays 100 coins or 1 gem depending on CLICK_100_FREE_COIN, resumes play and destroys the
 * popup. ClosedSorryPopup only plays the click and destroys the popup.
 */
using UnityEngine;

public class PopUpCoinGemFree : MonoBehaviour {

	public GameObject lbl;
	// Use this for initialization
	void Start () {
		GamePublic.currentState = GamePublic.GameState.GamePause;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Closed() {
		{
			AudioClip audio = Resources.Load("Sound/click", typeof(AudioClip)) as AudioClip;
			NGUITools.PlaySound(audio);
		}	
		if(GamePublic.CLICK_100_FREE_COIN ) {
			GamePublic.addCoins(100);
		} else {
			GamePublic.addGems (1);
		}
		GamePublic.currentState = GamePublic.GameState.GameRunning;
		Destroy(gameObject);
  	}
  	
  	public void ClosedSorryPopup(){
		{
			AudioClip audio = Resources.Load("Sound/click", typeof(AudioClip)) as AudioClip;
			NGUITools.PlaySound(audio);
		}	

		Destroy(gameObject);
	}
}
