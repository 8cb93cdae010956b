// The example that does the engine's part: it loads a scene, runs frames, and turns each typed
// command into a tap, a key, a message, a mouse click or waiting. See the README for the commands.
//   dotnet run --project Player -- [SCENE] [ROWSxCOLS] [test_Sc]
using System;
using System.Linq;
using UnityEngine;

// With no arguments the scene is Scenes.First, "first"; every later argument is read as an option.
string scene = args.Length > 0 ? args[0] : Scenes.First;
foreach (string arg in args.Skip(1))
{
	// A size such as "6x5" splits into two parts, 6 rows and 5 columns; an argument without an
	// 'x', such as "test_Sc", gives one part and sets no size.
	string[] size = arg.Split('x');
	if (arg == "test_Sc") Scenes.ScoreScript = typeof(test_Sc);
	else if (size.Length == 2)
	{
		// As the menu's user option would set it.
		RegularContent._IsUser = true;
		RegularContent._IsDefault = false;
		RegularContent.row_NumberSelection = int.Parse(size[0]);
		RegularContent.column_NumberSelection = int.Parse(size[1]);
	}
}
// The first level of the scene's mode, as the Next handlers set it on entering the mode.
RegularContent.level_clicked = scene == "cubegameTime" ? 11 : scene == "cubegameClicks" ? 21 : scene == "cubegame" ? 36 : 1;

// Engine.Start clears objects, input and time, sets the time scale to 1, and loads the scene with
// Awake and Start; one frame then runs before the first command is read.
Engine.Start(scene);
Engine.Frame();
string line;
// The loop ends when input runs out or when a call to exit_Activity sets Engine.Stopped.
while (!Engine.Stopped && (line = Console.ReadLine()) != null)
{
	// The command splits into at most three words, so TEXT keeps its spaces: "type NameText my
	// name" gives "type", "NameText" and "my name".
	string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
	if (word.Length == 0) continue;
	switch (word[0])
	{
	case "quit": return;
	case "show": Show(); continue;
	// Tap and send are queued, so the name is looked up in the next frame, after Start and before
	// Update; any exception there is logged as input.
	case "tap": Engine.Queue(() => Find(word[1])?.SendMessage("OnClick")); break;
	case "send": Engine.Queue(() => Find("UI Root")?.SendMessage(word[1])); break;
	// Every key command presses Escape, whatever word follows; keys are cleared at the end of the
	// frame, so the press lasts one frame.
	case "key": Engine.Press(KeyCode.Escape); break;
	// The text is set at once, not queued; with no third word the label becomes empty.
	case "type": Find(word[1])?.GetComponent<UILabel>().text = word.Length > 2 ? word[2] : ""; break;
	// The click counts only in the frame that follows, where OnGUI's GUI.Button checks it; it is
	// given in points from the top left of the 800x480 screen.
	case "click": Engine.Click = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0); break;
	case "prompt": gamelogic_engine.is_show_prompt = true; break;
	// Wait runs its own frames, seconds / 0.02 rounded and at least one, so "wait 1" runs 50
	// frames; continue skips the extra frame.
	case "wait": Engine.Wait(float.Parse(word[1])); continue;
	default: Console.WriteLine("commands: show, tap NAME, send MESSAGE, key escape, type NAME TEXT, wait SECONDS, click X Y, prompt, quit"); continue;
	}
	// Each tap, send, key, type, click or prompt is followed by exactly one frame.
	Engine.Frame();
}

// Returns null and prints a line when no active object has the name; callers use ?. so a bad name
// only prints.
static GameObject Find(string name)
{
	GameObject go = GameObject.Find(name);
	if (go == null) Console.WriteLine("no active object " + name);
	return go;
}

static void Show()
{
	Console.WriteLine("scene " + Engine.SceneName + ", time scale " + Time.timeScale);
	GameObject grid = GameObject.Find("UIGrid");
	// Roots and the grid's cells are left out; with no grid, only roots are left out.
	GameObject[] shown = Engine.Objects.Where(go => go.activeInHierarchy && go.transform.parent != null && go.transform.parent != grid?.transform).ToArray();
	foreach (GameObject go in shown.Where(go => go.GetComponent<UILabel>() != null))
		Console.WriteLine("  " + go.name + ": " + go.GetComponent<UILabel>().text);
	// Icon-list children and the background and name sprites are skipped; other objects show their
	// sprite name in brackets.
	string[] others = shown.Where(go => go.GetComponent<UILabel>() == null && go.transform.parent.gameObject.name != "Icon List" && go.name != "UIGrid" && go.name != "GameScreenSprite" && go.name != "NameSprite")
		.Select(go => go.GetComponent<UISprite>() == null ? go.name : go.name + " (" + go.GetComponent<UISprite>().spriteName + ")").ToArray();
	if (others.Length > 0) Console.WriteLine("  shown: " + string.Join(", ", others));
	foreach (AudioSource music in Engine.Objects.Select(go => go.GetComponent<AudioSource>()).Where(a => a != null))
		Console.WriteLine("  music volume " + music.volume + ", _CkechSound " + gamelogic_engine._CkechSound + (gamelogic_engine.is_show_prompt ? ", exit prompt shown" : "") + (gamelogic_engine.is_active_menu ? ", menu active" : ""));
	GameObject[] cells = Engine.Objects.Where(go => grid != null && go.transform.parent == grid.transform).ToArray();
	if (cells.Length == 0) return;
	// Cells are named "row_col", so the largest index plus one gives the size: cells up to "3_3"
	// give 4 rows and 4 columns.
	int rows = cells.Max(c => int.Parse(c.name.Split('_')[0])) + 1, cols = cells.Max(c => int.Parse(c.name.Split('_')[1])) + 1;
	Console.WriteLine("    | " + string.Join(" ", Enumerable.Range(0, cols)));
	for (int r = 0; r < rows; r++)
		Console.WriteLine("  " + r + " | " + string.Join(" ", Enumerable.Range(0, cols).Select(c => Letter(GameObject.Find(r + "_" + c).GetComponent<UISprite>().spriteName))));
}

// Any sprite other than the four bubble colours, such as an animation frame, prints "*".
static string Letter(string sprite)
{
	switch (sprite)
	{
	case "boubble_green": return "G";
	case "boubble_red": return "R";
	case "boubble_blue": return "B";
	case "boubble_yellow": return "Y";
	default: return "*";
	}
}
