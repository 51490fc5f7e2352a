// Tests of the rules that the game rests on, grouped by part, played as in GameplayTests.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ComboRules
{
	/// <summary>
	/// Maps a combo's kill count to its bonus: 3 or 4 pay 10, 5 or 6 pay 20, exactly 10 pays 100, 7
	/// to 9 and anything above 10 pay 50, and fewer than 3 pay nothing. The check for 10 comes
	/// before the one for 7 or more, so a 10-kill combo gets 100 rather than 50.
	/// </summary>
	static int Bonus(int kills)
	{
		return kills >= 3 && kills <= 4 ? 10 : kills >= 5 && kills <= 6 ? 20 : kills == 10 ? 100 : kills >= 7 ? 50 : 0;
	}

	[Fact]
	public void EachComboLengthPaysItsTierWordAndDoubleBlood()
	{
		// Each key is a combo length and its value is a pattern matched against the shown text;
		// the parentheses are alternation, so either word of a pair passes.
		var words = new Dictionary<int, string> { { 3, "(JUICY|GROOVY)!" }, { 5, "(GRAVEYARD SMASH|MONSTER MASH)!" }, { 7, "SLAUGHTERHOUSE!" }, { 10, "SIIK DAD!" } };
		foreach (int length in words.Keys)
		{
			// The level is set up again for every length, so the score and blood read before the
			// stroke belong to this combo alone.
			Play.Level(1, 0, length);
			Play.Begin();
			int score = Play.Score();
			float blood = Play.Blood();
			List<ZombieController> killed = Play.Stroke(length);
			Assert.Equal(length, killed.Count);
			// One point per kill plus the tier bonus: for 5 kills the score must rise by 5 + 20 =
			// 25.
			Assert.Equal(score + length + Bonus(length), Play.Score());
			// Blood is 8 per kill, doubled: for 7 kills the bar must rise by 112, to one decimal
			// place.
			Assert.Equal(blood + 2 * 8 * length, Play.Blood(), 1);
			Assert.Matches("text \\w+\\(Clone\\): " + words[length], Play.Run("show"));
		}
	}

	[Fact]
	public void AComboWithAKillThatGaveNoBloodPaysItsBloodOnce()
	{
		Play.Level(1, 0, 2);
		Play.Begin();
		// A swipe can miss or catch the wrong zombies, so the test makes up to 20 attempts and
		// passes on the first one that meets the condition below.
		for (int tries = 0; tries < 20; tries++)
		{
			ZombieController fat = null;
			Play.Until(() => Play.Defend(0.05f, c => c is FatZombieController) != null
				&& (fat = Play.Walkers().FirstOrDefault(z => z is FatZombieController && z.transform.position.x > -250)) != null);
			// The fat zombie is tapped once and the test waits 0.25 s, so the swipe that follows
			// lands after that first hit.
			Play.At("down", fat.transform.position);
			Play.Run("up", "wait 0.25");
			Vector3 at = fat.transform.position;
			int score = Play.Score();
			float blood = Play.Blood();
			// The zombies still alive are recorded before the swipe, so the kills can be found by
			// comparing the same list afterwards.
			List<ZombieController> alive = Play.All<ZombieController>().Where(z => !z.IsKilled()).ToList();
			Play.Swipe(new Vector3(-395, at.y, 0), at + new Vector3(20, 0, 0));
			Play.Run("wait 0.0167");
			List<ZombieController> killed = alive.Where(z => z.IsKilled()).ToList();
			// An attempt counts only if the combo has at least three kills, includes the tapped
			// fat zombie, and has no other fat zombie in it.
			if (killed.Count >= 3 && killed.Contains(fat) && killed.Count(z => z is FatZombieController) == 1)
			{
				Assert.Equal(score + Play.Points(killed) + Bonus(killed.Count), Play.Score());
				// Blood here is 8 for each kill except the fat one, and it is not doubled: 4 kills
				// including the fat zombie add 24.
				Assert.Equal(blood + 8 * (killed.Count - 1), Play.Blood(), 1);
				return;
			}
		}
		Assert.Fail("no combo with one fat zombie in it");
	}

	[Fact]
	public void KillingTheWholeHoundPackInOneComboPaysItsPointsAgain()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		Play.Defend(29.5f);
		List<ZombieController> pack = null;
		// This waits up to 5 s for a pack of fast zombies that are all to the right of x = 250, so
		// the stroke can start at 215 and pass through all of them.
		Play.Until(() => Play.Defend(0.05f, c => c is FastZombieController) != null
			&& (pack = Play.All<ZombieController>().Where(z => z is FastZombieController && z.transform.position.x > -900).ToList()).Count > 0
			&& pack.All(z => z.transform.position.x > 250), 5);
		int score = Play.Score();
		List<ZombieController> alive = Play.All<ZombieController>().Where(z => !z.IsKilled()).ToList();
		// The stroke bends down through the pile 25 degrees a frame, under the 30 that break a combo.
		float top = pack.Max(z => z.transform.position.y) + 40;
		Play.At("down", new Vector3(215, top, 0));
		Play.At("move", new Vector3(242, top - 13, 0));
		Play.At("move", new Vector3(261, top - 36, 0));
		Play.At("move", new Vector3(269, top - 65, 0));
		// The last move runs straight down to 40 below the lowest hound, so the stroke ends below
		// the whole pile.
		Play.At("move", new Vector3(269, pack.Min(z => z.transform.position.y) - 40, 0));
		Play.Run("up");
		string shown = Play.Run("wait 0.0167", "show");
		List<ZombieController> killed = alive.Where(z => z.IsKilled()).ToList();
		// In xUnit the first set is the expected superset, so this checks that every hound in the
		// pack was among the kills.
		Assert.Subset(new HashSet<ZombieController>(killed), new HashSet<ZombieController>(pack));
		Assert.Contains("text PackKill(Clone): PACK KILL!", shown);
		// The pack's points are counted twice on top of the tier bonus: 3 kills worth 6 points
		// give 12 + 10 = 22.
		Assert.Equal(score + 2 * Play.Points(killed) + Bonus(killed.Count), Play.Score());
	}
}

