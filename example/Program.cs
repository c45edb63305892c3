// The engine's part: it builds the scenes, runs the frames and takes a player's commands from standard input.
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Start(args.Length > 0 ? args[0] : "MainMenu");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Command(line);
	}

	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// the numbers of the line are words[first..]
		float[] numbers = new float[words.Length];
		// Scans back from the last word while words parse as floats, but never tests words[0]. For
		// "move puck 1 2" it stops at "puck", so first == 2, and numbers[2] and numbers[3] hold 1
		// and 2.
		int first = words.Length;
		while (first > 1 && float.TryParse(words[first - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[first - 1]))
			first--;
		// The key is the verb plus how many words follow it, so "hold 3 100 200" becomes "hold 3".
		// An empty line gives "" and falls through to unknown.
		string command = words.Length == 0 ? "" : words[0] + " " + (words.Length - 1);
		GameObject target = words.Length > 1 ? GameObject.Find(words[1]) : null;
		KeyCode key;

		// Each branch needs the verb, the count and the kinds of its arguments to match. hold
		// wants all numbers (first == 1), with its frame count truncated to an int. wait runs
		// seconds × 60 frames, so "wait 0.5" runs 30. move wants numbers after the name (first ==
		// 2), and a Rigidbody2D if a velocity is given. Any mismatch, such as a name that finds no
		// object, prints unknown.
		if (command == "tap 1" && target && target.GetComponent<GUIElement>())
		{
			Rect r = target.GetComponent<GUIElement>().GetScreenRect();
			// A tap is two frames at the centre of the element's screen rect: Began, then Ended.
			Hold(2, r.x + r.width / 2, r.y + r.height / 2);
		}
		else if ((command == "hold 3" || command == "hold 5") && first == 1)
			Hold((int)numbers[1], numbers[2..]);
		else if (command == "key 1" && Enum.TryParse(words[1], out key))
			Engine.Frame(key);
		else if (command == "wait 1" && first == 1)
			for (int i = 0; i < Math.Round(numbers[1] * 60); i++)
				Engine.Frame(KeyCode.None);
		else if ((command == "move 3" || command == "move 5") && target && first == 2 && (words.Length == 4 || target.rigidbody2D))
		{
			// z is reset to 0. With six words the velocity is set too, and the condition above has
			// made sure a Rigidbody2D exists.
			target.transform.position = new Vector3(numbers[2], numbers[3], 0);
			if (words.Length == 6)
				target.rigidbody2D.velocity = new Vector2(numbers[4], numbers[5]);
		}
		else if (command == "show 0")
			Show();
		else
			Console.WriteLine("unknown: " + line);
	}

	// one touch at each X Y, Began in the first frame and Ended in the last
	static void Hold(int frames, params float[] xy)
	{
		Touch[] touches = new Touch[xy.Length / 2];
		// With frames == 1 the only frame sends Began and never Ended, since Began is tested
		// first. Zero or fewer frames send nothing.
		for (int frame = 0; frame < frames; frame++)
		{
			for (int i = 0; i < touches.Length; i++)
			{
				touches[i].position = new Vector2(xy[2 * i], xy[2 * i + 1]);
				touches[i].phase = frame == 0 ? TouchPhase.Began : frame == frames - 1 ? TouchPhase.Ended : TouchPhase.Stationary;
			}
			Engine.Frame(KeyCode.None, touches);
		}
	}

	static void Show()
	{
		Console.WriteLine("scene " + Engine.scene);
		foreach (var pref in Engine.prefs)
			Console.WriteLine("pref " + pref.Key + " = " + pref.Value);
		Console.WriteLine("timeScale " + Time.timeScale);
		Console.WriteLine("volume " + AudioListener.volume);
		foreach (GameObject go in Engine.kept)
			Console.WriteLine("kept " + go.name);
		foreach (GameObject go in Engine.objects)
		{
			GUIText text = go.GetComponent<GUIText>();
			GUITexture texture = go.GetComponent<GUITexture>();
			Rigidbody2D body = go.rigidbody2D;
			if (text)
				Console.WriteLine("gui {0} \"{1}\" at {2}", go.name, text.text, Place(text.GetScreenRect()));
			if (texture)
				Console.WriteLine("gui {0} {1} at {2}", go.name, texture.texture.name, Place(texture.GetScreenRect()));
			if (body)
				Console.WriteLine("body {0} at ({1:F2}, {2:F2}) velocity ({3:F2}, {4:F2})", go.name,
					go.transform.position.x, go.transform.position.y, body.velocity.x, body.velocity.y);
		}
	}

	static string Place(Rect r)
	{
		// F0 rounds to whole pixels, so 399.6 prints as 400.
		return string.Format("({0:F0}, {1:F0}, {2:F0}, {3:F0})", r.x, r.y, r.width, r.height);
	}
}
