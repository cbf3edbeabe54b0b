using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives level 0 of the start the way the input script does: mouse, keys and frames
static class Game
{
	public static void Load()
	{
		// Engine state is static and outlives a test, so every key is released before the level
		// loads again.
		foreach (KeyCode key in Enum.GetValues<KeyCode>()) Engine.Release(key);
		Level.Load();
		Engine.Run(40);
	}

	public static void Play()
	{
		Load();
		Button("Play");
		Engine.Run(60);
	}

	public static GameObject Find(string name) { return Engine.scene.FirstOrDefault(go => go.name == name); }

	public static GUI.Drawn Drawn(string content) { return GUI.drawn.FirstOrDefault(d => d.content == content); }

	// Runs the frames and tells for each whether the sprite shows an attack (a) or a walk (w) frame
	public static string Sprites(string name, int frames)
	{
		string kinds = "";
		for (int i = 0; i < frames; i++)
		{
			Engine.Run(1);
			// A sprite with no texture counts as a walk frame, because its name falls back to "".
			kinds += (Find(name).renderer.material.mainTexture?.name ?? "").Contains("attack") ? "a" : "w";
		}
		return kinds;
	}

	public static void Hold(KeyCode key, int frames)
	{
		Engine.Press(key);
		Engine.Run(frames);
		Engine.Release(key);
		// The extra frame after release lets scripts see the key go up before the next input.
		Engine.Run(1);
	}

	public static void Click(float x, float y)
	{
		Engine.MoveMouse(x, y);
		Hold(KeyCode.Mouse0, 1);
	}

	public static void Click(string name)
	{
		Vector3 s = Camera.main.WorldToScreenPoint(Find(name).transform.position);
		Click(s.x, s.y);
	}

	// Clicks the middle of the button drawn with that text, then lets the panels slide
	public static void Button(string text)
	{
		// If no such button is drawn, Last throws; if several are, the one drawn last is clicked.
		Rect r = GUI.drawn.Last(d => d.kind == "Button" && d.content == text).rect;
		// GUI rects count y from the top and the mouse from the bottom, so y is flipped: on a 1080
		// high screen, a button at y 100 and 40 high is clicked at 960.
		Click(r.x + r.width / 2, Screen.height - r.y - r.height / 2);
		Engine.Run(40);
	}
}
