using UnityEngine;

/// <summary>
/// Holds no logic; each button method plays its click sound directly.
/// </summary>
public class SfxSoundManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
