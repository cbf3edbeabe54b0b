using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

// The host's part: loads level 0, reads the input script from standard input and runs the frames
public static class Program
{
	public static void Main()
	{
		Console.SetOut(new Collapsed(Console.Out));
		Level.Load();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split('#')[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) continue;
			Console.WriteLine("> " + string.Join(" ", words));
			switch (words[0])
			{
				case "mouse": Engine.MoveMouse(float.Parse(words[1]), float.Parse(words[2])); break;
				case "press": Engine.Press(Enum.Parse<KeyCode>(words[1])); break;
				case "release": Engine.Release(Enum.Parse<KeyCode>(words[1])); break;
				case "frames": Engine.Run(int.Parse(words[1])); break;
				case "print": Print(); break;
				default: Console.WriteLine("unknown command: " + words[0]); break;
			}
		}
		Console.Out.Flush();
	}

	// Each scene object with its scripts' public fields of simple type, then what the last OnGUI pass drew
	static void Print()
	{
		foreach (GameObject go in Engine.scene)
		{
			Vector3 s = Camera.main.WorldToScreenPoint(go.transform.position);
			Console.WriteLine(go.name + " [" + go.tag + "] at " + go.transform.position + (s.z > 0 ? string.Format(" screen ({0:0}, {1:0})", s.x, s.y) : ""));
			foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
			{
				var fields = script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
					.Where(f => f.DeclaringType.Assembly != typeof(MonoBehaviour).Assembly)
					.Where(f => f.FieldType.IsPrimitive || f.FieldType == typeof(string) || f.FieldType == typeof(GUIText))
					.Select(f => f.Name + "=" + (f.GetValue(script) is GUIText text ? "\"" + text.text + "\"" : f.GetValue(script)));
				Console.WriteLine("  " + script.GetType().Name + ": " + string.Join(" ", fields));
			}
		}
		Console.WriteLine("GUI:");
		foreach (GUI.Drawn drawn in GUI.drawn) Console.WriteLine("  " + drawn);
	}

	// Writes a line said again and again at once (the river logs its level every frame) once, with a count
	class Collapsed : TextWriter
	{
		TextWriter output;
		string last;
		int repeats;

		public Collapsed(TextWriter output) { this.output = output; }

		public override Encoding Encoding { get { return output.Encoding; } }

		public override void WriteLine(string line)
		{
			if (line == last && !line.StartsWith(">")) { repeats++; return; }
			Flush();
			output.WriteLine(line);
			last = line;
		}

		public override void Flush()
		{
			if (repeats > 0) output.WriteLine("  (" + repeats + " times more)");
			repeats = 0;
			output.Flush();
		}
	}
}
