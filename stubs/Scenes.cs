// Scene stand-in: Unity's scene files are not part of the code, so each scene that the scripts load
// is built here by name, with the objects that the scripts look up and the public fields set as the
// editor would. "test", the menu, has no script in the code and is empty. Resources come from here too.
using System;
using UnityEngine;

public static class Scenes
{
	public const string First = "first";
	/// <summary>The script on the score scene's "UI Root": test_Score, or test_Sc when the start names it.</summary>
	public static Type ScoreScript = typeof(test_Score);
	static GameObject cell;

	public static void Build(string scene)
	{
		switch (scene)
		{
		case First: FirstScene(); break;
		case "test": break;
		case "cubegameScore": Board(ScoreScript, "PausePromptSprit", false, false); break;
		case "cubegameTime": Board(typeof(test_Time), "PausePromptSprite", true, false); break;
		case "cubegameClicks": Board(typeof(test_Clicks), "PausePromptSprite", false, true); break;
		case "cubegame": Board(typeof(test1), "PausePromptSprite", true, true); break;
		default: Debug.Log("[error] Level '" + scene + "' couldn't be loaded"); break;
		}
	}

	public static UnityEngine.Object Resource(string path)
	{
		if (path == "New GUISkin") return new GUISkin { name = path };
		if (path != "Prefab/PrefabLabel") return null;
		if (cell == null)
		{
			cell = new GameObject("PrefabLabel", false);
			cell.AddComponent<UISprite>();
			cell.AddComponent<UIButtonMessage>().functionName = "itemClicked";
		}
		return cell;
	}

	static void FirstScene()
	{
		GameObject music = new GameObject("GameLogic");
		music.AddComponent<AudioSource>();
		gamelogic_engine script = music.AddComponent<gamelogic_engine>();
		script.txt_bg = new Texture { name = "bg" };
		script.txt_back = new Texture { name = "back" };
		script.txt_exit = new Texture { name = "exit" };
		script._txt_rateus = new Texture { name = "rateus" };
		script.txt_exit_text = new Texture { name = "exit_text" };
		script.txt_icon = new Texture { name = "icon" };
	}

	static void Board(Type script, string pausePrompt, bool timer, bool clicks)
	{
		GameObject root = new GameObject("UI Root");
		Child(root, "GameScreenSprite").AddComponent<UISprite>();
		foreach (string label in new[] { "ScoreLabel", "TargetScoreLabel", "LevelLabel", timer ? "TimerLabel" : null, clicks ? "ClicksLabel" : null })
			if (label != null) Child(root, label).AddComponent<UILabel>().text = label == "ScoreLabel" ? "0" : "";
		Child(root, pausePrompt);
		Child(root, "LevelCompletionSprite");
		Child(root, "LevelFailedSprite");
		GameObject grid = Child(root, "UIGrid");

		GameObject board = Child(root, "Panel - SubmitBoard");
		Child(Child(board, "NameSprite"), "NameText").AddComponent<UILabel>();
		foreach (string label in new[] { "NoticeBoardText", "ScoreText", "DefaultNameText" })
			Child(board, label).AddComponent<UILabel>();
		Child(board, "Character").AddComponent<UISprite>();
		Child(board, "EditName");
		Child(board, "SubmitButton");
		Child(board, "OkName");
		GameObject icons = Child(board, "Icon List");
		for (int i = 1; i <= 10; i++)
		{
			GameObject icon = Child(icons, "character_" + i);
			icon.AddComponent<UISprite>().spriteName = icon.name;
			UIButtonMessage message = icon.AddComponent<UIButtonMessage>();
			message.target = root;
			message.functionName = "character_id";
		}

		Component mode = root.AddComponent(script);
		script.GetField("UIRoot").SetValue(mode, root);
		script.GetField("UIGrid").SetValue(mode, grid);
		root.AddComponent<SubmitScoreUI>();
	}

	static GameObject Child(GameObject parent, string name)
	{
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		return child;
	}
}
