// The start: plays Unity's part. It builds the named scene in code, runs frames of 1/60 s and reads
// commands from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.Register();
		Engine.Load(args.Length > 0 ? string.Join(" ", args) : "Menu");
		Frames(1);
		string line;
		while (!Engine.quitRequested && (line = Console.ReadLine()) != null)
		{
			Command(line);
		}
		if (Engine.quitRequested)
		{
			Console.WriteLine("quit");
		}
		return 0;
	}

	/// <summary>
	/// wait S, down X Y, move X Y, up, back, press OBJECT METHOD, toggle OBJECT, show. X and Y are
	/// screen pixels from the bottom left.
	/// </summary>
	public static void Command(string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return;
		}
		string rest = string.Join(" ", words.Skip(1));
		switch (words[0])
		{
			case "wait":
				Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Time.deltaTime));
				break;
			case "down":
				Input.Press(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture));
				Frames(1);
				break;
			case "move":
				Input.mousePosition = new Vector3(float.Parse(words[1], CultureInfo.InvariantCulture), float.Parse(words[2], CultureInfo.InvariantCulture), 0f);
				Frames(1);
				break;
			case "up":
				Input.Release();
				Frames(1);
				break;
			case "back":
				Input.HoldKey(KeyCode.Escape);
				Frames(1);
				break;
			case "press":
				Engine.Frame(() => Press(string.Join(" ", words.Skip(1).Take(words.Length - 2)), words[words.Length - 1]));
				break;
			case "toggle":
				Engine.Frame(() => Toggle(rest));
				break;
			case "show":
				Show();
				break;
			default:
				Console.WriteLine("unknown command " + words[0]);
				break;
		}
	}

	static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.quitRequested; i++)
		{
			Engine.Frame();
		}
	}

	static void Toggle(string objectName)
	{
		GameObject button = GameObject.Find(objectName);
		if (button == null || button.GetComponent<UIStateToggleBtn>() == null)
		{
			Console.WriteLine("no toggle button " + objectName);
			return;
		}
		button.GetComponent<UIStateToggleBtn>().Tap();
	}

	/// <summary>
	/// A button tap: calls the public method of a component on the active object with that name.
	/// </summary>
	static void Press(string objectName, string method)
	{
		GameObject target = GameObject.Find(objectName);
		MethodInfo found = null;
		MonoBehaviour owner = null;
		foreach (MonoBehaviour behaviour in target == null ? new MonoBehaviour[0] : target.GetComponents<MonoBehaviour>())
		{
			MethodInfo candidate = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public, Type.EmptyTypes);
			if (candidate != null && found == null)
			{
				found = candidate;
				owner = behaviour;
			}
		}
		if (found == null)
		{
			Console.WriteLine("no button " + objectName + " " + method);
			return;
		}
		found.Invoke(owner, null);
	}

	/// <summary>
	/// What the screen holds: the current panels, the shown texts that have words, the shown sprites
	/// at their world position and the sounds playing.
	/// </summary>
	public static void Show()
	{
		GameObject[] live = Engine.SceneObjects.Where(o => o.active).ToArray();
		foreach (UIPanelManager manager in live.SelectMany(o => o.GetComponents<UIPanelManager>()))
		{
			if (manager.CurrentPanel != null)
			{
				Console.WriteLine("panel " + manager.CurrentPanel.name);
			}
		}
		foreach (SpriteText text in live.SelectMany(o => o.GetComponents<SpriteText>()))
		{
			if (!text.IsHidden() && text.Text != "")
			{
				Console.WriteLine("text " + text.name + ": " + text.Text);
			}
		}
		foreach (PackedSprite sprite in live.SelectMany(o => o.GetComponents<PackedSprite>()))
		{
			if (!sprite.IsHidden())
			{
				Console.WriteLine("sprite " + sprite.name + " " + Math.Round(sprite.transform.position.x) + " " + Math.Round(sprite.transform.position.y));
			}
		}
		foreach (AudioSource sound in Engine.SceneObjects.SelectMany(o => o.GetComponents<AudioSource>()))
		{
			if (sound.isPlaying)
			{
				Console.WriteLine("sound " + sound.name);
			}
		}
	}
}