public class WeaponRules
{
	[Fact]
	public void EachToolUnlocksOnlyOnceTheBloodBarPassesItsButton()
	{
		Play.Level(1, 0);
		Play.Begin();
		// Each tool button is paired with the blood level it must pass.
		var marks = new Dictionary<string, float> { { "GnomeButton", 100 }, { "GunButton", 300 }, { "MowerButton", 450 }, { "NukeButton", 673 } };
		var seen = new HashSet<bool>();
		// The loop stops once blood reaches 690, which is above every mark, or after 60 s of game
		// clock.
		while (Play.Blood() < 690 && Play.Clock < 60)
		{
			Play.Defend(0.05f);
			Play.Run("wait 0.0167", "wait 0.0167");
			foreach (KeyValuePair<string, float> mark in marks)
			{
				// A button must be enabled exactly when blood is strictly above its mark, and this
				// is checked on every step.
				Assert.Equal(Play.Blood() > mark.Value, Play.Get<UIStateToggleBtn>(mark.Key).controlIsEnabled);
				seen.Add(Play.Blood() > mark.Value);
			}
		}
		// Both true and false must have been seen, so the loop really crossed at least one mark
		// rather than passing without ever testing a change.
		Assert.Equal(2, seen.Count);
	}

	[Fact]
	public void MacheteHitsTakeOneLifeOncePerInvincibleWindowWhileGunAndGnomeTakeMore()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		ZombieController fat = null;
		Play.Until(() => (fat = Play.Walkers().FirstOrDefault(z => z is FatZombieController && z.transform.position.x > -300)) != null);
		// The first two taps come in quick succession and the fat zombie survives them. After a
		// 0.2 s wait a third tap kills it, so the machete needs two counted hits.
		Play.At("down", fat.transform.position);
		Play.Run("up");
		Play.At("down", fat.transform.position);
		Play.Run("up");
		Assert.False(fat.IsKilled());
		Play.Run("wait 0.2");
		Play.At("down", fat.transform.position);
		Play.Run("up");
		Assert.True(fat.IsKilled());

