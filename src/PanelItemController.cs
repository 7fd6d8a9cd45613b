/*
 * Slides a panel of drink items between a collapsed and an expanded height with NGUI tweens, and
 * turns taps on its items into purchases while it is open. Start disables items whose tag is not
 * among the level's active drinks. Update switches the first two items' ItemManager with the
 * static help flag and collapses the panel on game over. Taps come from the EasyTouch event
 * subscribed in OnEnable and are hit-tested against each item's projected screen rectangle.
 */
using UnityEngine;
using System.Collections.Generic;

public class PanelItemController : MonoBehaviour {
    public GameObject thisPanel;
    public bool isExpand = false;

    /// <summary>
    /// Local y targets set in Start: startY is the collapsed position, endY the expanded one.
    /// </summary>
    float startY;
    float endY;

    /// <summary>
    /// Entries 0, 1 and 2 are indexed directly, so the array needs at least three items.
    /// </summary>
    public GameObject[] DockItem;
    public GameObject BigDockItem;
    public PlayGameController playGameController;

    // Use this for initialization
    void Start() {
        playGameController = GameObject.Find("PlayGameController").GetComponent<PlayGameController>();

        startY = -628f;
        endY = -269.4f;

        isExpand = false;

        List<string> itemInLevel = GamePublic.activeDrinkInLevel();
        // Only direct children named with the "DockItem" prefix are checked, by tag, and each
        // needs an ItemManager.
        foreach (Transform child in this.gameObject.transform) {
            if (child.gameObject.name.StartsWith("DockItem")) {
                if (!itemInLevel.Contains(child.gameObject.tag)) //active by level state
                {
                    ItemManager iManager = (ItemManager)child.gameObject.GetComponent<ItemManager>();
                    iManager.setDisableItem();
                }
            }
        }
    }

    /// <summary>
    /// Same collapse as hiddenDialog, but ignored while help is active.
    /// </summary>
    public void hiddenDialog2() {
        if (PlayGameController.isHelp) {
            return;
        } //out

        isExpand = false;
        // The tween starts at the current local position; only y moves to startY, x is kept and z
        // becomes 0.
        TweenPosition anim = TweenPosition.Begin(thisPanel, 0.3f, thisPanel.transform.localPosition);
        anim.to = new Vector3(thisPanel.transform.localPosition.x, startY);
        anim.AddOnFinished(onFinishAnimation);
    }

    public void hiddenDialog() {
        isExpand = false;
        TweenPosition anim = TweenPosition.Begin(thisPanel, 0.3f, thisPanel.transform.localPosition);
        anim.to = new Vector3(thisPanel.transform.localPosition.x, startY);
        anim.AddOnFinished(onFinishAnimation);
    }

    public void toggleDialog() {
        PlayGameController playGameController = GameObject.Find("PlayGameController").gameObject.GetComponent<PlayGameController>();
        // Acts outside help, or during help only when helpb is 10, and in both cases only while
        // the game is running.
        if ((PlayGameController.isHelp && playGameController.helpb == 10) || !PlayGameController.isHelp) {
            if (GamePublic.currentState == GamePublic.GameState.GameRunning) {
                if (isExpand) {
                    isExpand = false;
                    TweenPosition anim = TweenPosition.Begin(thisPanel, 0.3f, thisPanel.transform.localPosition);
                    anim.to = new Vector3(thisPanel.transform.localPosition.x, startY);
                    anim.AddOnFinished(onFinishAnimation);
                } else {
                    isExpand = true;
                    TweenPosition anim = TweenPosition.Begin(thisPanel, 0.3f, thisPanel.transform.localPosition);
                    anim.AddOnFinished(onFinishAnimation);
                    anim.to = new Vector3(thisPanel.transform.localPosition.x, endY);
                    if (playGameController.helpb == 10) {
                        playGameController.nextHelp();
                    }
                }
            }
        }
    }

    void onFinishAnimation() {
    }

    // Update is called once per frame
    void Update() {
        // The first two items stop handling input themselves while help is active.
        if (PlayGameController.isHelp) {
            DockItem[0].GetComponent<ItemManager>().enabled = false;
            DockItem[1].GetComponent<ItemManager>().enabled = false;
        }
        else {
            DockItem[0].GetComponent<ItemManager>().enabled = true;
            DockItem[1].GetComponent<ItemManager>().enabled = true;
        }

        // During game over this runs every frame, starting a fresh collapse tween each time.
        if (GamePublic.currentState == GamePublic.GameState.GameOver) {
            hiddenDialog();
        }

    }

    void OnEnable() {
        EasyTouch.On_SimpleTap += On_SimpleTap;
    }

    /// <summary>
    /// Unsubscribing on both disable and destroy stops the static EasyTouch event from calling this
    /// component afterwards; OnEnable subscribes again.
    /// </summary>
    void OnDisable() {
        UnsubscribeEvent();
    }

    void OnDestroy() {
        UnsubscribeEvent();
    }

    void UnsubscribeEvent() {
        EasyTouch.On_SimpleTap -= On_SimpleTap;
    }

    void On_SimpleTap(Gesture gesture) {
        if (PlayGameController.isHelp) {
            // During help only a tap on the third item counts, and only while expanded; the return
            // keeps the normal loop below from running.
            if (gesture.IsInRect(NGUIObjectToRect(DockItem[2]), false))//drink
            {
                ItemManager itemManager = (ItemManager)DockItem[2].GetComponent<ItemManager>();

                if (isExpand) {
                    AudioClip snd = Resources.Load("Sound/drink_pour", typeof(AudioClip)) as AudioClip;
                    NGUITools.PlaySound(snd);

                    itemManager.BuyItem();

                    if (playGameController.helpb != 12) {
                        playGameController.nextHelp();
                    }
                }

            }
            return;
        } //out

        // Every item whose rectangle contains the tap is bought, but only while the panel is
        // expanded.
        foreach (GameObject obj in DockItem) {
            if (gesture.IsInRect(NGUIObjectToRect(obj), false)) {
                ItemManager itemManager = (ItemManager)obj.GetComponent<ItemManager>();
                if (isExpand) {
                    AudioClip snd = Resources.Load("Sound/drink_pour", typeof(AudioClip)) as AudioClip;
                    NGUITools.PlaySound(snd);

                    itemManager.BuyItem();

                    PlayGameController playGameController = GameObject.Find("PlayGameController").gameObject.GetComponent<PlayGameController>();
                }
            }
        }
    }

    /// <summary>
    /// Projects the widget's absolute world bounds through its layer's camera; a min of (100, 50)
    /// and a max of (300, 150) give Rect(100, 50, 200, 100).
    /// </summary>
    Rect NGUIObjectToRect(GameObject go) {
        Camera NGUICamera = NGUITools.FindCameraForLayer(go.layer);
        Bounds b = NGUIMath.CalculateAbsoluteWidgetBounds(go.transform);
        Vector3 vMin = NGUICamera.WorldToScreenPoint(b.min);
        Vector3 vMax = NGUICamera.WorldToScreenPoint(b.max);

        Rect area = new Rect(vMin.x, vMin.y, vMax.x - vMin.x, vMax.y - vMin.y);
        return area;

    }
}
