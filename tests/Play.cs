// Plays the program as a player does: the example's scene builders and commands, the engine's
// frames, and what the screen and the log show.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	[ModuleInitializer]
	internal static void Init()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
		Scenes.Register();
	}

	/// <summary>Seconds of frames run through Run.</summary>
	public static float Clock;

	/// <summary>Runs example commands and returns what they printed.</summary>
	public static string Run(params string[] commands)
	{
		return Output(() =>
		{
			foreach (string command in commands)
			{
				Program.Command(command);
				Clock += command.StartsWith("wait") ? float.Parse(command.Substring(5)) : command == "show" ? 0 : Time.deltaTime;
			}
		});
	}

	/// <summary>What the action printed.</summary>
	public static string Output(Action action)
	{
		TextWriter console = Console.Out;
		var output = new StringWriter();
		Console.SetOut(output);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	/// <summary>Builds the scene as the program starts it, with a fixed random sequence.</summary>
	public static string Load(string scene, int seed = 1)
	{
		UnityEngine.Random.seed = seed;
		Screen.width = 800;
		Screen.height = 480;
		Engine.quitRequested = false;
		Clock = 0;
		return Output(() => Engine.Load(scene)) + Run("wait 0.0167");
	}

	/// <summary>The level as the menu loads it for that game and map type.</summary>
	public static GameManager Level(int gameType, int mapType, int seed = 1)
	{
		Manager.Instance().SetGameType(gameType);
		Manager.Instance().SetMapType(mapType);
		Load("Outside Level 1", seed);
		return Get<GameManager>("GameManager");
	}

	/// <summary>The tap on the screen and the countdown; the clock starts with the play.</summary>
	public static string Begin()
	{
		string log = Run("press GameManager StartGamePressed", "wait 3.05");
		Clock = 0;
		return log;
	}

	public static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	public static IEnumerable<T> All<T>() where T : class
	{
		return Engine.SceneObjects.Where(o => o.active).SelectMany(o => o.GetComponents<T>());
	}

	public static string Text(string name)
	{
		return Get<SpriteText>(name).Text;
	}

	/// <summary>Zombies in play and alive on the screen, the granny left out.</summary>
	public static List<ZombieController> Walkers()
	{
		return All<ZombieController>().Where(z => !(z is GrannyController) && !z.IsKilled()
			&& z.transform.position.x > -380 && z.transform.position.x < 380 && z.transform.position.y > -190).ToList();
	}

	public static string At(string command, Vector3 world)
	{
		return Run(command + " " + (world.x + 400).ToString(CultureInfo.InvariantCulture) + " " + (world.y + 240).ToString(CultureInfo.InvariantCulture));
	}

	/// <summary>A swipe in one stroke between two world points.</summary>
	public static string Swipe(Vector3 from, Vector3 to)
	{
		return At("down", from) + At("move", to) + Run("up");
	}

	/// <summary>
	/// A player who, for that long, taps whichever zombie, granny or cat is on the screen, and no dog.
	/// </summary>
	public static string Defend(float seconds, Func<Component, bool> spare = null)
	{
		var log = new StringWriter();
		for (int frames = (int)Math.Round(seconds / Time.deltaTime); frames > 0; frames -= 2)
		{
			Vector3[] dogs = All<DoggyController>().Select(d => d.transform.position).ToArray();
			Vector3 target = Walkers().Cast<Component>().Concat(All<GrannyController>().Where(g => g.GetIsActive()))
				.Concat(All<CatController>()).Where(c => spare == null || !spare(c)).Select(c => c.transform.position)
				.Where(p => p.x > -430 && p.x < 430).Select(p => new Vector3(Math.Max(-395, Math.Min(395, p.x)), p.y, 0))
				.FirstOrDefault(p => dogs.All(d => Math.Abs(d.x - p.x) > 60 || Math.Abs(d.y - 30 - p.y) > 40));
			log.Write(target == Vector3.zero ? Run("wait 0.0167", "wait 0.0167") : At("down", target) + Run("up"));
		}
		return log.ToString();
	}

	/// <summary>Progress as if saved by an earlier run with that kill total.</summary>
	public static void Saved(int totalKills)
	{
		PreviewLabs.PlayerPrefs.SetInt("Total Zombie Kills", totalKills);
		Manager.Instance().Load();
	}

	/// <summary>
	/// A stroke from the left edge along a row of the screen that crosses exactly that many zombies
	/// with one life, with room to spare for the two frames they walk meanwhile; null when no row has
	/// them. Fat zombies on the way are not counted.
	/// </summary>
	public static Vector3[] Row(int count)
	{
		List<Vector3> zombies = All<ZombieController>().Where(z => !(z is GrannyController) && !z.IsKilled() && z.transform.position.x > -450)
			.Select(z => z.transform.position + new Vector3(z is FatZombieController ? 2000 : 9, 0, 0)).ToList();
		for (float y = -120; y <= 220; y += 4)
		{
			List<Vector3> band = zombies.Where(z => Math.Abs(z.y - y) < 69).ToList();
			List<float> lefts = band.Where(z => z.x < 1000 && z.x > -420).Select(z => z.x - 33).OrderBy(x => x).ToList();
			if (band.All(z => Math.Abs(z.y - y) < 57 && (z.x < -436 || z.x > -420)) && lefts.Count > count
				&& lefts[count] - lefts[count - 1] > 24 && lefts[count] > -350)
			{
				return new[] { new Vector3(-395, y, 0), new Vector3((lefts[count] + lefts[count - 1]) / 2, y, 0) };
			}
		}
		return null;
	}

	/// <summary>What the kills paid: two points for a fat zombie, one for the rest.</summary>
	public static int Points(IEnumerable<ZombieController> killed)
	{
		return killed.Sum(z => z is FatZombieController ? 2 : 1);
	}

	/// <summary>Frames until the condition holds, at most that long; what they printed.</summary>
	public static string Until(Func<bool> condition, float seconds = 20)
	{
		var log = new StringWriter();
		bool met = false;
		for (int frame = 0; frame < seconds / Time.deltaTime && !(met = condition()); frame++)
		{
			log.Write(Run("wait 0.0167"));
		}
		Assert.True(met);
		return log.ToString();
	}

	/// <summary>Waits for a row of that many zombies, swipes it and returns those it killed.</summary>
	public static List<ZombieController> Stroke(int count)
	{
		Vector3[] row = null;
		Until(() => (row = Row(count)) != null);
		List<ZombieController> alive = All<ZombieController>().Where(z => !z.IsKilled()).ToList();
		Swipe(row[0], row[1]);
		Run("wait 0.0167");
		return alive.Where(z => z.IsKilled()).ToList();
	}

	public static int Score()
	{
		return int.Parse(Text("ScoreText"));
	}

	/// <summary>The blood level, read off the blood bar.</summary>
	public static float Blood()
	{
		return GameObject.Find("BloodBar").transform.localPosition.x + 300;
	}
}
