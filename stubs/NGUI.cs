// Small replacement for the NGUI interface library: the widgets, tweens and helpers the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width;
	public int height;
	public int depth;
}

public class UILabel : UIWidget
{
	public string text;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
}

public static class NGUIMath
{
	/// World bounds of the active widgets under trans, each centred on its transform and scaled by
	/// its world scale.
	public static Bounds CalculateAbsoluteWidgetBounds(Transform trans)
	{
		Bounds all = new Bounds(trans.position, Vector3.zero);
		bool first = true;
		foreach (UIWidget w in trans.gameObject.tree().Select(go => go.GetComponent<UIWidget>()).Where(w => w && w.enabled)) {
			Vector3 s = w.transform.lossyScale;
			Bounds b = new Bounds(w.transform.position, new Vector3(w.width * s.x, w.height * s.y, 0));
			if (!first) {
				b.min = new Vector3(Math.Min(b.min.x, all.min.x), Math.Min(b.min.y, all.min.y), Math.Min(b.min.z, all.min.z));
				b.max = new Vector3(Math.Max(b.max.x, all.max.x), Math.Max(b.max.y, all.max.y), Math.Max(b.max.z, all.max.z));
			}
			all = b;
			first = false;
		}
		return all;
	}
}

public static class NGUITools
{
	public static Camera FindCameraForLayer(int layer) { return Camera.inScene; }

	public static void PlaySound(AudioClip clip) { ServiceLog.Add("NGUITools.PlaySound " + (clip ? clip.name : "null")); }
}

public static class UICamera
{
	public static Vector2 lastTouchPosition { get { return Input.mousePosition; } }
	public static Camera currentCamera { get { return Camera.inScene; } }
}

/// Moves its object's localPosition from where it was to `to` over duration seconds of frames.
public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
	public float duration;
	float elapsed;
	List<Action> onFinished = new List<Action>();

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.elapsed = 0;
		tween.enabled = true;
		return tween;
	}

	public void AddOnFinished(Action callback)
	{
		if (!onFinished.Contains(callback))
			onFinished.Add(callback);
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = Math.Min(1f, elapsed / duration);
		transform.localPosition = from + (to - from) * f;
		if (f >= 1) {
			enabled = false;
			foreach (Action callback in onFinished.ToArray())
				callback();
		}
	}
}