		Play.Until(() => Play.Defend(0.05f) != null && Play.Get<UIStateToggleBtn>("GunButton").controlIsEnabled, 60);
		// The fat zombie chosen must have no other walker within 70 in y whose x is greater than
		// its own minus 80.
		Play.Until(() => Play.Defend(0.05f, c => c is FatZombieController) != null
			&& (fat = Play.Walkers().FirstOrDefault(z => z is FatZombieController && z.transform.position.x > -300
			&& !Play.Walkers().Any(o => o != z && o.transform.position.x > z.transform.position.x - 80 && System.Math.Abs(o.transform.position.y - z.transform.position.y) < 70))) != null);
		Play.Run("toggle GunButton");
		Play.At("down", fat.transform.position);
		Play.Run("up");
		// A single gun tap must kill the fat zombie within one second.
		Play.Until(() => fat.IsKilled(), 1);

		Play.Run("toggle GnomeButton");
		Assert.Equal(2, manager.GetCurrentWeapon());
		Play.Until(() => (fat = Play.Walkers().FirstOrDefault(z => z is FatZombieController && z.transform.position.x < 0 && z.transform.position.y > -100)) != null);
		// The gnome is placed 100 to the right of the fat zombie, and the wait below lasts until
		// the zombie comes within 75 of it.
		Play.At("down", fat.transform.position + new Vector3(100, 0, 0));
		Play.Run("up");
		Vector3 gnome = GameObject.Find("GnomeBomb(Clone)").transform.position;
		Play.Until(() => fat.transform.position.x > gnome.x - 75, 2);
		Play.Run("wait 0.0167");
		Assert.True(fat.IsKilled());
	}

	[Fact]
	public void AGnomeStopsAChargingDog()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		DoggyController dog = null;
		// Blood above 150 is required here, which leaves room for a gnome costing 50 once the
		// button has unlocked at 100. The dog must also be active, tagged Doggy, and inside a
		// fixed box.
		Play.Until(() => Play.Defend(0.05f) != null && Play.Blood() > 150 && (dog = Play.All<DoggyController>()
			.FirstOrDefault(d => d.GetIsActive() && d.tag == "Doggy" && d.transform.position.x > -350 && d.transform.position.x < -100 && d.transform.position.y > -60)) != null, 60);
		Play.At("down", dog.transform.position - new Vector3(0, 30, 0));
		Play.Run("up", "toggle GnomeButton");
		// The gnome goes 200 to the right of the dog and 30 lower.
		Play.At("down", dog.transform.position + new Vector3(200, -30, 0));
		Play.Run("up");
		int score = Play.Score();
		Play.Until(() => !dog.gameObject.active, 2);
		// When the dog leaves play the score must have risen by at least 20.
		Assert.True(Play.Score() >= score + 20);
	}
}

public class ProgressRules
{
	[Fact]
	public void RanksRiseOnlyPastEachThresholdAndFlagTheRiseOnce()
	{
		Manager manager = Manager.Instance();
		// After Play.Saved(200), adding no kills leaves rank3 off and adding one turns it on, so
		// the rise needs more than that total.
		Play.Saved(200);
		manager.rank2 = true;
		manager.rank3 = manager.rank4 = false;
		manager.ResetDidRankUp();
		manager.AddToTotalZombieKills(0);
		Assert.False(manager.rank3);
		Assert.False(manager.GetDidRankUp());
		manager.AddToTotalZombieKills(1);
		Assert.True(manager.rank3);
		Assert.False(manager.rank4);
		Assert.True(manager.GetDidRankUp());
		// Once the flag has been reset, a further kill does not set it again, because rank3 is
		// already held.
		manager.ResetDidRankUp();
		manager.AddToTotalZombieKills(1);
		Assert.False(manager.GetDidRankUp());

		// The menu shows one rank title at 5000 and the next at 5001, which is the same
		// strictly-past rule.
		Play.Saved(5000);
		Play.Load("Menu");
		Assert.Equal("NEIGHBOURHOOD WATCH", Play.Text("RankText"));
		Play.Saved(5001);
		Play.Load("Menu");
		Assert.Equal("GUARD DOG", Play.Text("RankText"));
		// Restores the saved total to zero for the tests that follow.
		Play.Saved(0);
	}

