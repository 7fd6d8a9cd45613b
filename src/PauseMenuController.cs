/*
 * Runs a popup menu that pauses play on Start through both the static isPause flag and
 * GamePublic.currentState, shows a full-screen ad unless REMOVE_ADS is saved, and fills its label
 * with the coin and gem bonus amounts. Its public button handlers load scenes, resume play, grant
 * coins and gems, save flags with ES2 under tags on the scene object file, and destroy the menu.
 */
using UnityEngine;

using System;

public class PauseMenuController : MonoBehaviour {
    public UILabel MsgLabel;

	// Use this for initialization
	void Start () {
        // The static isPause flag and the game state are set separately. CloseMenuItem resumes
        // both.
        isPause = true;
        GamePublic.currentState = GamePublic.GameState.GamePause;

        if (!GamePublic.isSaveSomething(GamePublic.REMOVE_ADS)) {
            GamePublic.showRandomFullScreenAds();
        }

        if (MsgLabel) {
            MsgLabel.text = string.Format("As a Sorry for the mistake in our last update we would like to make it up to you with a Free Bonus of {0} Coins and {1} Gems. This offer is only Good till Feb. 15th. Click the share button if you would like your friends to be able to take advantage of the offer as well.", GamePublic.coinSr, GamePublic.gemSr);
        } 

    }

	// Update is called once per frame
	void Update () {
	
	}

     
    public void onRestart() {
        isPause = false;
        // Level 5 restarts in the Washing scene, any other level in GamePlay.
        if (GamePublic.current_level == 5) {
            Application.LoadLevel("Washing");
        }
        else {
            Application.LoadLevel("GamePlay");
        }
    }

    public void onRestartWS() {
        Application.LoadLevel("Washing");
        isPause = false;
    }




    /// <summary>
    /// Grants 2000 coins and 10 gems; unlike gotoGameMenu it leaves isPause unchanged.
    /// </summary>
    public void gotoGameMenu1() {
        GamePublic.addCoins(2000);
        GamePublic.addGems(10);

        Application.LoadLevel("WorldScene");
    }

	public void gotoGameMenu(){
        isPause = false;
		Application.LoadLevel("WorldScene");
	}

    public static bool isPause = false;

    /// <summary>
    /// Destroys the menu but keeps isPause true and the game state unchanged, so play stays paused.
    /// </summary>
    public void closeMenuRate() {
        isPause = true;
        UnityEngine.Object.Destroy(gameObject);
    }

    public void CloseMenuItem() {
        isPause = false;
        AudioClip snd = Resources.Load("Sound/click", typeof(AudioClip)) as AudioClip;
        NGUITools.PlaySound(snd);

        GamePublic.currentState = GamePublic.GameState.GameRunning;
        UnityEngine.Object.Destroy(gameObject);
    }

    public void gotoURLRating() {
        ES2.Save(true, GamePublic.sceneObjectFile + "?tag=isRating");
        Application.OpenURL(GamePublic.gameurl);

        UnityEngine.Object.Destroy(gameObject);

    }
    /// <summary>
    /// Rewards and records isRatingDoneTraining without opening a URL or resuming the game state.
    /// </summary>
    public void gotoURLRatingDoneTraining() {
        GamePublic.addCoins(2000);
        GamePublic.addGems(10);

        ES2.Save(true, GamePublic.sceneObjectFile + "?tag=isRatingDoneTraining");

        UnityEngine.Object.Destroy(gameObject);

    }


    /// <summary>
    /// Shares the reward and isRating1 flag with CloseMenuItem123, but calls shareFB where that
    /// method resumes play instead.
    /// </summary>
    public void gotoURLRating123() {
        GamePublic.addCoins(5000);
        GamePublic.addGems(25);
        ES2.Save(true, GamePublic.sceneObjectFile + "?tag=isRating1");
        GamePublic.shareFB();

        UnityEngine.Object.Destroy(gameObject);

    }

    public void CloseMenuItem123() {
        GamePublic.addCoins(5000);
        GamePublic.addGems(25);
        ES2.Save(true, GamePublic.sceneObjectFile + "?tag=isRating1");

        GamePublic.currentState = GamePublic.GameState.GameRunning;

        UnityEngine.Object.Destroy(gameObject);

    }
}
