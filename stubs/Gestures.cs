// Small replacements for the TouchKit and Easy Touch gesture libraries, driven frame by frame
// (Host.Step) from the pointer.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TKPanRecognizer
{
	public event Action<TKPanRecognizer> gestureRecognizedEvent;
	public event Action<TKPanRecognizer> gestureCompleteEvent;
	public Vector2 deltaTranslation;
	bool recognized;

	/// Recognized on each frame the pressed pointer moved; complete when it is released after that.
	internal void update(bool wasPressed, Vector2 last)
	{
		Vector2 now = Input.mousePosition;
		if (Input.GetMouseButton(0) && wasPressed && (now.x != last.x || now.y != last.y)) {
			recognized = true;
			deltaTranslation = now - last;
			gestureRecognizedEvent?.Invoke(this);
		} else if (!Input.GetMouseButton(0) && recognized) {
			recognized = false;
			gestureCompleteEvent?.Invoke(this);
		}
	}
}

public static class TouchKit
{
	static List<TKPanRecognizer> recognizers = new List<TKPanRecognizer>();
	static bool wasPressed;
	static Vector2 last;

	public static void addGestureRecognizer(TKPanRecognizer recognizer) { recognizers.Add(recognizer); }

	public static void removeAllGestureRecognizers() { recognizers.Clear(); }

	internal static void update()
	{
		foreach (TKPanRecognizer recognizer in recognizers.ToArray())
			recognizer.update(wasPressed, last);
		wasPressed = Input.GetMouseButton(0);
		last = Input.mousePosition;
	}
}

public class Gesture
{
	public Vector2 position;

	/// position is in screen pixels; guiRect (a rect with its origin at the top) is not used by the game.
	public bool IsInRect(Rect rect, bool guiRect) { return rect.Contains(position); }
}

public static class EasyTouch
{
	/// Raised when the pointer is pressed and released without moving.
	public static event Action<Gesture> On_SimpleTap;
	static bool wasPressed, moved;
	static Vector2 pressedAt;

	internal static void update()
	{
		Vector2 now = Input.mousePosition;
		if (Input.GetMouseButton(0) && !wasPressed) {
			pressedAt = now;
			moved = false;
		} else if (wasPressed)
			moved |= now.x != pressedAt.x || now.y != pressedAt.y;
		if (!Input.GetMouseButton(0) && wasPressed && !moved)
			On_SimpleTap?.Invoke(new Gesture { position = pressedAt });
		wasPressed = Input.GetMouseButton(0);
	}
}
