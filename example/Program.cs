using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// The start: does the host's part. It loads MainMenu, then reads a player's commands, one a line,
/// and runs frames between them.
/// </summary>
public static class Game
{
	public const float Step = 0.02f;

	public static void Main()
	{
		Begin();
		string line;
		while (!Host.Quitted && (line = Console.ReadLine()) != null) Console.Write(Run(line));
	}

	public static void Begin()
	{
		Host.Reset();
		Scenes.Register();
		Host.LoadScene("MainMenu");
		Host.Frame(Step);
	}

	static void Frames(float seconds)
	{
		for (int i = 0; i < Math.Round(seconds / Step) && !Host.Quitted; i++) Host.Frame(Step);
	}

	// Runs one command and returns what it prints.
	public static string Run(string line)
	{
		string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		float[] n = w.Skip(1).Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		bool numbers(int count) => n.Length == count && !n.Any(float.IsNaN);
		if (w.Length == 0) return "";
		if (w[0] == "click" && numbers(2))
		{
			Host.MouseDown(n[0], n[1]);
			Host.Frame(Step);
			Host.MouseUp();
			Host.Frame(Step);
		}
		else if (w[0] == "drag" && numbers(4))
		{
			Host.MouseDown(n[0], n[1]);
			Host.Frame(Step);
			for (int i = 1; i <= 5; i++)
			{
				Host.MouseMove(n[0] + (n[2] - n[0]) * i / 5, n[1] + (n[3] - n[1]) * i / 5);
				Host.Frame(Step);
			}
			Host.MouseUp();
			Host.Frame(Step);
		}
		else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key))
		{
			Host.Key(key);
			Host.Frame(Step);
		}
		else if (w[0] == "wait" && numbers(1)) Frames(n[0]);
		else if (w[0] == "hit" && w.Length == 5 && !float.IsNaN(n[2]) && !float.IsNaN(n[3])
			&& GameObject.Find(w[1]) is GameObject a && a != null && GameObject.Find(w[2]) is GameObject b && b != null)
		{
			Host.Hit(a, b, new Vector3(n[2], n[3], a.transform.position.z));
			Host.Frame(Step);
		}
		else if (w[0] == "show") return Show();
		else return "can't read: " + line + "\n";
		return "";
	}

	// What the screen shows: each active object with an enabled renderer or a text, the backdrop's
	// material and the gizmo boxes.
	public static string Show()
	{
		StringBuilder s = new StringBuilder();
		foreach (GameObject o in Host.Objects)
		{
			Renderer r = o.GetComponent<Renderer>();
			TextMesh t = o.GetComponent<TextMesh>();
			if (r == null ? t == null : !r.enabled) continue;
			s.Append(o.name + " " + o.transform.position);
			if (r != null && r.material != null) s.Append(" [" + r.material.name + (r.material.GetTexture("_MainTex") is Texture tex ? ": " + tex.name : "") + "]");
			if (t != null) s.Append(" \"" + t.text.Replace("\n", " ") + "\" " + t.color);
			s.AppendLine();
		}
		s.AppendLine("backdrop: " + GameObject.Find("Plane")?.GetComponent<Renderer>().material.name);
		foreach (var (color, center, size) in Host.DrawGizmos()) s.AppendLine("wire box " + color + " at " + center + " size " + size);
		return s.ToString();
	}
}
