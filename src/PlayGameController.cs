using UnityEngine;

public class PlayGameController : MonoBehaviour {

	// The tutorial is running.
	public static bool isHelp;
	// The tutorial's current step.
	public int helpb;

	public void nextHelp() {
		helpb++;
	}
}
