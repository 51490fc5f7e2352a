// One test for each thing the game does, each played through the example as a player plays it.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameplayTests
{
	[Fact]
	public void MenuRunsTheSplashOnFirstLaunchThenGoesStraightToTheMainMenu()
	{
		// A saved value of 0 gives the lowest rank text; the 2000001 further down gives the top
		// one.
		Play.Saved(0);
		Manager.Instance().SetSplashScreenSeen(false);
		Play.Load("Menu");
		Assert.Contains("panel Zendenor Splash Panel", Play.Run("show"));
		string second = Play.Run("wait 2.5", "show");
		Assert.Contains("panel Zombie Juice Splash Panel", second);
		Assert.Contains("sound slice1", second);
		string menu = Play.Run("wait 2.5", "show");
		Assert.Contains("panel MainMenuPanel", menu);
		Assert.Contains("sound slice2", menu);
		Assert.Contains("text RankText: NEWBIE", menu);
		// At the lowest rank the animated logo stays hidden; at the top rank below it is listed
		// and the plain Logo button is hidden instead.
		Assert.True(Play.Get<PackedSprite>("AnimatedLogo").IsHidden());

		Manager.Instance().SetSplashScreenSeen(false);
		Play.Load("Menu");
		// A screen tap moves on to the second panel at once, without the 2.5 s wait.
		Assert.Contains("panel Zombie Juice Splash Panel", Play.Run("press MainMenu ScreenPressed", "show"));

		Play.Saved(2000001);
		// Nothing clears the seen flag after the run above, so this load goes straight to the main
		// panel.
		Play.Load("Menu");
		string top = Play.Run("show");
		Assert.Contains("panel MainMenuPanel", top);
		Assert.Contains("text RankText: BARACK EMBALMER", top);
		Assert.Contains("sprite AnimatedLogo", top);
		Assert.True(Play.Get<UIButton>("Logo").IsHidden());
		// The shared Manager instance outlives this test, so the saved value is set back to 0.
		Play.Saved(0);
	}

	[Fact]
	public void SplashShowsBothLogosAndLoadsTheMenuOnceTheSecondSliceEnds()
	{
		Play.Load("Splash");
		Assert.Contains("panel Zendenor Splash Panel", Play.Run("show"));
		// Each tap moves the splash on; after the second slice the menu is not loaded at once but
		// within the next 1.1 s.
		string tapped = Play.Run("press Splash ScreenPressed", "show");
		Assert.Contains("panel Zombie Juice Splash Panel", tapped);
		Assert.Contains("sound slice1", tapped);
		string ended = Play.Run("press Splash ScreenPressed", "show");
		Assert.Contains("sound slice2", ended);
		Assert.DoesNotContain("scene Menu", ended);
		Assert.Contains("scene Menu", Play.Run("wait 1.1"));
	}

	[Fact]
	public void MenuLeadsToEachGameAndToTheCollectionsDashboardAndQuit()
	{
		// With the splash marked seen, the menu opens straight on the main panel.
		Manager.Instance().SetSplashScreenSeen(true);
		Manager.Instance().rank2 = false;
		Play.Load("Menu");
		Assert.Contains("sprite PlayButtonOn", Play.Run("press MainMenu PlayPressed", "show"));
		Assert.Contains("panel Scene Select Panel", Play.Run("show"));
		// PlayButtonOn is listed right after the press and hidden again once the game type panel
		// shows, two seconds later.
		Assert.Contains("panel Game Type Select Panel", Play.Run("wait 2", "press MainMenu SetSceneAsUrban", "show"));
		Assert.True(Play.Get<PackedSprite>("PlayButtonOn").IsHidden());

		string loading = null;
		// Running the press and the show inside one Engine.Frame call lets the show see the
		// loading screen at (0, 0) with its lines.
		Engine.Frame(() => { Play.Get<MainMenuController>("MainMenu").SurvivalPressed(); loading = Play.Run("show"); });
		Assert.Contains("sprite LoadingScreen 0 0", loading);
		Assert.Contains("text LoadingLine", loading);
		// Survival from the urban scene gives game type 0 and map type 0; last stand inside,
		// below, gives 1 and 1.
		Assert.Equal(0, Manager.Instance().GetGameType());
		Assert.Equal(0, Manager.Instance().GetMapType());
		Assert.NotNull(GameObject.Find("GameManager"));

		Play.Load("Menu");
		Assert.Contains("panel Level Select Panel", Play.Run("press MainMenu LastStandPressed", "show"));
		Assert.Contains("scene Outside Level 1", Play.Run("press MainMenu InsidePressed"));
		Assert.Equal(1, Manager.Instance().GetGameType());
		Assert.Equal(1, Manager.Instance().GetMapType());

		Play.Load("Menu");
		string collections = Play.Run("press MainMenu OpenFeintPressed", "show");
		Assert.Contains("panel Collections Panel", collections);
		// The trailing space keeps "sprite Coin1 " from also matching Coin10 to Coin19; only Coin1
		// is listed, Coin2 is not.
		Assert.Contains("sprite Coin1 ", collections);
		Assert.DoesNotContain("sprite Coin2 ", collections);
		Assert.Contains("log OpenFeint LaunchDashboard", Play.Run("press MainMenu OpenFeintButtonPressed"));

		// Back from the collections panel does not quit; back on a freshly loaded main menu does,
		// and the flag is cleared so later tests start with it false.
		Play.Run("back");
		Assert.False(Engine.quitRequested);
		Play.Load("Menu");
		Play.Run("back");
		Assert.True(Engine.quitRequested);
		Engine.quitRequested = false;
	}

	[Fact]
	public void RoundOpensPausedAndStartsAfterTheTapAndCountdown()
	{
		// Level(1, 0) is a last stand round outside, going by the game and map types the menu test
		// checks for those values.
		GameManager manager = Play.Level(1, 0);
		string opening = Play.Run("show");
		Assert.True(manager.GetIsPaused());
		Assert.Contains("text TapText: TAP TO START", opening);
		// The round opens paused, with the tap prompt and Tutorial1 at (-242, 15).
		Assert.Contains("sprite Tutorial1 -242 15", opening);

		string counting = Play.Run("press GameManager StartGamePressed", "show");
		Assert.DoesNotContain("TapText", counting);
		Assert.Contains("text Countdown(Clone): 3", counting);
		// The countdown reads 3, then 2 after 1.5 s while still paused; 1.6 s later, 3.1 s in all,
		// it is gone and play runs.
		Assert.Contains("text Countdown(Clone): 2", Play.Run("wait 1.5", "show"));
		Assert.True(manager.GetIsPaused());

		string playing = Play.Run("wait 1.6", "show");
		Assert.False(manager.GetIsPaused());
		Assert.DoesNotContain("Countdown", playing);
		// Half a second after play starts, Tutorial1 has moved from y 15 down to y -650.
		Assert.Contains("sprite Tutorial1 -242 -650", Play.Run("wait 0.5", "show"));
	}

	[Fact]
	public void EnemiesComeInWavesWithPropsGrowlsDogsAndAHowlingPack()
	{
		Play.Level(1, 0);
		// Within half a second the first walker moves more than 50 units to the right, and the
		// foreground props change position.
		string log = Play.Begin() + Play.Run("wait 2");
		ZombieController zombie = Play.Walkers().First();
		float x = zombie.transform.position.x;
		Vector3[] props = Play.All<ParalaxForegroundScript>().Select(p => p.transform.position).ToArray();
		log += Play.Run("wait 0.5");
		Assert.True(zombie.transform.position.x > x + 50);
		Assert.NotEqual(props, Play.All<ParalaxForegroundScript>().Select(p => p.transform.position).ToArray());

		bool dogSeen = false;
		// 27 passes of Defend(1) cover about 27 s, long enough for a dog to become active and
		// zombie sounds to play.
		for (int second = 0; second < 27; second++)
		{
			log += Play.Defend(1) + Play.Run("show");
			dogSeen |= Play.All<DoggyController>().Any(d => d.GetIsActive());
		}
		Assert.True(dogSeen);
		Assert.Contains("sound ZombieSound", log);
		// No fast zombie is active before the howl; 0.6 s more brings the howl sound and at least
		// one active fast zombie.
		Assert.DoesNotContain(Play.All<ZombieController>(), z => z is FastZombieController && z.GetIsActive());
		string howl = Play.Run("wait 0.6", "show");
		Assert.Contains("sound Howl", howl);
		Assert.Contains(Play.All<ZombieController>(), z => z is FastZombieController && z.GetIsActive());
	}

	[Fact]
	public void ZombiesAtTheDefenceCostLifeShakeItAndTurnTheLifeRed()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		Transform fence = GameObject.Find("Fence").transform;
		bool shook = false;
		// shook latches true once the fence leaves (300, 0, 0), the position Scenes gives it, and
		// the wait ends only when it has shaken and the round has paused.
		Play.Until(() => (shook |= fence.localPosition != new Vector3(300, 0, 0)) && manager.GetIsPaused());
		SpriteText life = Play.Get<SpriteText>("LifeText");
		// With no life left the life text reads "0", grows to size 80 and loses all its green.
		Assert.Equal("0", life.Text);
		Assert.Equal(80f, life.characterSize);
		Assert.Equal(0f, life.color.g);
		Play.Run("wait 1");
		// One second later the fence is back where it started; the stub's Vector3 equality allows
		// 1E-05.
		Assert.Equal(new Vector3(300, 0, 0), fence.localPosition);

		manager = Play.Level(1, 1);
		Play.Begin();
		Transform bed = GameObject.Find("Bed").transform;
		// Inside, life starts at "99"; one frame after it first changes, the bed has moved from
		// (25, 75).
		Play.Until(() => Play.Text("LifeText") != "99");
		Play.Run("wait 0.0167");
		Assert.NotEqual(new Vector3(25, 75, 0), bed.localPosition);
	}

	[Fact]
	public void MacheteKillsWithSplattersFlashesSoundPointsAndBloodKnocksBackAndTransformsDogs()
	{
		Play.Level(1, 0);
		Play.Begin();
		ZombieController zombie = null;
		Play.Until(() => (zombie = Play.Walkers().FirstOrDefault(z => z is GenericZombieController)) != null);
		Vector3 at = zombie.transform.position;
		// The swipe runs 120 units straight through the zombie's position, and 0.0167 s is about
		// one frame at 60 per second.
		string hit = Play.Swipe(at - new Vector3(60, 0, 0), at + new Vector3(60, 0, 0)) + Play.Run("wait 0.0167", "show");
		Assert.True(zombie.IsKilled());
		Assert.True(Play.Score() >= 1);
		// One kill gives at least 1 point and 8 blood, plus splatter and flash sprites, a slice
		// sound and the zombie's own sound.
		Assert.True(Play.Blood() >= 8);
		Assert.Contains("sprite Splatter", hit);
		Assert.Contains("sprite SwipeFlash(Clone)", hit);
		Assert.Contains("sound Slice", hit);
		Assert.Contains("sound GenericZombie(Clone)", hit);
		Play.Run("wait 0.6");
		// 0.6 s after the kill the zombie's object is inactive.
		Assert.False(zombie.gameObject.active);

		ZombieController fat = null;
		Play.Until(() => (fat = Play.Walkers().FirstOrDefault(z => z is FatZombieController && z.transform.position.x > -300)) != null);
		float x = fat.transform.position.x;
		Play.Run("wait 0.0167", "wait 0.0167");
		float walked = fat.transform.position.x - x;
		x = fat.transform.position.x;
		Play.At("down", fat.transform.position);
		Play.Run("up");
		Assert.False(fat.IsKilled());
		// walked is the fat zombie's x change over the two frames before the tap; the change
		// across the tap, which does not kill it, must be 4.5 to 5.5 units less than walked.
		Assert.InRange(fat.transform.position.x - x, walked - 5.5f, walked - 4.5f);

		DoggyController dog = null;
		// The dog is sought among active dogs still tagged "Doggy" between x -350 and 0, for at
		// most 30 s; the tap lands 30 below it, on the centre of the box Scenes gives dogs.
		Play.Until(() => Play.Defend(0.1f) != null && (dog = Play.All<DoggyController>().FirstOrDefault(d => d.GetIsActive() && d.tag == "Doggy" && d.transform.position.x > -350 && d.transform.position.x < 0)) != null, 30);
		Play.At("down", dog.transform.position - new Vector3(0, 30, 0));
		Play.Run("up");
		// The tap turns the dog's tag to "TransformedDoggy"; after 0.6 s it covers 90 to 110 units
		// in 0.2 s, about 500 per second.
		Assert.Equal("TransformedDoggy", dog.tag);
		Play.Run("wait 0.6");
		x = dog.transform.position.x;
		Play.Run("wait 0.2");
		Assert.InRange(dog.transform.position.x - x, 90, 110);
	}

	[Fact]
	public void ThreeKillsInOneSwipePayABonusAndShowAWordEveryTime()
	{
		Play.Level(1, 0);
		Play.Begin();
		for (int combo = 0; combo < 3; combo++)
		{
			int score = Play.Score();
			// Stroke(3) must kill 3, or 4 when another zombie is in the path, paying their points
			// plus a bonus of 10 and showing a JUICY or GROOVY word between x -400 and 400.
			List<ZombieController> killed = Play.Stroke(3);
			Assert.InRange(killed.Count, 3, 4);
			Assert.Equal(score + Play.Points(killed) + 10, Play.Score());
			Assert.Contains(Play.All<ComboWordController>(), word => (word is JuicyController || word is GroovyController)
				&& word.transform.position.x > -400 && word.transform.position.x < 400);
			Play.Defend(2.1f);
		}

		// A stroke to the left, six small steps and then a wobble across the 180 degree line, is still
		// one stroke through the row.
		Vector3[] row = null;
		// Row(3) is tried until it returns a row's points.
		Play.Until(() => (row = Play.Row(3)) != null);
		int before = Play.Score();
		List<ZombieController> alive = Play.All<ZombieController>().Where(z => !z.IsKilled()).ToList();
		Play.At("down", row[1]);
		for (int inch = 1; inch <= 6; inch++)
		{
			// Six one-unit steps left of row[1] come first, before the stroke heads on to row[0].
			Play.At("move", row[1] - new Vector3(inch, 0, 0));
		}
		// The three steps toward row[0] alternate 1 above and 1 below the line, so the leftward
		// direction swings between just under and just over 180 degrees.
		Play.At("move", row[1] + (row[0] - row[1]) * 0.25f + new Vector3(0, 1, 0));
		Play.At("move", row[1] + (row[0] - row[1]) * 0.5f - new Vector3(0, 1, 0));
		Play.At("move", row[1] + (row[0] - row[1]) * 0.75f + new Vector3(0, 1, 0));
		Play.At("move", row[0]);
		Play.Run("up", "wait 0.0167");
		List<ZombieController> cut = alive.Where(z => z.IsKilled()).ToList();
		Assert.InRange(cut.Count, 3, 4);
		// Such a stroke still counts as one: 3 or 4 killed and the 10 bonus paid.
		Assert.Equal(before + Play.Points(cut) + 10, Play.Score());
	}

	[Fact]
	public void BloodParticlesTakeOneRandomColour()
	{
		Play.Level(1, 0);
		// All colour keys must equal the first, which is fully opaque, so one colour is used
		// throughout.
		Color[] keys = Play.Get<ParticleAnimator>("BloodParticles").colorAnimation;
		Assert.Equal(1f, keys[0].a);
		Assert.All(keys, key => Assert.Equal(keys[0], key));
	}

	[Fact]
	public void ToolsUnlockedByBloodEachCostBloodAndFallBackToTheMachete()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		UIStateToggleBtn nuke = Play.Get<UIStateToggleBtn>("NukeButton");
		// Tools start locked; defending in 0.05 s steps for up to 60 s runs until the nuke button
		// is enabled.
		Assert.False(Play.Get<UIStateToggleBtn>("GnomeButton").controlIsEnabled);
		Play.Until(() => Play.Defend(0.05f) != null && nuke.controlIsEnabled, 60);

		Play.Run("toggle NukeButton");
		// Weapon numbers seen in this test: machete 1, gnome 2, gun 3, nuke 5.
		Assert.Equal(5, manager.GetCurrentWeapon());
		float blood = Play.Blood();
		List<ZombieController> onScreen = Play.Walkers();
		// The nuke appears at (0, 0) though pressed near the top right, kills every walker on
		// screen within 0.2 s, costs 673 blood and sets the weapon back to 1.
		Assert.Contains("sprite Nuke(Clone) 0 0", Play.Run("down 780 470", "up", "show"));
		Play.Run("wait 0.2");
		Assert.All(onScreen, z => Assert.True(z.IsKilled()));
		Assert.Equal(1, manager.GetCurrentWeapon());
		Assert.Equal(blood - 673, Play.Blood(), 1);

		Play.Until(() => Play.Defend(0.05f) != null && Play.Blood() > 600, 60);
		// On a screen of twice the size the tools still land at the pointer.
		Screen.width = 1600;
		Screen.height = 960;
		Play.Run("toggle MowerButton");
		// On 1600 by 960 the pointer is halved and shifted: (1520, 900) becomes (1520 / 2 - 400,
		// 900 / 2 - 240) = (360, 210), where the mower is expected.
		Assert.Contains("sprite Mower(Clone) 360 210", Play.Run("down 1560 940", "move 1520 900", "show"));
		blood = Play.Blood();
		Play.Run("wait 0.5");
		// The mower drains 50 blood over 0.5 s, and once the weapon returns to the machete it is
		// gone.
		Assert.Equal(blood - 50, Play.Blood(), 2);
		Play.Until(() => manager.GetCurrentWeapon() == 1);
		Assert.Null(GameObject.Find("Mower(Clone)"));
		Play.Run("up");

		Play.Run("toggle GunButton");
		Assert.Equal(3, manager.GetCurrentWeapon());
		blood = Play.Blood();
		// The pointer's y of 120 maps to 120 / 2 - 240 = -180; the bullet appears at that height,
		// costs 12 blood over one frame, and every later shot stays at -180.
		Assert.Contains("sprite Bullet(Clone) 520 -180", Play.Run("down 800 120", "show"));
		Play.Run("wait 0.0167");
		Assert.Equal(blood - 12, Play.Blood(), 1);
		string[] shots = Play.Run("wait 0.2", "show").Split('\n').Where(line => line.StartsWith("sprite Bullet")).ToArray();
		Assert.True(shots.Length > 1);
		Assert.All(shots, line => Assert.EndsWith(" -180", line));
		Play.Until(() => manager.GetCurrentWeapon() == 1);
		Play.Run("up");
		// The screen is put back to 800 by 480 for the rest of this test and later ones.
		Screen.width = 800;
		Screen.height = 480;

		Play.Run("toggle GnomeButton");
		Assert.Equal(2, manager.GetCurrentWeapon());
		ZombieController zombie = null;
		Play.Until(() => (zombie = Play.Walkers().FirstOrDefault(z => z.transform.position.x < -200 && !(z is FatZombieController))) != null);
		Vector3 ahead = zombie.transform.position + new Vector3(100, 0, 0);
		// The gnome bomb, dropped 100 ahead of a walker left of x -200 that is not a fat one,
		// lands at that x and must kill the walker within 2 s.
		Assert.Contains("sprite GnomeBomb(Clone) " + System.Math.Round(ahead.x), Play.At("down", ahead) + Play.Run("up", "show"));
		Play.Until(() => zombie.IsKilled(), 2);
	}

	[Fact]
	public void PauseHoldsTheRoundResetReplaysItAndQuickEndSkipsToTheEndScreen()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		ZombieController zombie = null;
		Play.Until(() => (zombie = Play.Walkers().FirstOrDefault()) != null);
		// Pausing moves the pause screen to (-9, 0) and holds both the walker and the timer for a
		// second; play puts the screen back at (1800, 0) and the walker moves again.
		Assert.Contains("sprite PauseScreen -9 0", Play.Run("press GameManager PauseButtonPressed", "show"));
		Vector3 at = zombie.transform.position;
		string time = Play.Text("TimeText");
		Play.Run("wait 1");
		Assert.Equal(at, zombie.transform.position);
		Assert.Equal(time, Play.Text("TimeText"));
		Assert.Contains("sprite PauseScreen 1800 0", Play.Run("press GameManager PlayButtonPressed", "wait 0.5", "show"));
		Assert.NotEqual(at, zombie.transform.position);

		// 0.6 s after a reset the round is paused again, with no walkers, the tap prompt and the
		// timer at "90".
		Play.Run("wait 1", "press GameManager ResetLevel", "wait 0.6");
		Assert.True(manager.GetIsPaused());
		Assert.Empty(Play.Walkers());
		Assert.Contains("text TapText: TAP TO START", Play.Run("show"));
		Assert.Equal("90", Play.Text("TimeText"));
		Play.Begin();
		Assert.False(manager.GetIsPaused());

		// Waits for the round to pause again, after which quick end fills in the end screen's
		// score text.
		Play.Until(() => manager.GetIsPaused());
		Play.Run("press GameManager PressedQuickEnd", "wait 0.5");
		Assert.StartsWith("S C O R E", Play.Text("EndScoreText"));
	}

	[Fact]
	public void LastStandEndsAtNinetySecondsAndSurvivalCarriesOnInsideThenEnds()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		// 89.9 s in, the round still runs; one more second brings the pause, "0" on the timer and
		// the time-up text.
		Play.Defend(89.9f);
		Assert.False(manager.GetIsPaused());
		string end = Play.Run("wait 1", "show");
		Assert.True(manager.GetIsPaused());
		Assert.Contains("text TimeText: 0", end);
		Assert.Contains("text EndGameText1: TIME'S UP SUKKA.", end);
		// Within 8 s the end screen's score text is filled in.
		Play.Until(() => Play.Text("EndScoreText") != "", 8);

		manager = Play.Level(0, 0);
		Play.Begin();
		// In survival, the pause after the outside round shows FallbackScreen; within 5 s the map
		// type becomes 1, inside.
		Play.Until(() => manager.GetIsPaused());
		Assert.False(Play.Get<PackedSprite>("FallbackScreen").IsHidden());
		Play.Until(() => manager.GetMapType() == 1, 5);
		string inside = Play.Run("wait 0.0167", "show");
		// Inside, life reads 99, the gun and nuke buttons are hidden, the bed is at (25, 75) and a
		// countdown starts from 3.
		Assert.Contains("text LifeText: 99", inside);
		Assert.True(Play.Get<UIStateToggleBtn>("GunButton").IsHidden());
		Assert.True(Play.Get<UIStateToggleBtn>("NukeButton").IsHidden());
		Assert.Contains("sprite Bed 25 75", inside);
		Assert.Contains("text Countdown(Clone): 3", inside);
		// The inside round runs after its countdown and, when it pauses again, the game-over text
		// shows within a second.
		Play.Until(() => !manager.GetIsPaused(), 4);
		Play.Until(() => manager.GetIsPaused());
		Assert.Contains("text EndGameText1: GAME OVER MAN,", Play.Run("wait 1", "show"));
	}

	[Fact]
	public void EndScreenCountsUpSubmitsScoresFlashesARankUpAndSlidesTheCollectionsIn()
	{
		// A saved kill count of 190 and a best of 1 make this round's score a new best; total
		// kills must pass 200, so the round adds more than 10.
		Play.Saved(190);
		Manager.Instance().rank3 = false;
		Manager.Instance().outsideHighscore = 1;
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		Play.Defend(3);
		Play.Until(() => manager.GetIsPaused());
		int score = Play.Score();
		string log = Play.Run("press GameManager PressedQuickEnd") + Play.Until(() => Play.Text("EndScoreText") != "", 1);
		int total = Manager.Instance().GetTotalZombieKills();
		Assert.True(total > 200);
		// Quick end submits two scores, the round's score and the total kills with a "Zombies
		// Killed" label, and the log holds a line for each.
		Assert.Contains("log OpenFeint SubmitHighScore " + score + " \"\" 775486 False", log);
		Assert.Contains("log OpenFeint SubmitHighScore " + total + " \"Zombies Killed: " + total + "\" 796326 True", log);
		Assert.Equal("TOTAL ZOMBIES JUICED " + total, Play.Text("KillCountText"));
		Assert.Equal("ZOMBIES JUICED THIS ROUND " + (total - 190), Play.Text("CurrentKillText"));
		Assert.Equal("B E S T : " + score, Play.Text("HighScoreText"));
		// The score text is still counting up until SkipCountUp shows the final value.
		Assert.NotEqual("S C O R E : " + score, Play.Text("EndScoreText"));
		Play.Run("press End Screen SkipCountUp");
		Assert.Equal("S C O R E : " + score, Play.Text("EndScoreText"));
		Assert.False(Play.Get<SpriteText>("HighScorePopup").IsHidden());

		string flashes = Play.Run("show", "wait 0.5", "show");
		Assert.Contains("sound RankUpSound", flashes);
		// Across two shows 0.5 s apart the rank-up text is listed exactly once, so it flashes
		// rather than staying shown, and the rank-up sound plays.
		Assert.Single(flashes.Split('\n'), line => line.StartsWith("text RankUpText: RANK UP!"));

		Play.Run("press End Screen CollectionsButtonPressed", "wait 0.5");
		Assert.Equal(877.9681f, GameObject.Find("Collections Screen").transform.position.x, 2);
		// With the collections screen slid in, Coin3 is shown; returning puts the screen back at x
		// 2000, where Scenes placed it.
		Assert.False(Play.Get<PackedSprite>("Coin3").IsHidden());
		Play.Run("press End Screen CollectionsReturnButtonPressed", "wait 0.5");
		Assert.Equal(2000f, GameObject.Find("Collections Screen").transform.position.x, 2);
		Assert.Contains("log OpenFeint LaunchDashboard", Play.Run("press End Screen OpenFeintButtonPressed"));
	}

	[Fact]
	public void ProgressIsSavedAndReadBackAtTheNextStartWithRanksRebuilt()
	{
		Play.Saved(0);
		Manager.Instance().insideHighscore = 0;
		GameManager manager = Play.Level(1, 1);
		Play.Begin();
		Play.Defend(2);
		Play.Until(() => manager.GetIsPaused());
		int score = Play.Score();
		Play.Run("press GameManager PressedQuickEnd", "wait 0.5");
		int kills = Manager.Instance().GetTotalZombieKills();
		Assert.True(score > 0 && kills > 0);

		// Progress is written to PlayerPrefs.txt under the persistent data path as Name=value
		// lines, each ended by "\n".
		string saved = File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"));
		Assert.Contains("Inside Highscore=" + score + "\n", saved);
		Assert.Contains("Total Zombie Kills=" + kills + "\n", saved);
		Assert.Matches("Freakout Games Played=[1-9]", saved);
		// A Manager created by name reads the file back: the same inside best and kills, rank2
		// rebuilt as true, rank3 false and no rank-up pending.
		var restarted = (Manager)ScriptableObject.CreateInstance("Manager");
		Assert.Equal(score, restarted.insideHighscore);
		Assert.Equal(kills, restarted.GetTotalZombieKills());
		Assert.True(restarted.rank2);
		Assert.False(restarted.rank3);
		Assert.False(restarted.GetDidRankUp());
	}
}
