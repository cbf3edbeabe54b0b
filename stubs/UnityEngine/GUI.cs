// The engine's stand-in (Unity is not here): immediate-mode GUI that keeps a record of what it drew.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// One thing the last OnGUI pass drew: its kind, its rect on the screen, its text or texture name
		public class Drawn
		{
			public string kind, content;
			public Rect rect;

			public override string ToString() { return kind + " " + rect + " " + content; }
		}

		public static List<Drawn> drawn = new List<Drawn>();
		public static GUISkin skin;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static Stack<Rect> groups = new Stack<Rect>();
		static Rect group, clip;

		internal static void BeginPass()
		{
			drawn = new List<Drawn>();
			groups.Clear();
			matrix = Matrix4x4.identity;
			group = clip = new Rect(0, 0, Screen.width, Screen.height);
		}

		// A group offsets what is drawn in it and clips it
		public static void BeginGroup(Rect position)
		{
			groups.Push(clip);
			groups.Push(group);
			group = OnScreen(position);
			clip = Rect.Intersect(clip, group);
		}

		public static void EndGroup()
		{
			group = groups.Pop();
			clip = groups.Pop();
		}

		static Rect OnScreen(Rect r) { return new Rect(group.x + r.x, group.y + r.y, r.width, r.height); }

		static Rect Draw(string kind, Rect position, string content)
		{
			Rect r = OnScreen(position);
			if (r.Overlaps(clip)) drawn.Add(new Drawn { kind = kind, rect = r, content = content });
			return r;
		}

		static string Name(Texture t) { return t == null ? "none" : t.name; }

		public static void DrawTexture(Rect position, Texture image) { Draw("DrawTexture", position, Name(image)); }
		public static void Box(Rect position, Texture image) { Draw("Box", position, Name(image)); }
		public static void Label(Rect position, string text) { Draw("Label", position, text); }

		// True when mouse 0 is pressed this frame inside the button and its groups
		public static bool Button(Rect position, string text)
		{
			Rect r = Draw("Button", position, text);
			Vector2 mouse = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
			return Input.GetMouseButtonDown(0) && r.Contains(mouse) && clip.Contains(mouse);
		}
	}

	public static class GUIUtility
	{
		// Turns what the GUI draws next about the pivot, by degrees
		public static void RotateAroundPivot(float angle, Vector2 pivot)
		{
			float c = (float)System.Math.Cos(angle * System.Math.PI / 180), s = (float)System.Math.Sin(angle * System.Math.PI / 180);
			Matrix4x4 turn = new Matrix4x4 { m00 = c, m01 = -s, m10 = s, m11 = c, m03 = pivot.x - c * pivot.x + s * pivot.y, m13 = pivot.y - s * pivot.x - c * pivot.y };
			GUI.matrix = turn * GUI.matrix;
		}
	}
}
