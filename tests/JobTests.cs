// One test a job of the game, each played through the example as a player plays it.
using System.Linq;
using UnityEngine;
using Xunit;

public class JobTests
{
	[Fact]
	public void MenuRunsTheSplashOnFirstLaunchThenGoesStraightToTheMainMenu()
	{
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
		Assert.True(Play.Get<PackedSprite>("AnimatedLogo").IsHidden());

		Manager.Instance().SetSplashScreenSeen(false);
		Play.Load("Menu");
		Assert.Contains("panel Zombie Juice Splash Panel", Play.Run("press MainMenu ScreenPressed", "show"));

		Play.Saved(2000001);
		Play.Load("Menu");
		string top = Play.Run("show");
		Assert.Contains("panel MainMenuPanel", top);
		Assert.Contains("text RankText: BARACK EMBALMER", top);
		Assert.Contains("sprite AnimatedLogo", top);
		Assert.True(Play.Get<UIButton>("Logo").IsHidden());
		Play.Saved(0);
	}

	[Fact]
	public void SplashShowsBothLogosAndLoadsTheMenuOnceTheSecondSliceEnds()
	{
		Play.Load("Splash");
		Assert.Contains("panel Zendenor Splash Panel", Play.Run("show"));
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
		Manager.Instance().SetSplashScreenSeen(true);
		Manager.Instance().rank2 = false;
		Play.Load("Menu");
		Assert.Contains("sprite PlayButtonOn", Play.Run("press MainMenu PlayPressed", "show"));
		Assert.Contains("panel Scene Select Panel", Play.Run("show"));
		Assert.Contains("panel Game Type Select Panel", Play.Run("wait 2", "press MainMenu SetSceneAsUrban", "show"));
		Assert.True(Play.Get<PackedSprite>("PlayButtonOn").IsHidden());

		string loading = null;
		Engine.Frame(() => { Play.Get<MainMenuController>("MainMenu").SurvivalPressed(); loading = Play.Run("show"); });
		Assert.Contains("sprite LoadingScreen 0 0", loading);
		Assert.Contains("text LoadingLine", loading);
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
		Assert.Contains("sprite Coin1 ", collections);
		Assert.DoesNotContain("sprite Coin2 ", collections);
		Assert.Contains("log OpenFeint LaunchDashboard", Play.Run("press MainMenu OpenFeintButtonPressed"));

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
		GameManager manager = Play.Level(1, 0);
		string opening = Play.Run("show");
		Assert.True(manager.GetIsPaused());
		Assert.Contains("text TapText: TAP TO START", opening);
		Assert.Contains("sprite Tutorial1 -242 15", opening);

		string counting = Play.Run("press GameManager StartGamePressed", "show");
		Assert.DoesNotContain("TapText", counting);
		Assert.Contains("text Countdown(Clone): 3", counting);
		Assert.Contains("text Countdown(Clone): 2", Play.Run("wait 1.5", "show"));
		Assert.True(manager.GetIsPaused());

		string playing = Play.Run("wait 1.6", "show");
		Assert.False(manager.GetIsPaused());
		Assert.DoesNotContain("Countdown", playing);
		Assert.Contains("sprite Tutorial1 -242 -650", Play.Run("wait 0.5", "show"));
	}

	[Fact]
	public void EnemiesComeInWavesWithPropsGrowlsDogsAndAHowlingPack()
	{
		Play.Level(1, 0);
		string log = Play.Begin() + Play.Run("wait 2");
		ZombieController zombie = Play.Walkers().First();
		float x = zombie.transform.position.x;
		Transform prop = Play.All<ParalaxForegroundScript>().First().transform;
		Vector3 propAt = prop.position;
		log += Play.Run("wait 0.5");
		Assert.True(zombie.transform.position.x > x + 50);
		Assert.NotEqual(propAt, prop.position);

		log += Play.Defend(25);
		Assert.Contains(Play.All<DoggyController>(), d => d.GetIsActive());
		Assert.DoesNotContain(Play.All<ZombieController>(), z => z is FastZombieController && z.GetIsActive());
		log += Play.Run("wait 1.5", "show");
		Assert.Contains("sound Howl", log);
		Assert.Contains("sound ZombieSound", log);
		Assert.Contains(Play.All<ZombieController>(), z => z is FastZombieController && z.GetIsActive());
	}
}
