// The game's three scenes, built in code in place of the Unity editor's scene files: the objects,
// names, tags, fields and prefabs that the scripts look up. There is no art: every sprite is blank.
using System;
using UnityEngine;

/// <summary>
/// Each Build call makes every object afresh and keeps nothing between scenes; the level scripts
/// get their references by direct field assignment right after each object is created, not by
/// looking them up.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Build is private and reachable only through Engine.sceneBuilder, so this must run before any
	/// level is loaded by name.
	/// </summary>
	public static void Register()
	{
		Engine.sceneBuilder = Build;
	}

	static void Build(string level)
	{
		// Names must match exactly, spaces and case included; for example "menu" reaches the
		// default case and throws before any object is made.
		switch (level)
		{
			case "Splash":
				Splash();
				break;
			case "Menu":
				Menu();
				break;
			case "Outside Level 1":
				OutsideLevel1();
				break;
			default:
				throw new ArgumentException("no scene " + level);
		}
		// Printed only after a build completes without throwing; the tests look for this line,
		// such as "scene Menu", in the output of a run.
		Console.WriteLine("scene " + level);
	}

	static void Splash()
	{
		var splash = Make("Splash").AddComponent<SplashScreenController>();
		// Panels makes both panels as children of one "Splash Panels" object, in the order given
		// here.
		splash.manager = Panels("Splash Panels", "Zendenor Splash Panel", "Zombie Juice Splash Panel");
		splash.slice1 = Sound("slice1");
		splash.slice2 = Sound("slice2");
	}

	static void Menu()
	{
		var menu = Make("MainMenu").AddComponent<MainMenuController>();
		// The "on" sprites start hidden and the "off" ones shown; the menu test expects
		// PlayButtonOn listed after a press and hidden again once the game type panel is reached.
		menu.playButtonOnSprite = Sprite("PlayButtonOn", null, 0, 0, true);
		menu.playButtonOffSprite = Sprite("PlayButtonOff");
		menu.openFeintButtonOnSprite = Sprite("OpenFeintButtonOn", null, 0, 0, true);
		menu.openFeintButtonOffSprite = Sprite("OpenFeintButtonOff");
		menu.logo = Make("Logo").AddComponent<UIButton>();
		menu.animatedLogo = Sprite("AnimatedLogo");
		menu.rankText = Text("RankText");
		menu.slice1 = Sound("slice1");
		menu.slice2 = Sound("slice2");
		// The splash scene's two panels come first here too, so the menu scene holds the same
		// first two panels under its own manager.
		menu.panelManager = Panels("Menu Panels", "Zendenor Splash Panel", "Zombie Juice Splash Panel", "MainMenuPanel",
			"Scene Select Panel", "Game Type Select Panel", "Level Select Panel", "Collections Panel");
		// Must follow Panels, because the Collections Panel object it looks up by name only exists
		// once Panels has made it.
		Coins(GameObject.Find("Collections Panel"));

		menu.loadingScreenSprite = Sprite("LoadingScreen");
		// The five loading lines are children of this sprite, set 50 apart from y 100 down to y
		// -100 relative to it.
		GameObject loading = menu.loadingScreenSprite.gameObject;
		menu.loadingLine1 = Text("LoadingLine1", loading, 0, 100);
		menu.loadingLine2 = Text("LoadingLine2", loading, 0, 50);
		menu.loadingLine3 = Text("LoadingLine3", loading, 0, 0);
		menu.loadingLine4 = Text("LoadingLine4", loading, 0, -50);
		menu.loadingLine5 = Text("LoadingLine5", loading, 0, -100);
	}

	static void OutsideLevel1()
	{
		var manager = Make("GameManager").AddComponent<OutsideLevel1Manager>();
		// The eight zombie and howl sounds below hang off this object.
		GameObject managerObject = manager.gameObject;

		// Cameras, with the fence at the right of the outside background and the bed in the middle
		// of the inside one.
		manager.mainCamera = Make("Main Camera").AddComponent<Camera>();
		manager.HUDCamera = Make("HUD Camera").AddComponent<Camera>();
		manager.BackgroundCamera = Make("Background Camera").AddComponent<Camera>();
		manager.InsideBackgroundCamera = Make("Inside Background Camera").AddComponent<Camera>();
		// The fence sits at local (300, 0) under the background camera with a 20 by 480 box; the
		// defence test expects it back at exactly (300, 0, 0) once its shaking stops. The bed sits
		// at (25, 75) with a 250 by 250 box.
		manager.fenceObject = Defence<FenceController>("Fence", manager.BackgroundCamera.gameObject, 300, 0, 20, 480);
		manager.bedObject = Defence<BedController>("Bed", manager.InsideBackgroundCamera.gameObject, 25, 75, 250, 250);

		manager.zombieSound1 = Sound("ZombieSound1", managerObject);
		manager.zombieSound2 = Sound("ZombieSound2", managerObject);
		manager.zombieSound3 = Sound("ZombieSound3", managerObject);
		manager.zombieSound4 = Sound("ZombieSound4", managerObject);
		manager.zombieSound5 = Sound("ZombieSound5", managerObject);
		manager.zombieSound6 = Sound("ZombieSound6", managerObject);
		manager.zanZombie = Sound("ZanZombie", managerObject);
		manager.howlSound = Sound("Howl", managerObject);

		// HUD: the tool buttons sit as far right of the machete as the blood each one needs.
		GameObject hud = Make("HUD");
		manager.HUD = hud;
		manager.scoreText = Text("ScoreText", hud, -300, 200);
		manager.lifeText = Text("LifeText", hud, 340, -7);
		manager.timeText = Text("TimeText", hud, 380, 206);
		manager.tapText = Text("TapText", hud, 0, 0, "TAP TO START");
		// The blood bar is made as a sprite, but the level script receives its GameObject rather
		// than the sprite.
		manager.bloodDecal = Sprite("BloodBar", hud, -300, -200).gameObject;
		// Toggle places each button at y -220 and the given x relative to the HUD; for example the
		// nuke button sits at 673, the same 673 blood the tool test expects one nuke to take.
		manager.macheteButton = Toggle("MacheteButton", hud, 0);
		manager.gnomeButton = Toggle("GnomeButton", hud, 100);
		manager.gunButton = Toggle("GunButton", hud, 300);
		manager.mowerButton = Toggle("MowerButton", hud, 450);
		manager.nukeButton = Toggle("NukeButton", hud, 673);

		// These screens wait off to the side; the pause test expects the pause screen back at
		// (1800, 0) once play resumes.
		manager.pauseScreen = Sprite("PauseScreen", null, 1800, 0);
		// Both fade screens start hidden; the survival test expects FallbackScreen shown once the
		// outside round ends.
		manager.fadeInScreen = Sprite("FadeInScreen", null, -1240, 1045.749f, true);
		manager.survivalFadeIn = Sprite("FallbackScreen", null, -1240, 399.2531f, true);
		manager.tutorialImage1 = Sprite("Tutorial1");
		manager.tutorialImage2 = Sprite("Tutorial2");
		manager.screenDarkener = Sprite("ScreenDarkener");
		manager.bossWarningObject = Sprite("BossWarning", null, -1000, 0).gameObject;
		manager.bossWarningObject.AddComponent<BossWarningScript>();

		// The end zombie gets its own AudioSource alongside its script.
		var endZombie = Sprite("EndGameZombie", null, -136.9973f, -631.0509f).gameObject.AddComponent<EndGameZombieController>();
		endZombie.gameObject.AddComponent<AudioSource>();
		// startPosition is read from the position Sprite has just set, (-136.9973, -631.0509, 0),
		// so it must come after that call.
		endZombie.startPosition = endZombie.transform.localPosition;
		endZombie.endPosition = new Vector3(-200, -100, 0);
		// The speech bubble sits 150 above the end zombie, and both end texts are placed at the
		// bubble's origin.
		endZombie.speechBubble = Make("SpeechBubble", endZombie.gameObject, 0, 150).AddComponent<UIPanel>();
		endZombie.endGameText1 = Text("EndGameText1", endZombie.speechBubble.gameObject);
		endZombie.endGameText2 = Text("EndGameText2", endZombie.speechBubble.gameObject);
		// The end zombie and the level manager share one darkener sprite.
		endZombie.ScreenDarkener = manager.screenDarkener;
		manager.endGameZombie = endZombie.gameObject;
		manager.endScreenManager = EndScreen();

		var trail = Make("Trail").AddComponent<TrailController>();
		// Trail and manager point at each other: the trail holds the manager, and the manager
		// holds the trail's child object carrying the TrailRenderer.
		trail.manager = manager;
		trail.trailObject = Make("TrailRenderer", trail.gameObject);
		trail.trailObject.AddComponent<TrailRenderer>();
		manager.trailObject = trail.trailObject;
		// These capitalised names are the trail's own slice sounds; the machete test looks for
		// "sound Slice" in the run output.
		trail.slice1 = Sound("Slice1", trail.gameObject);
		trail.slice2 = Sound("Slice2", trail.gameObject);

		// The colour test reads the ParticleAnimator on this object by its name.
		var particles = Make("BloodParticles");
		particles.AddComponent<ParticleAnimator>();
		particles.AddComponent<ParticleController>();

		// Prefabs
		manager.genericZombiePrefab = Enemy<GenericZombieController>("GenericZombie", "Zombie", 60, 120).gameObject;
		manager.bimboZombiePrefab = Enemy<BimboZombieController>("BimboZombie", "Zombie", 60, 120).gameObject;
		manager.punkZombiePrefab = Enemy<PunkZombieController>("PunkZombie", "Zombie", 60, 120).gameObject;
		manager.studentZombiePrefab = Enemy<StudentZombieController>("StudentZombie", "Zombie", 60, 120).gameObject;
		// Every zombie prefab carries the tag "Zombie" and a 60 by 120 box, except the fat one at
		// 90 wide.
		manager.fatZombiePrefab = Enemy<FatZombieController>("FatZombie", "Zombie", 90, 120).gameObject;
		manager.fastZombiePrefab = Enemy<FastZombieController>("FastZombie", "Zombie", 60, 120).gameObject;

		// The dog's box is 100 by 60 and centred 30 below its origin; the machete test taps the
		// dog 30 below its position, landing on the box centre.
		var dog = Enemy<DoggyController>("Doggy", "Doggy", 100, 60, -30);
		dog.deathSound = Sound("DogDeath", dog.gameObject);
		dog.runSound = Sound("DogRun", dog.gameObject);
		dog.transformSound = Sound("DogTransform", dog.gameObject);
		manager.doggyZombiePrefab = dog.gameObject;

		var granny = Enemy<GrannyController>("Granny", "Granny", 80, 150);
		// The cat is a prefab of its own, tagged "Cat", held by the granny's script rather than by
		// the manager.
		granny.catPrefab = Enemy<CatController>("Cat", "Cat", 40, 40).gameObject;
		manager.grannyZombiePrefab = granny.gameObject;

		// Foreground1 gets a start x range of -500 to -400 and an end x range of 500 to 600;
		// Foreground2 gets the mirrored ranges.
		manager.paralaxObjectPrefab = Foreground("Foreground1", -500, -400, 500, 600);
		manager.paralaxObjectPrefab2 = Foreground("Foreground2", 400, 500, -600, -500);

		manager.juicyPrefab = TextPrefab<JuicyController>("Juicy", "JUICY!");
		manager.groovyPrefab = TextPrefab<GroovyController>("Groovy", "GROOVY!");
		manager.packKillPrefab = TextPrefab<PackKillController>("PackKill", "PACK KILL!");
		manager.monsterMashPrefab = TextPrefab<MonsterController>("MonsterMash", "MONSTER MASH!");
		manager.graveyardPrefab = TextPrefab<GraveyardController>("Graveyard", "GRAVEYARD SMASH!");
		manager.siikDadPrefab = TextPrefab<SiikController>("SiikDad", "SIIK DAD!");
		manager.slaughterhousePrefab = TextPrefab<SlaughterController>("Slaughterhouse", "SLAUGHTERHOUSE!");
		// As in Effect, the script goes on the object MakePrefab returns.
		manager.splat3Prefab = Engine.MakePrefab(Sprite("ScreenSplat").gameObject);
		manager.splat3Prefab.AddComponent<ScreenSplatController>();
		// The countdown prefab starts with the text "3"; the round test sees it read 3, then 2
		// after 1.5 s.
		manager.countdownPrefab = TextPrefab<CountdownController>("Countdown", "3");

		trail.splatterPrefab = Effect<SplatterOneController>("Splatter1");
		trail.splatter2Prefab = Effect<SplatterTwoController>("Splatter2");
		trail.splatter3Prefab = Effect<SplatterThreeController>("Splatter3");
		trail.splatter4Prefab = Effect<SplatterFourController>("Splatter4");
		trail.splatter5Prefab = Effect<SplatterFiveController>("Splatter5");
		trail.splatter6Prefab = Effect<SplatterSixController>("Splatter6");
		trail.splatter7Prefab = Effect<SplatterSevenController>("Splatter7");
		trail.swipeFlash1Prefab = Effect<SwipeFlash1Controller>("SwipeFlash");
		// The tool prefabs carry Unity's default tag "Untagged", so none of them shares a tag with
		// the zombies, dogs, granny or cat.
		trail.gnomeBombPrefab = Enemy<GnomeBombController>("GnomeBomb", "Untagged", 60, 60).gameObject;
		trail.bulletPrefab = Enemy<BulletController>("Bullet", "Untagged", 30, 10).gameObject;
		var mower = Enemy<MowerController>("Mower", "Untagged", 120, 80);
		mower.startSound = Sound("MowerStart", mower.gameObject);
		mower.mowSound = Sound("MowerMow", mower.gameObject);
		trail.mowerPrefab = mower.gameObject;
		// The nuke's 800 by 480 box matches the 800 by 480 screen size the tool test restores.
		trail.nukePrefab = Enemy<NukeController>("Nuke", "Untagged", 800, 480).gameObject;
	}

	static EndScreenController EndScreen()
	{
		// The end screen waits at x 877 and the collections screen at x 2000, each a separate root
		// object; the end screen test expects the collections screen back at 2000 after its return
		// button.
		GameObject screen = Make("End Screen", null, 877, 0);
		screen.AddComponent<AudioSource>();
		var end = screen.AddComponent<EndScreenController>();
		end.scoreText = Text("EndScoreText", screen, 0, 150);
		end.highScoreText = Text("HighScoreText", screen, 0, 100);
		end.over9000 = Sprite("Over9000", screen, 200, 150, true);
		end.highscorePopup = Text("HighScorePopup", screen, 200, 100, "NEW HIGH SCORE!");
		// Hidden after its text is set, so the popup starts out of sight but already reads "NEW
		// HIGH SCORE!"; the rank-up text below follows the same order.
		end.highscorePopup.Hide(true);
		end.killCountText = Text("KillCountText", screen, 0, 0);
		end.currentKillText = Text("CurrentKillText", screen, 0, -50);
		end.rankUpSound = Sound("RankUpSound", screen);
		end.rankUpText = Text("RankUpText", screen, 0, -100, "RANK UP!");
		end.rankUpText.Hide(true);
		end.rankUpText.gameObject.AddComponent<rankUpTextController>();
		end.replayButton = Make("ReplayButton", screen, -200, -200);
		end.OpenFeintButton = Make("OpenFeintButton", screen, 0, -200);
		end.menuButton = Make("MenuButton", screen, 200, -200);
		end.collectionsScreen = Make("Collections Screen", null, 2000, 0);
		Coins(end.collectionsScreen);
		// The end screen's loading sprite waits 1000 below the centre, apart from the menu scene's
		// loading screen.
		end.loadingScreen = Sprite("LoadingScreen", null, 0, -1000).gameObject;
		return end;
	}

	/// <summary>
	/// With no parent the position is in world space.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
	{
		var made = new GameObject(name);
		if (parent != null)
		{
			// The parent is set before the position, so x and y are applied as a local position
			// under it.
			made.transform.parent = parent.transform;
		}
		made.transform.localPosition = new Vector3(x, y, 0);
		return made;
	}

	static PackedSprite Sprite(string name, GameObject parent = null, float x = 0, float y = 0, bool hidden = false)
	{
		var sprite = Make(name, parent, x, y).AddComponent<PackedSprite>();
		// Hide is called on every sprite, so sprites made without the flag are explicitly shown.
		sprite.Hide(hidden);
		return sprite;
	}

	static SpriteText Text(string name, GameObject parent = null, float x = 0, float y = 0, string text = "")
	{
		var made = Make(name, parent, x, y).AddComponent<SpriteText>();
		// Text is always assigned, to "" when no text is given.
		made.Text = text;
		return made;
	}

	static AudioSource Sound(string name, GameObject parent = null)
	{
		// Sounds always sit at their parent's origin, or at the world origin with no parent.
		return Make(name, parent).AddComponent<AudioSource>();
	}

	static UIStateToggleBtn Toggle(string name, GameObject hud, float x)
	{
		// The y of -220 is fixed for all tool buttons; only x varies.
		return Make(name, hud, x, -220).AddComponent<UIStateToggleBtn>();
	}

	static UIPanelManager Panels(string name, params string[] panelNames)
	{
		GameObject manager = Make(name);
		// An empty list gives a manager with no child panels; each panel is made before the
		// manager component is added.
		foreach (string panelName in panelNames)
		{
			Make(panelName, manager).AddComponent<UIPanel>();
		}
		return manager.AddComponent<UIPanelManager>();
	}

	static void Coins(GameObject screen)
	{
		var collections = screen.AddComponent<CollectionsController>();
		// The array is fixed at 20 coins laid out 5 per row: x = -250 + (i % 5) * 125 and y = 150
		// - (i / 5) * 100 with integer division. For example Coin1 is at (-250, 150), Coin5 at
		// (250, 150), Coin6 at (-250, 50) and Coin20 at (250, -150).
		collections.coins = new PackedSprite[20];
		for (int i = 0; i < 20; i++)
		{
			collections.coins[i] = Sprite("Coin" + (i + 1), screen, -250 + i % 5 * 125, 150 - i / 5 * 100);
		}
	}

	static GameObject Defence<T>(string name, GameObject parent, float x, float y, float width, float height) where T : DefenceScript, new()
	{
		GameObject defence = Sprite(name, parent, x, y).gameObject;
		// Every defence gets the tag "Defence", whichever script type T is.
		defence.tag = "Defence";
		defence.AddComponent<T>();
		Box(defence, width, height, 0);
		return defence;
	}

	static void Box(GameObject owner, float width, float height, float centreY)
	{
		var box = owner.AddComponent<BoxCollider>();
		// The box is always 100 deep in z and centred on x 0; only its vertical centre moves.
		box.size = new Vector3(width, height, 100);
		box.center = new Vector3(0, centreY, 0);
	}

	/// <summary>
	/// A prefab with a sprite, a box collider and its script; the first sound is the script's own.
	/// </summary>
	static T Enemy<T>(string name, string tag, float width, float height, float centreY = 0) where T : MonoBehaviour, new()
	{
		GameObject enemy = Sprite(name).gameObject;
		// The tag, AudioSource and box are added before MakePrefab and the script after it, all on
		// the same enemy object.
		enemy.tag = tag;
		enemy.AddComponent<AudioSource>();
		Box(enemy, width, height, centreY);
		Engine.MakePrefab(enemy);
		return enemy.AddComponent<T>();
	}

	static GameObject Effect<T>(string name) where T : MonoBehaviour, new()
	{
		// Unlike Enemy, this uses the object MakePrefab returns and adds no collider or sound.
		GameObject effect = Engine.MakePrefab(Sprite(name).gameObject);
		effect.AddComponent<T>();
		return effect;
	}

	static GameObject TextPrefab<T>(string name, string text) where T : MonoBehaviour, new()
	{
		// The text prefab sits at the origin and starts with the given text.
		GameObject made = Engine.MakePrefab(Text(name, null, 0, 0, text).gameObject);
		made.AddComponent<T>();
		return made;
	}

	static GameObject Foreground(string name, float minStartX, float maxStartX, float minEndX, float maxEndX)
	{
		GameObject prop = Engine.MakePrefab(Sprite(name).gameObject);
		var script = prop.AddComponent<ParalaxForegroundScript>();
		script.minStartX = minStartX;
		script.maxStartX = maxStartX;
		// Both props share these y ranges and speeds; only their x ranges differ.
		script.minStartY = -200;
		script.maxStartY = -150;
		script.minEndX = minEndX;
		script.maxEndX = maxEndX;
		script.minEndY = -220;
		script.maxEndY = -150;
		script.moveSpeed = 300;
		script.rotateSpeed = 90;
		return prop;
	}
}
