/*
 * Starter-pack popup: both buttons play the click sound. Closing destroys the popup, while buying
 * asks the Soomla store for the SB_PACK item and leaves the popup in place.
 */
using UnityEngine;
using Soomla;
using Soomla.Store;


public class StartedPackController : MonoBehaviour {

	void Start(){
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void ClosedStarted(){
		AudioClip audio = Resources.Load("Sound/click", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound(audio);
		Destroy(gameObject);
	}

	public void BuyStarted(){
		AudioClip audio = Resources.Load("Sound/click", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound(audio);
		StoreInventory.BuyItem(Mysoomla.SB_PACK.ItemId);
	}
}
