// Plain stand-in for the Unity engine's immediate-mode GUI and input: controls are recorded for
// example/'s `show` and answer the tap, press, typed text and touch that example/ hands in.

namespace UnityEngine
{
	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public enum TextAnchor
	{
		UpperLeft,
		UpperRight
	}

	public class GUIStyle
	{
		public string name;
		public TextAnchor alignment;
	}

	public enum EventType
	{
		Repaint
	}

	public class Event
	{
		static public Event current = new Event();
		/// <summary>
		/// Always Repaint, and OnGUI runs once a frame, unlike Unity, which also calls OnGUI for
		/// layout and input events.
		/// </summary>
		public EventType type = EventType.Repaint;
	}

	static public class Screen
	{
		/// <summary>
		/// A fixed 1280 by 800 here, unlike Unity, which reports the real screen or window size.
		/// </summary>
		static public int width { get { return 1280; } }
		static public int height { get { return 800; } }
	}

	static public class GUI
	{
		static public int depth;
		static public Matrix4x4 matrix = Matrix4x4.identity;
		static internal bool tapped;

		static public void DrawTexture(Rect position, Texture image)
		{
			Draw("texture " + image.name, position);
		}

		static public void Label(Rect position, string text, GUIStyle style)
		{
			Draw("label \"" + text + "\"", position);
		}

		static public string TextField(Rect position, string text, GUIStyle style)
		{
			if (Player.typed != null)
				text = Player.typed;
			Draw("field \"" + text + "\"", position);
			return text;
		}

		static public bool Button(Rect position, string text, GUIStyle style)
		{
			return Hit(Draw("button " + style.name, position), false);
		}

		static public bool RepeatButton(Rect position, string text, GUIStyle style)
		{
			return Hit(Draw("button " + style.name, position), true);
		}

		static Rect Draw(string what, Rect r)
		{
			Rect s = new Rect(matrix.m00 * r.x + matrix.m01 * r.y + matrix.m03, matrix.m10 * r.x + matrix.m11 * r.y + matrix.m13, matrix.m00 * r.width, matrix.m11 * r.height);
			Player.drawn.Add(what + " " + s);
			return s;
		}

		static bool Hit(Rect s, bool repeat)
		{
			if (Player.tap != null && !tapped && s.Contains(Player.tap.Value))
			{
				tapped = true;
				return true;
			}
			return repeat && Player.press != null && s.Contains(Player.press.Value);
		}
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public Vector2 deltaPosition;
	}

	static public class Input
	{
		static public Touch[] touches
		{
			get { return Player.touches; }
		}

		static public int touchCount
		{
			get { return Player.touches.Length; }
		}

		static public Touch GetTouch(int index)
		{
			return Player.touches[index];
		}
	}
}
