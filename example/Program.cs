/*
 * Main registers every scene builder, starts the engine on the scene named by the first argument,
 * runs one frame and then hands each trimmed input line to Run. Run chooses a command by the
 * line's first word and reads any numbers after it with Number. Commands that click, press, touch
 * or drag then run frames, so their effect has happened before the next line is read. Click and
 * Show find what is on screen through NguiManager's shown screen and through Unity's scene
 * searches, which return only active objects.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.Hosting;
using Object = UnityEngine.Object;

// Plays the engine's host part: loads the first scene, then runs frames while it reads input
// commands, one a line, until the input ends or the game quits.
public static class Program
{
	public static int Main(string[] args)
	{
		// The scene builders and prefabs are registered first, so the scene name given to Start
		// already has a builder.
		Scenes.Register();
		// With no argument the game opens on testeGUI, the main menu, which Scenes registers as
		// level 0.
		Host.Start(args.Length > 0 ? args[0] : "testeGUI");
		Host.Frames(1);
		string line;
		// QuitRequested is checked before each read, so no further line is consumed once the game
		// asks to quit. ReadLine gives null at the end of input.
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			Run(line.Trim());
		}
		return 0;
	}

	/// <summary>
	/// Parsing uses the invariant culture, so "0.5" reads the same under any locale. A missing word
	/// gives the fallback: for "touch 100 200", index 3 gives 0. A word that is not a number makes
	/// float.Parse throw.
	/// </summary>
	static float Number(string[] words, int index, float fallback = 0)
	{
		return words.Length > index ? float.Parse(words[index], CultureInfo.InvariantCulture) : fallback;
	}

	public static void Run(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// Main passes the line already trimmed, so the first word starts at index 0 and rest is
		// everything after it, inner spaces kept: "gui Play Again" gives "Play Again".
		string rest = words.Length > 0 ? line.Substring(words[0].Length).Trim() : "";
		switch (words.Length > 0 ? words[0] : "")
		{
			case "":
				break;
			case "frames":
				// The count is truncated: "frames 2.7" runs 2 frames, and "frames" alone runs
				// none.
				Host.Frames((int)Number(words, 1));
				break;
			case "wait":
				Host.Seconds(Number(words, 1));
				break;
			case "click":
				Click(rest);
				Host.Frames(1);
				break;
			case "gui":
				if (!Host.PressButton(rest))
				{
					Console.WriteLine("No button \"" + rest + "\" on screen.");
				}
				// The second frame draws what the press changed.
				Host.Frames(2);
				break;
			case "key":
				// Enum.Parse needs a KeyCode member name with matching case. An unknown name
				// throws.
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
				Host.Frames(1);
				break;
			case "touch":
				Host.Pointer(Number(words, 1), Number(words, 2), true);
				// The press is held for seconds / 0.02 frames, rounded and at least one: "touch
				// 100 200 0.5" holds for 25 frames, and no duration holds for 1.
				Host.Frames(Math.Max(1, (int)Math.Round(Number(words, 3) / 0.02f)));
				Host.Pointer(Number(words, 1), Number(words, 2), false);
				Host.Frames(1);
				break;
			case "drag":
				// "drag x1 y1 x2 y2" presses at 11 evenly spaced points, both ends included, one
				// frame each, then releases at the end point. For example, "drag 0 0 100 0"
				// presses at x 0, 10, ..., 100.
				for (int step = 0; step <= 10; step++)
				{
					Host.Pointer(Number(words, 1) + (Number(words, 3) - Number(words, 1)) * step / 10, Number(words, 2) + (Number(words, 4) - Number(words, 2)) * step / 10, true);
					Host.Frames(1);
				}
				Host.Pointer(Number(words, 3), Number(words, 4), false);
				Host.Frames(1);
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
		}
	}

	static GuiScreen ShownScreen()
	{
		return NguiManager.Instance == null ? null : NguiManager.Instance.AtualScreen;
	}

	// NGUI's buttons send their method to the shown popup, else to the shown screen.
	static void Click(string method)
	{
		// FindObjectOfType skips inactive objects, and popups start inactive, so only a popup that
		// is shown is found.
		GuiPopup popup = Object.FindObjectOfType(typeof(GuiPopup)) as GuiPopup;
		MonoBehaviour target = popup != null ? popup : ShownScreen();
		if (target == null)
		{
			Console.WriteLine("No screen is shown.");
			return;
		}
		Host.Send(target.gameObject, method);
	}

	static void Show()
	{
		Console.WriteLine("Scene: " + Application.loadedLevelName);
		GuiScreen screen = ShownScreen();
		// Screens are built inactive, so the shown screen is printed only while its object is
		// active.
		if (screen != null && screen.gameObject.activeInHierarchy)
		{
			Console.WriteLine("Screen: " + screen.ScreenId);
		}
		foreach (GuiPopup popup in Object.FindObjectsOfType(typeof(GuiPopup)))
		{
			Console.WriteLine("Popup: " + popup.PopupId);
		}
		foreach (UILabel label in Object.FindObjectsOfType(typeof(UILabel)))
		{
			Console.WriteLine("Label " + label.name + ": " + label.text);
		}
		foreach (UISprite sprite in Object.FindObjectsOfType(typeof(UISprite)))
		{
			Console.WriteLine("Sprite: " + sprite.name);
		}
		foreach (string control in Host.Drawn)
		{
			Console.WriteLine("GUI: " + control);
		}
		// The player and obstacle lines exist only in scenes that have a PlayerScript.
		PlayerScript player = Object.FindObjectOfType(typeof(PlayerScript)) as PlayerScript;
		if (player == null)
		{
			return;
		}
		Vector3 position = player.transform.position;
		Console.WriteLine("Player: at " + position + ", speed " + player.rigidbody.velocity.z.ToString("0.0", CultureInfo.InvariantCulture) + (player.isAlive ? "" : ", dead"));
		BaseObstacle next = null;
		// The next obstacle is the one with the smallest z above the player's z minus 1, so one
		// the player has just passed by less than a unit still counts. With the player at z 10 and
		// obstacles at 9.5, 20 and 50, the result is 9.5.
		foreach (BaseObstacle obstacle in Object.FindObjectsOfType(typeof(BaseObstacle)))
		{
			float z = obstacle.transform.position.z;
			if (z > position.z - 1 && (next == null || z < next.transform.position.z))
			{
				next = obstacle;
			}
		}
		if (next != null)
		{
			Console.WriteLine("Next obstacle: " + next.GetType().Name + " at z " + next.transform.position.z.ToString("0.0", CultureInfo.InvariantCulture));
		}
	}
}
