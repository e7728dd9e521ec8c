// Stands in for Unity's immediate-mode GUI, screen and input. Each frame notes what it drew; a tap or
// hold is taken by the first button drawn under it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Escape }

	public static class Input
	{
		public static KeyCode? key;
		public static (float x, float y)? touch;
		public static bool touchBegan;
		internal static KeyCode? lastKey;

		public static bool GetKey(KeyCode k) => key == k;
		public static bool GetKeyUp(KeyCode k) => lastKey == k && key != k;
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 800 by 480, unlike Unity, where this is the device's screen size.
		/// </summary>
		public const int width = 800;
		public const int height = 480;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(float px, float py) => px >= x && px < x + width && py >= y && py < y + height;

		public override string ToString() => $"({x:0},{y:0},{width:0},{height:0})";
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static List<string> drawn = new List<string>();
		static bool taken;

		internal static void Begin()
		{
			drawn.Clear();
			taken = false;
		}

		public static void DrawTexture(Rect position, Texture2D image) => drawn.Add(image.name + " " + position);
		public static void Label(Rect position, string text) => drawn.Add(text + " " + position);
		public static void Label(Rect position, string text, GUIStyle style) => Label(position, text);
		public static bool Button(Rect position, Texture2D image, GUIStyle style) => Press(position, image.name, Input.touchBegan);
		public static bool Button(Rect position, string text, GUIStyle style) => Press(position, text == "" ? style.name : text, Input.touchBegan);
		public static bool RepeatButton(Rect position, string text, GUIStyle style) => Press(position, text == "" ? style.name : text, true);

		static bool Press(Rect position, string what, bool pressed)
		{
			drawn.Add(what + " " + position);
			if (taken || Input.touch == null || !position.Contains(Input.touch.Value.x, Input.touch.Value.y))
				return false;
			taken = true;
			// Only the first button drawn under the touch takes it, and a Button fires on the
			// touch's first frame, where Unity's fires on release.
			return pressed;
		}
	}
}
