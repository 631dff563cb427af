// The host's part that Unity and the Android app play: the scene table, the app stand-in, input read
// from commands, and the screen printed as text.
using System;
using System.IO;
using System.Linq;
using com.unity3d.player;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Host
{
	/// <summary>Frames take their real time, so that a web request can answer while the game waits.</summary>
	static bool realTime;

	/// <summary>
	/// Reads one command per line from standard input until the app reports exit or input ends. A
	/// command that throws prints "cannot run" and the loop goes on. With no arguments, the ask
	/// file is ask.txt beside the program and the role id is empty.
	/// </summary>
	public static void Main(string[] args)
	{
		realTime = true;
		Start(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "ask.txt"), args.Length > 1 ? args[1] : "",
			Path.Combine(AppContext.BaseDirectory, "prefs.txt"));
		string line;
		while (!UnityPlayer.currentActivity.exited && (line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (Exception) { Console.WriteLine("cannot run: " + line); }
		}
	}

	/// <summary>
	/// The prefs file is set before any script can read PlayerPrefs. The activity exists before any
	/// scene is built, so a script that asks for it during the first load finds it. Scene 0,
	/// SelectMenu, is then loaded, and one frame runs so that the new behaviours get Start.
	/// </summary>
	public static void Start(string askFile, string roleId, string prefsFile)
	{
		PlayerPrefs.file = prefsFile;
		Engine.time = 0;
		UnityPlayer.currentActivity = new UnityPlayer(roleId, File.ReadAllText(askFile).Trim());
		// Both Game and Game Play map to the same builder, so a script can load the game scene
		// under either name.
		Engine.scenes = new (string, Action)[] { ("SelectMenu", Scenes.SelectMenu), ("Game", Scenes.Game), ("Game Play", Scenes.Game) };
		Engine.Load(0);
		Engine.Frame();
	}

	/// <summary>An object by name, an active one first.</summary>
	public static GameObject Find(string name) =>
		Engine.objects.Where(g => g.name == name).OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();

	/// <summary>Press, then release moved by (dx, dy) pixels on the next frame.</summary>
	public static void Swipe(float dx, float dy)
	{
		// Press and release both start from the fixed point (400, 300). For example, swipe left
		// releases at (300, 300), and tap releases where it pressed.
		Input.mousePosition = new Vector3(400, 300);
		Input.mouseDown = true;
		Engine.Frame();
		Input.mousePosition = new Vector3(400 + dx, 300 + dy);
		Input.mouseUp = true;
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		// rest is everything after the first word with inner spaces kept, so a name such as "Music
		// On" reaches Find whole.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		// Only swipe takes its argument into the case label. "swipe left" matches its own case,
		// while "click Rule" matches "click".
		switch (words[0] + (words[0] == "swipe" ? " " + rest : ""))
		{
			case "wait":
				// Seconds become whole frames. For example, wait 1 at 1/30 s a frame gives 30
				// frames, and with realTime each frame also sleeps about 33 ms.
				for (int i = (int)Math.Round(float.Parse(rest) / Engine.deltaTime); i > 0; i--)
				{
					Engine.Frame();
					if (realTime) System.Threading.Thread.Sleep((int)(Engine.deltaTime * 1000));
				}
				break;
			case "tap": Swipe(0, 0); break;
			case "swipe left": Swipe(-100, 0); break;
			case "swipe right": Swipe(100, 0); break;
			case "swipe up": Swipe(0, 100); break;
			case "swipe down": Swipe(0, -100); break;
			case "click":
				GameObject target = Find(rest);
				Button button = target.GetComponent<Button>();
				if (button != null) button.onClick.Invoke(); else target.SendMessage("OnMouseDown");
				Engine.Frame();
				break;
			case "drag":
				// No frame runs during a drag, so pending Starts run first. The first named cell
				// gets the pointer down, every later cell gets enter, and the last cell gets up.
				Engine.Starts();
				GameObject[] cells = words.Skip(1).Select(Find).ToArray();
				cells[0].GetComponent<IPointerDownHandler>().OnPointerDown(new PointerEventData());
				foreach (GameObject cell in cells.Skip(1)) cell.GetComponent<IPointerEnterHandler>().OnPointerEnter(new PointerEventData());
				cells[cells.Length - 1].GetComponent<IPointerUpHandler>().OnPointerUp(new PointerEventData());
				break;
			case "key":
				Input.keyDown = KeyCode.Escape;
				Engine.Frame();
				break;
			case "show":
				// With no name, every active object with text is listed. An object named Text is
				// listed under its parent's name, as the puzzle cells are.
				if (rest != "") Show(Find(rest));
				else foreach (GameObject g in Engine.objects.Where(g => g.activeInHierarchy && TextOf(g) != null))
					Console.WriteLine((g.name == "Text" ? g.transform.parent.name : g.name) + ": " + TextOf(g));
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	/// <summary>
	/// A Text wins over a TextMesh; an object with neither gives null.
	/// </summary>
	static string TextOf(GameObject g) => g.GetComponent<Text>()?.text ?? g.GetComponent<TextMesh>()?.text;

	static void Show(GameObject g)
	{
		if (g == null) { Console.WriteLine("no such object"); return; }
		Console.WriteLine(g.name + ": active " + g.activeInHierarchy + ", position " + g.transform.position
			+ (g.GetComponent<Animation>() != null ? ", clip " + g.GetComponent<Animation>().clip : "")
			+ (TextOf(g) != null ? ", text " + TextOf(g) : ""));
	}
}
