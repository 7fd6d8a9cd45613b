/*
 * Opens the power shop by spawning the PowerPanel prefab from Resources under the NGUI panel found
 * by its scene path.
 */
using UnityEngine;

public class ShopButtonManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void openShopPanel(){
		AudioClip audio = Resources.Load("Sound/click", typeof(AudioClip)) as AudioClip;
		NGUITools.PlaySound(audio);
		GameObject shopPanel = (GameObject) Instantiate(Resources.Load("Prefab/PowerPanel"),
				new Vector3(0,0,0),
				Quaternion.identity);
		GameObject panel = GameObject.Find("UI Root/Camera/Panel");
		// Assigning the parent keeps the world transform, so scale and local position are set
		// afterwards to place the panel at (0,-45) in panel space.
		shopPanel.transform.parent = panel.transform;
		shopPanel.SetActive(true);
		shopPanel.transform.localScale = Vector3.one;
		shopPanel.transform.localPosition = new Vector3(0,-45f);
	}
}
