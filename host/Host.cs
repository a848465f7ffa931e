// The Unity player's part: loads a scene (Scenes.cs), turns standard input into frames, touches,
// keys and clicks, and prints the screen as text.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Direction of the held joystick, in pad radii, or null when no stick is held. It stays set
	/// from one command to the next until "stick off", and each call to Run clears it.
	/// </summary>
	static Vector2? stick;

	public static int Main(string[] args)
	{
		// Returns the word after the first occurrence of name. If name is absent, or is the last
		// argument, it returns fallback, so "--seed 7" gives "7" and a trailing "--seed" gives
		// "1".
		string Option(string name, string fallback) => args.SkipWhile(a => a != name).Skip(1).FirstOrDefault() ?? fallback;
		if (args.Length == 0 || !Scenes.Names.Contains(args[0]) || !Scenes.Characters.Contains(Option("--char", "blitz")) || !Scenes.Heroes.Contains(Option("--hero", "vayne")))
		{
			Console.Error.WriteLine("usage: SCENE [--char blitz|thresh|nautilus] [--hero vayne|lucian|ezreal|kassadin|zed|leblanc] [--press] [--seed N]; SCENE is one of " + string.Join(", ", Scenes.Names));
			// Exit code 2 marks a usage error. Nothing is loaded before this return.
			return 2;
		}
		Scenes.Load(args[0], Option("--char", "blitz"), Option("--hero", "vayne"), args.Contains("--press"), int.Parse(Option("--seed", "1")));
		Run(Console.In, Console.Out);
		return 0;
	}

	// One command a line, coordinates in world units.
	public static void Run(TextReader input, TextWriter output)
	{
		Engine.Out = output;
		stick = null;
		string line;
		while ((line = input.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Every word after the command becomes a number. A word that does not parse becomes 0,
			// so "tap 3 x" gives {3, 0}.
			float[] n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0).ToArray();
			switch (words.FirstOrDefault())
			{
				case "wait":
					// Seconds are turned into frames as n[0] / deltaTime, rounded by Math.Round,
					// which rounds halves to even. With a deltaTime of 0.02, "wait 1" runs 50
					// frames and "wait 0.05" runs 2, not 3.
					for (int i = 0; i < Math.Round(n[0] / Time.deltaTime); i++) Frame();
					break;
				case "tap":
					// A tap takes two frames at the same point: Began, then Ended.
					Frame(Touch(n[0], n[1], TouchPhase.Began));
					Frame(Touch(n[0], n[1], TouchPhase.Ended));
					break;
				case "drag":
					Frame(Touch(n[0], n[1], TouchPhase.Began));
					// The drag moves in five equal steps that include the end point. Then Ended
					// comes at that point, so the drag takes 7 frames in all. "drag 0 0 10 0"
					// passes x = 2, 4, 6, 8 and 10.
					for (int i = 1; i <= 5; i++)
						Frame(Touch(n[0] + (n[2] - n[0]) * i / 5, n[1] + (n[3] - n[1]) * i / 5, TouchPhase.Moved));
					Frame(Touch(n[2], n[3], TouchPhase.Ended));
					break;
				case "stick":
					// The direction is not clamped here. UIJoystick caps its own result at length
					// 1 but ignores touches more than 2 radii from its centre, so "stick 3 0"
					// moves nothing.
					stick = words.ElementAtOrDefault(1) == "off" ? null : new Vector2(n[0], n[1]);
					break;
				case "key":
					// Any key other than D is taken as F. Frame clears Input.Keys after its step,
					// so the key is down for exactly one frame.
					Input.Keys.Add(words[1] == "D" ? KeyCode.D : KeyCode.F);
					Frame();
					break;
				case "click":
					// The object is looked up by name. SendMessage("OnClick") reaches
					// UIButton.OnClick, which runs the button's onClick delegates.
					GameObject target = GameObject.Find(words[1]);
					if (target == null) output.WriteLine("no " + words[1]);
					else target.SendMessage("OnClick");
					break;
				case "show":
					Show(output);
					break;
				case "quit":
					return;
				// A blank line splits into no words, so FirstOrDefault gives null and the line is
				// skipped.
				case null:
					break;
				default:
					output.WriteLine("unknown command: " + line);
					break;
			}
		}
	}

	/// <summary>
	/// Command coordinates are world units. Touches are screen pixels, so the point goes through
	/// the main camera.
	/// </summary>
	static Touch Touch(float x, float y, TouchPhase phase) =>
		new Touch { position = Camera.main.WorldToScreenPoint(new Vector3(x, y, 0)), phase = phase };

	// A held stick is a touch on the joystick, offset by the stick's direction.
	static void Frame(params Touch[] touches)
	{
		// Touches are rebuilt on every frame. The held stick goes first, then the command's
		// touches. Input.Keys is cleared only after Engine.Step, so keys last for a single step.
		Input.Touches.Clear();
		UIJoystick pad = GameObject.Find("Joystick")?.GetComponent<UIJoystick>();
		if (stick != null && pad != null)
			Input.Touches.Add(new Touch { position = pad.Center + stick.Value * pad.radius, phase = TouchPhase.Stationary });
		Input.Touches.AddRange(touches);
		Engine.Step();
		Input.Keys.Clear();
	}

	public static void Show(TextWriter output)
	{
		output.WriteLine(string.Format(CultureInfo.InvariantCulture, "time {0:0.00}", Time.time));
		foreach (GameObject go in Engine.Active)
		{
			UILabel label = go.GetComponent<UILabel>();
			Transform parent = go.transform.parent;
			if (label != null)
				output.WriteLine((parent != null && parent.parent != null ? parent.gameObject.name + "/" : "") + go.name + ": " + label.text);
		}
		foreach (GameObject go in Engine.Active.Where(o => o.GetComponent<UIProgressBar>() != null))
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0}: {1:0.00}", go.name, go.GetComponent<UIProgressBar>().value));
		foreach (GameObject go in Engine.Active.Where(o => o.GetComponent<BoxCollider2D>() != null))
			output.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} ({2:0.00}, {3:0.00})", go.name, go.layer, go.transform.position.x, go.transform.position.y));
	}
}
