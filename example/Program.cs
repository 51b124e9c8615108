/*
 * Reads a scene name and flags from the command line, loads that scene through PlayerLoop, then
 * reads commands from standard input one line at a time and prints each answer that is not empty.
 * Command turns a line into one of four things: input for the coming frames, a direct button or
 * slider action, a message to an object, or a scene load. Of all commands, only "frames", "load"
 * and the click of a GUI label advance time themselves. Show and Describe render the active
 * hierarchy and the last frame's GUI as indented text.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the Unity editor's part: loads a scene, then runs the player loop on typed commands, one
/// a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		// Must be set before Start, because the Default scene copies this flag into its
		// ProgramLogic while it is being built.
		Scenes.debug = args.Contains("--debug");
		Scenes.Register();
		// The first argument not starting with "--" names the scene, so "--debug Loading" loads
		// Loading; with no such argument the scene is Default.
		string scene = args.FirstOrDefault(a => !a.StartsWith("--")) ?? "Default";
		if (!PlayerLoop.Registered(scene))
		{
			Console.WriteLine("No scene " + scene + ".");
			return;
		}
		PlayerLoop.Start(scene);
		string line;
		// The quit flag is checked before each read, so once a command quits the game no further
		// line is consumed.
		while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
		{
			string answer = Command(line);
			if (answer.Length > 0) Console.WriteLine(answer);
		}
		if (PlayerLoop.quit) Console.WriteLine("Quit.");
	}

	/// <summary>
	/// Runs one command and returns what it has to say.
	/// </summary>
	public static string Command(string line)
	{
		// RemoveEmptyEntries collapses runs of spaces, so rest joins the remaining words with
		// single spaces: "hold   Fire1" gives rest "Fire1".
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		string rest = string.Join(" ", words.Skip(1));
		int count;
		float value;
		KeyCode key;
		switch (words[0])
		{
			case "frames":
				if (!int.TryParse(rest, out count)) return "Not a number: " + rest + ".";
				PlayerLoop.Frames(count);
				return "";
			case "hold":
				PlayerLoop.Hold(rest);
				return "";
			case "release":
				PlayerLoop.Release(rest);
				return "";
			case "axis":
				// The last word is the value and the words between it and "axis" form the name:
				// "axis Mouse X 0.5" sets "Mouse X" to 0.5, while "axis 0.5" sets an axis with an
				// empty name.
				if (!Number(words.Last(), out value)) return "Not a number: " + words.Last() + ".";
				PlayerLoop.Axis(string.Join(" ", words.Skip(1).Take(words.Length - 2)), value);
				return "";
			case "key":
				// Enum.TryParse also accepts digits, so IsDefined rejects numbers with no named
				// member; the press is only queued for the next frame.
				if (!Enum.TryParse(rest, out key) || !Enum.IsDefined(typeof(KeyCode), key)) return "No key " + rest + ".";
				PlayerLoop.Key(key);
				return "";
			case "click":
				return Click(rest);
			case "slider":
				if (!Number(rest, out value)) return "Not a number: " + rest + ".";
				Scenes.slider(value);
				return "";
			case "send":
				// A word cannot hold a space, so underscores stand for spaces in the object name:
				// "Main_Camera" finds "Main Camera".
				GameObject target = GameObject.Find(words.Length > 1 ? words[1].Replace('_', ' ') : "");
				if (target == null) return "No object " + words.ElementAtOrDefault(1) + ".";
				target.SendMessage(words.ElementAtOrDefault(2) ?? "", words.Length > 3 ? Argument(string.Join(" ", words.Skip(3))) : null);
				return "";
			case "load":
				if (!PlayerLoop.Registered(rest)) return "No scene " + rest + ".";
				Application.LoadLevel(rest);
				// PlayerLoop.Frame ends by loading a pending scene, so this one frame lets the
				// load take effect before the next command.
				PlayerLoop.Frame();
				return "";
			case "show":
				GameObject shown = GameObject.Find(rest);
				return rest.Length > 0 && shown == null ? "No object " + rest + "." : Show(shown);
			default:
				return "Commands: frames N, hold/release BUTTON, axis NAME VALUE, key NAME, click NAME, slider VALUE, send OBJECT METHOD [ARG], load SCENE, show [OBJECT].";
		}
	}

	/// <summary>
	/// Tries int before float, so "3" arrives as an int, "3.5" as a float, and anything else stays
	/// a string.
	/// </summary>
	static object Argument(string word)
	{
		int i;
		float f;
		if (int.TryParse(word, out i)) return i;
		if (Number(word, out f)) return f;
		return word;
	}

	static bool Number(string word, out float value)
	{
		// The invariant culture reads "0.5" whatever the machine's locale.
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// A scene's button when it is shown, else the immediate-mode GUI button with that label.
	static string Click(string name)
	{
		if (Scenes.buttons.ContainsKey(name))
		{
			if (!Scenes.buttons[name].Key.activeInHierarchy) return name + " is not shown.";
			Scenes.buttons[name].Value();
			return "";
		}
		// The label is queued for one frame only, and the frame run here lets OnGUI see it before
		// PlayerLoop clears it.
		PlayerLoop.Click(name);
		PlayerLoop.Frame();
		return "";
	}

	/// <summary>
	/// The screen as text: the active objects by hierarchy with what they show, then the last
	/// frame's GUI and debug lines.
	/// </summary>
	public static string Show(GameObject only)
	{
		StringBuilder text = new StringBuilder();
		if (only != null) Describe(only.transform, 0, text);
		else foreach (GameObject root in UnityEngine.Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.transform.parent == null)) Describe(root.transform, 0, text);
		// PlayerLoop clears these lists when a frame starts, so they hold only what the last frame
		// drew.
		foreach (string label in PlayerLoop.labels) text.AppendLine("label: " + label);
		foreach (string button in PlayerLoop.buttons) text.AppendLine("button: [" + button + "]");
		foreach (string drawn in PlayerLoop.lines) text.AppendLine("line: " + drawn);
		return text.ToString().TrimEnd();
	}

	static void Describe(Transform t, int depth, StringBuilder text)
	{
		// Returning here skips every child too, as an inactive parent makes its whole subtree
		// inactive.
		if (!t.gameObject.activeInHierarchy) return;
		StringBuilder line = new StringBuilder(new string(' ', depth * 2) + t.name + " " + t.position);
		if (t.localScale != Vector3.one) line.Append(" scale " + t.localScale);
		Text label = t.GetComponent<Text>();
		if (label != null) line.Append(" text \"" + label.text + "\"");
		AudioSource audio = t.GetComponent<AudioSource>();
		if (audio != null && audio.isPlaying) line.Append(" playing " + audio.clip.name + " at volume " + audio.volume.ToString(CultureInfo.InvariantCulture));
		Animator animator = t.GetComponent<Animator>();
		if (animator != null && animator.state != null) line.Append(" state " + animator.state);
		if (animator != null) foreach (string b in animator.bools.Where(b => b.Value).Select(b => b.Key)) line.Append(" " + b);
		ParticleSystem particles = t.GetComponent<ParticleSystem>();
		if (particles != null && particles.isPlaying) line.Append(" particles playing");
		LineRenderer rope = t.GetComponent<LineRenderer>();
		if (rope != null) line.Append(" line " + string.Join(" ", rope.positions));
		ProgramLogic logic = t.GetComponent<ProgramLogic>();
		// gameSpeed shows at most two decimals: 1.256 prints as 1.26 and 2.0 as 2.
		if (logic != null) line.Append(FormattableString.Invariant($" gameState {logic.gameState}, playerDistance {logic.playerDistance}, playerDistanceRecord {logic.playerDistanceRecord}, gameDifficulty {logic.gameDifficulty}, gameSpeed {logic.gameSpeed:0.##}"));
		Player player = t.GetComponent<Player>();
		if (player != null) line.Append(" isDead " + player.isDead);
		text.AppendLine(line.ToString());
		foreach (Transform child in t) Describe(child, depth + 1, text);
	}
}