	[Fact]
	public void EachAchievementIsSentOnceEvenAfterARestart()
	{
		// The kill counts 10 and 11 are set, then saved, then a new Manager is given 12. The
		// unlock line must still appear only once, so the new instance must respect what was
		// saved.
		string log = Play.Output(() =>
		{
			Manager.Instance().SetCurrentDoggyKills(10);
			Manager.Instance().SetCurrentDoggyKills(11);
			Manager.Instance().Save();
			((Manager)ScriptableObject.CreateInstance("Manager")).SetCurrentDoggyKills(12);
		});
		Assert.Single(log.Split('\n'), line => line == "log OpenFeint UnlockAchievement 1045102");

		// The gun's achievement is its own, not the top rank's.
		PreviewLabs.PlayerPrefs.SetBool("Kill 100 With Gun", false);
		PreviewLabs.PlayerPrefs.SetBool("rank 20", false);
		var fresh = (Manager)ScriptableObject.CreateInstance("Manager");
		string sent = Play.Output(() => { fresh.UnlockKill100WithGun(); fresh.UnlockRank20(); });
		Assert.Equal(2, sent.Split('\n').Where(line => line.StartsWith("log OpenFeint UnlockAchievement")).Distinct().Count());
	}

	/// <summary>
	/// Plays a level until the game pauses and returns the score at that point. For gameType 1 the
	/// first pause meets all three waits at once.
	/// </summary>
	static int Round(int gameType, int mapType)
	{
		GameManager manager = Play.Level(gameType, mapType);
		Play.Begin();
		Play.Defend(3);
		Play.Until(() => manager.GetIsPaused() && manager.GetMapType() == 1 || manager.GetIsPaused() && gameType == 1, 30);
		Play.Until(() => !manager.GetIsPaused() || gameType == 1, 5);
		Play.Until(() => manager.GetIsPaused(), 30);
		return Play.Score();
	}

	[Fact]
	public void HighScoresAreKeptForSurvivalAndForEachLastStandMap()
	{
		Manager manager = Manager.Instance();
		manager.survivalHighScore = manager.outsideHighscore = 0;
		// The inside record is set too high to beat, so the Round(1, 1) below must leave it
		// untouched.
		manager.insideHighscore = 100000;
		int outside = Round(1, 0);
		Assert.True(outside > 0);
		Assert.Equal(outside, manager.outsideHighscore);
		Assert.Equal(0, manager.survivalHighScore);
		Round(1, 1);
		Assert.Equal(100000, manager.insideHighscore);
		int survival = Round(0, 0);
		Assert.Equal(survival, manager.survivalHighScore);
		Assert.Equal(outside, manager.outsideHighscore);
		Assert.Equal(100000, manager.insideHighscore);
	}
}

public class GrannyRules
{
	[Fact]
	public void TheGrannyComesInEachMinuteWindowOfSurvivalBehindHerWarningAndThrowsHerCat()
	{
		GameManager manager = Play.Level(0, 0, 15);
		Play.Begin();
		GrannyController granny = Play.All<GrannyController>().Single();
		CatController cat = Play.All<GrannyController>().Any() ? Engine.SceneObjects.Select(o => o.GetComponent<CatController>()).Single(c => c != null) : null;
		// At 59.9 s of defending the granny must still be inactive. She must then arrive within
		// the next 31 s, between 60 and 90 on the clock.
		Play.Defend(59.9f);
		Assert.False(granny.GetIsActive());
		Play.Until(() => Play.Defend(0.05f, c => c is GrannyController) != null && granny.GetIsActive(), 31);
		Assert.InRange(Play.Clock, 60, 90);
		Assert.Matches("sprite BossWarning -367 ", Play.Run("show"));
		// The dogs she finds are sent off the left edge and keep going until they are gone.
		List<DoggyController> dogs = Play.All<DoggyController>().Where(d => d.GetIsActive()).ToList();
		Assert.NotEmpty(dogs);
		while (dogs.Count > 0 && Play.Clock < 100)
		{
			Dictionary<DoggyController, float> xs = dogs.ToDictionary(d => d, d => d.transform.position.x);
			Play.Defend(0.05f, c => c is GrannyController);
			dogs.RemoveAll(d => !d.GetIsActive());
			// Each remaining dog's x may only stay the same or shrink between steps. Dogs drop out
			// of the list as they go inactive, and the loop gives up at 100 s.
			Assert.All(dogs, d => Assert.True(d.transform.position.x <= xs[d]));
		}
		Assert.Empty(dogs);
		Play.Until(() => Play.Defend(0.05f, c => c is GrannyController) != null && granny.GetIsInPosition(), 10);
		Assert.True(granny.transform.position.x > -300);
		// Once she is in position, the warning sprite must have moved to -1000.
		Assert.Contains("sprite BossWarning -1000 0", Play.Run("wait 0.0167", "show"));
		Play.Until(() => Play.Defend(0.05f, c => c is GrannyController) != null && cat.gameObject.active, 5);
		Play.Until(() => Play.Defend(0.05f) != null && !granny.gameObject.active, 20);
		Assert.False(granny.GetIsActive());

		// The second window is checked the same way: she must be inactive just before 120 and
		// arrive by 150.
		Play.Defend(119.9f - Play.Clock);
		Assert.False(granny.GetIsActive());
		Play.Until(() => Play.Defend(0.05f) != null && granny.GetIsActive(), 31);
		Assert.InRange(Play.Clock, 120, 150);
	}
}

public class RegressionTests
{
	[Fact]
	public void TheEndScreensMenuButtonLoadsTheMenu()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		Play.Until(() => manager.GetIsPaused());
		// The round is ended early, and then the End Screen's menu button must produce a load of
		// the Menu scene.
		Play.Run("press GameManager PressedQuickEnd", "wait 0.5");
		Assert.Contains("scene Menu", Play.Run("press End Screen MenuButtonPressed"));
	}

	[Fact]
	public void DogsMadeWhenThePoolIsEmptyStopOnlyOnTheScreen()
	{
		Play.Level(0, 0);
		Play.Begin();
		var stops = new List<Vector3>();
		while (Play.Clock < 90)
		{
			Play.Defend(0.05f);
			// Dogs after the first two in scene order are examined, and a stop is recorded on any
			// frame where an active one plays animation index 1.
			stops.AddRange(Engine.SceneObjects.Select(o => o.GetComponent<DoggyController>()).Where(d => d != null).Skip(2)
				.Where(d => d.gameObject.active && d.GetComponent<PackedSprite>().GetCurAnim().index == 1).Select(d => d.transform.position));
		}
		Assert.NotEmpty(stops);
		Assert.All(stops, p => Assert.InRange(p.x, -330, 330));
		Assert.All(stops, p => Assert.InRange(p.y, -130, 202));
	}

	[Fact]
	public void ForegroundPropsSpinAtTheirOwnSpeeds()
	{
		Play.Level(1, 0);
		Play.Begin();
		Play.Run("wait 1.5");
		ParalaxForegroundScript[] props = Play.All<ParalaxForegroundScript>().ToArray();
		float[] angles = props.Select(p => p.transform.eulerAngles.z).ToArray();
		Play.Run("wait 0.5");
		// The angle change over 0.5 s is doubled to give degrees per second. Props that did not
		// turn are dropped, and none of the rest may turn at 90.
		float[] speeds = props.Select((p, i) => (p.transform.eulerAngles.z - angles[i]) * 2).Where(speed => speed != 0).ToArray();
		Assert.NotEmpty(speeds);
		Assert.All(speeds, speed => Assert.NotEqual(90f, speed, 1));
	}

	[Fact]
	public void EachGnomeCostsFiftyBloodUntilTheMacheteComesBack()
	{
		GameManager manager = Play.Level(1, 0);
		Play.Begin();
		Play.Until(() => Play.Defend(0.05f) != null && Play.Blood() > 200, 60);
		Play.Run("toggle GnomeButton");
		float blood = Play.Blood();
		Play.Run("down 200 400", "up");
		// Placing a gnome must cost exactly 50 blood.
		Assert.Equal(blood - 50, Play.Blood(), 1);
		// Gnomes are placed repeatedly until the weapon switches back to 1 within 5 s, and the
		// blood left must then be between 0 and 100.
		Play.Until(() => Play.Run("down 200 400", "up") != null && manager.GetCurrentWeapon() == 1, 5);
		Assert.InRange(Play.Blood(), 0, 100);
	}
}
