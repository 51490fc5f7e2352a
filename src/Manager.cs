/*
 * Keeps the player's lasting progress in one shared instance: high scores, lifetime kill and game
 * counts, rank flags and achievement flags. Instance() creates it lazily through the nested
 * holder. On creation, Awake sets up the OpenFeint facade, restores saved values with Load,
 * rebuilds the rank flags from the total kill count and fixes the iPhone screen settings. Gameplay
 * code reports kills and finished games through the AddTo and SetCurrent methods, which compare
 * totals against fixed thresholds and call the matching Unlock method. Each Unlock method reports
 * its achievement to the facade only while its flag is unset, and Save writes counts and flags
 * under the keys Load reads.
 */
using UnityEngine;
using PlayerPrefs = PreviewLabs.PlayerPrefs;


	/// <summary>
	/// Main game manager
	/// Controls High Scores, Player Lives
	/// </summary>
		public class Manager : ScriptableObject 
	{
		
		/// <summary>
		/// Created in Awake if nothing has assigned it. Every Unlock method calls through this
		/// field, so it must be set before any unlock runs.
		/// </summary>
		public OpenFeintFacade openFeint;
		
		
		//OPEN FEINT SETTINGS
		string appName = "Zombie Juice";
		/// <summary>
		/// Awake passes these, with the app name, to the facade's Init, and skips initialisation if
		/// any of the four is null.
		/// </summary>
		string key = "YOUR_OPENFEINT_KEY";
		string secret = "YOUR_OPENFEINT_SECRET";
		string id = "YOUR_OPENFEINT_APP_ID";
		
		/// <summary>
		/// Leaderboard identifiers are held as strings, unlike the integer achievement identifiers
		/// below.
		/// </summary>
		public string survivalLeaderboardID = "775476";
		public string outsideFreakoutLeaderboardID = "775486";
		public string insideFreakoutLeaderboardID = "775496";
		public string totalJuicedLeaderboardID = "796326";
	
		/// <summary>
		/// Achievement identifiers. Each Unlock method passes exactly one of these to the facade's
		/// UnlockAchievement.
		/// </summary>
		public int ninetySecondsOutside = 1044952;
		public int ninetySecondsInside = 1044962;
		public int over9000 = 1044972;
		public int twentySurvivalGames = 1044982;
		public int fiftySurvivalGames = 1045002;
		public int twentyFreaoutGames = 1045012;
		public int fiftyFreakoutGames = 1045022;
		
		public int kill1000Trainees = 1045032;
		public int kill50Fatties = 1045042;
		public int kill200Cats = 1045052;
		public int kill100Grannies = 1045062;
		public int kill100WithGas = 1045072;
		public int kill100WithGun = 1045142;
		public int kill100WithGnomes = 1045082;
		public int kill200WithMower = 1045092;
		public int kill10Dogs = 1045102;
		
		public int siikDad = 1045112;
		
		public int threeMinutesWithoutSpecial = 1045122;
		public int noDamage = 1045132;
		
		public int getRank20 = 1045152;
		
		/// <summary>
		/// Saved by Save and restored by Load. Within this class, only Load and
		/// ClearScoresAndAchievements assign them.
		/// </summary>
		public int survivalHighScore = 0;
		public int outsideHighscore = 0;
		public int insideHighscore = 0;
		
		/// <summary>
		/// Not written by Save or read by Load, so it lives only in memory.
		/// </summary>
		public int score = 0;
		
		public bool gamePaused = false;
		
		//total player lives
		public int life = 99;
		
		/// <summary>
		/// Session settings held only in memory. Save and Load leave them out, so they return to
		/// these defaults on each launch.
		/// </summary>
		int gameType = 1;
		int scene = 0;
		int mapType = 0;
		float bloodLevel = 0;
		
		//MENU ACHIEVEMENT RELATED STATS VARIABLES
		private int totalZombieKills = 0;
		/// <summary>
		/// currentZombieKills holds the amount from the latest AddToTotalZombieKills call, not a
		/// running sum. The current fat and dog counts are never saved; the totals are.
		/// </summary>
		private int currentZombieKills = 0;
		private int totalTraineesKilled = 0;
		private int totalCatsKilled = 0;
		private int totalGranniesKilled = 0;
		private int currentFatKills = 0;
		private int currentDoggyKills = 0;
		
		/// <summary>
		/// Not saved, so it starts false on every launch.
		/// </summary>
		private bool splashScreenSeen = false;
		
		/// <summary>
		/// Rank flags are not saved. Awake rebuilds them from the saved total kill count, and code
		/// in this class only ever sets them to true.
		/// </summary>
		public bool rank1 = false;
		public bool rank2 = false;
		public bool rank3 = false;
		public bool rank4 = false;
		public bool rank5 = false;
		public bool rank6 = false;
		public bool rank7 = false;
		public bool rank8 = false;
		public bool rank9 = false;
		public bool rank10 = false;
		public bool rank11 = false;
		public bool rank12 = false;
		public bool rank13 = false;
		public bool rank14 = false;
		public bool rank15 = false;
		public bool rank16 = false;
		public bool rank17 = false;
		public bool rank18 = false;
		public bool rank19 = false;
		public bool rank20 = false;
		/// <summary>
		/// Raised by AddToTotalZombieKills when any rank flag first turns true. It stays set until
		/// ResetDidRankUp clears it.
		/// </summary>
		private bool didRankUp = false;
		
		/// <summary>
		/// Saved counters, compared against the 20-game and 50-game thresholds.
		/// </summary>
		private int totalSurvivalGamesPlayed = 0;
		private int totalFreakoutGamesPlayed = 0;
		
		/// <summary>
		/// Each flag marks an achievement already reported, so its Unlock method skips the facade
		/// call once the flag is set. All of them are saved and loaded.
		/// </summary>
		private bool fatAchievementUnlocked = false;
		private bool survive90InsideUnlocked = false;
		private bool survive90OutsideUnlocked = false;
		private bool over9000Unlocked = false;
		private bool played20GamesSurvivalUnlocked = false;
		private bool played50GamesSurvivalUnlocked = false;
		private bool played20GamesFreakOutUnlocked = false;
		private bool played50GamesFreakOutUnlocked = false;
		private bool kill1000TraineesUnlocked = false;
		private bool kill200CatsUnlocked = false;
		private bool kill100GranniesUnlocked = false;
		private bool kill100ZombiesWithGunUnlocked = false;
		private bool kill100ZombiesWithGasUnlocked = false;
		private bool kill100ZombiesWithGnomeUnlocked = false;
		private bool kill200ZombiesWithMowerUnlocked = false;
		private bool kill10DogsUnlocked = false;
		
		private bool siikDadUnlocked = false;
		
		private bool survival3MinutesWithoutSpecialUnlocked = false;
		private bool freakOutWithoutDamageUnlocked = false;
		
		private bool rank20Unlocked = false;
		
		/// <summary>
		/// Private, so the instance is made through ScriptableObject.CreateInstance in the nested
		/// holder and reached through Instance().
		/// </summary>
		private Manager()
		{
		}
		
		/// <summary>
		/// Unity calls Awake when CreateInstance makes a ScriptableObject, so this runs during the
		/// first Instance() call.
		/// </summary>
		void Awake()
		{
			if(openFeint == null)
			{
				openFeint = new OpenFeintFacade();
			}
			
			// The facade is initialised at most once, and only when all four settings are
			// non-null.
			if(appName != null && key != null && secret != null && id != null) 
			{
				if(!openFeint.isInitialized())
				{
					openFeint.Init(appName, key, secret, id, OpenFeintFacade.LogLevel.Silent);
				}
			}
			
			// Load must run before the rank rebuild below, because the rebuild reads the restored
			// totalZombieKills.
			Load();
			
			// Rebuilding ranks at start does not count as a rank-up, so the flag is cleared here
			// and the checks below never raise it.
			didRankUp = false;
			
			rank1 = true;// Get the first rank first up
			// Thresholds are strict. With 200 saved kills, rank2 is set but rank3 is not; 201
			// kills sets rank3 as well. Each later test uses the same form with a higher bound, up
			// to 2,000,000 for rank20, matching AddToTotalZombieKills.
			if(totalZombieKills > 0)
			{
				rank2 = true;
			}
			if(totalZombieKills > 200)
			{
				rank3 = true;
			}
			if(totalZombieKills > 500)
			{
				rank4 = true;
			}
			if(totalZombieKills > 1000)
			{
				rank5 = true;
			}
			if(totalZombieKills > 1500)
			{
				rank6 = true;
			}
			if(totalZombieKills > 5000)
			{
				rank7 = true;
			}
			if(totalZombieKills > 10000)
			{
				rank8 = true;
			}
			if(totalZombieKills > 20000)
			{
				rank9 = true;
			}
			if(totalZombieKills > 40000)
			{
				rank10 = true;
			}
			if(totalZombieKills > 60000)
			{
				rank11 = true;
			}
			if(totalZombieKills > 80000)
			{
				rank12 = true;
			}
			if(totalZombieKills > 100000)
			{
				rank13 = true;
			}
			if(totalZombieKills > 200000)
			{
				rank14 = true;
			}
			if(totalZombieKills > 300000)
			{
				rank15 = true;
			}
			if(totalZombieKills > 400000)
			{
				rank16 = true;
			}
			if(totalZombieKills > 500000)
			{
				rank17 = true;
			}
			if(totalZombieKills > 750000)
			{
				rank18 = true;
			}
			if(totalZombieKills > 1000000)
			{
				rank19 = true;
			}
			if(totalZombieKills > 2000000)
			{
				rank20 = true;
			}
			
			// Keeps the screen from dimming and turns off every automatic rotation.
			iPhoneSettings.screenCanDarken = false;
			iPhoneKeyboard.autorotateToLandscapeLeft = false;
			iPhoneKeyboard.autorotateToLandscapeRight = false;
			iPhoneKeyboard.autorotateToPortrait = false;
			iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
			// Keeps the instance alive across scene loads.
			DontDestroyOnLoad(this);
		}
		
		//Instance of Manager singleton
		class Nested
		{
			/// <summary>
			/// The static constructor runs on first access to Nested.instance, so one Manager is
			/// created lazily, on the first Instance() call.
			/// </summary>
			internal static readonly Manager instance;
			static Nested()
			{
				// Creates the object by type name; the cast requires that name to resolve to this
				// class.
				instance = (Manager) ScriptableObject.CreateInstance("Manager");
			}
		}
		
		/// <summary>
		/// Returns the single shared instance, so every caller reads and updates the same counts
		/// and flags.
		/// </summary>
		public static Manager Instance()
		{
			return Nested.instance;
		}
		
		public void Init()
		{
			
		}
		
		/// <summary>
		/// Writes high scores, lifetime counts and achievement flags. Rank flags, current counts
		/// and session settings are not written. Each key string must match the one Load reads for
		/// the same field, or the value will not be restored.
		/// </summary>
		public void Save()
		{
			PlayerPrefs.SetInt("Survival Highscore", survivalHighScore);
			PlayerPrefs.SetInt("Outside Highscore", outsideHighscore);
			PlayerPrefs.SetInt("Inside Highscore", insideHighscore);
			
			PlayerPrefs.SetInt("Total Zombie Kills", totalZombieKills);
			PlayerPrefs.SetInt("Total Trainees Killed", totalTraineesKilled);
			PlayerPrefs.SetInt("Total Grannies Killed", totalGranniesKilled);
			PlayerPrefs.SetInt("Total Cats Killed", totalCatsKilled);
			PlayerPrefs.SetInt("Survival Games Played", totalSurvivalGamesPlayed);
			PlayerPrefs.SetInt("Freakout Games Played", totalFreakoutGamesPlayed);
			
			PlayerPrefs.SetBool("90 Seconds Inside", survive90InsideUnlocked);
			PlayerPrefs.SetBool("90 Seconds Outside", survive90OutsideUnlocked);
			PlayerPrefs.SetBool("Over 9000", over9000Unlocked);
			PlayerPrefs.SetBool("Play 20 Survival", played20GamesSurvivalUnlocked);
			PlayerPrefs.SetBool("Play 50 Survival", played50GamesSurvivalUnlocked);
			PlayerPrefs.SetBool("Play 20 Freakout", played20GamesFreakOutUnlocked);
			PlayerPrefs.SetBool("Play 50 Freakout", played50GamesFreakOutUnlocked);
			
			PlayerPrefs.SetBool("Kill 1000 Trainees", kill1000TraineesUnlocked);
			PlayerPrefs.SetBool("Kill 50 Fatties", fatAchievementUnlocked);
			PlayerPrefs.SetBool("Kill 200 Cats", kill200CatsUnlocked);
			PlayerPrefs.SetBool("Kill 100 Grannies", kill100GranniesUnlocked);
			PlayerPrefs.SetBool("Kill 100 With Gun", kill100ZombiesWithGunUnlocked);
			PlayerPrefs.SetBool("Kill 100 With Gas", kill100ZombiesWithGasUnlocked);
			PlayerPrefs.SetBool("Kill 100 With Gnome", kill100ZombiesWithGnomeUnlocked);
			PlayerPrefs.SetBool("Kill 200 With Mower", kill200ZombiesWithMowerUnlocked);
			PlayerPrefs.SetBool("Kill 10 Dogs", kill10DogsUnlocked);
			
			PlayerPrefs.SetBool("Siik Dad", siikDadUnlocked);
			
			PlayerPrefs.SetBool("Survival For 3 Minutes", survival3MinutesWithoutSpecialUnlocked);
			PlayerPrefs.SetBool("Freakout Without Damage", freakOutWithoutDamageUnlocked);
			
			PlayerPrefs.SetBool("rank 20", rank20Unlocked);
			
			// Commits the values set above to storage in one step.
			PlayerPrefs.Flush();
		}
		
		/// <summary>
		/// Reads back every value that Save writes, into the same fields, using identical keys.
		/// Awake calls it before rebuilding ranks.
		/// </summary>
		public void Load()
		{
			survivalHighScore = PlayerPrefs.GetInt("Survival Highscore");
			outsideHighscore = PlayerPrefs.GetInt("Outside Highscore");
			insideHighscore = PlayerPrefs.GetInt("Inside Highscore");
			
			totalZombieKills = PlayerPrefs.GetInt("Total Zombie Kills");
			totalTraineesKilled = PlayerPrefs.GetInt("Total Trainees Killed");
			totalGranniesKilled = PlayerPrefs.GetInt("Total Grannies Killed");
			totalCatsKilled = PlayerPrefs.GetInt("Total Cats Killed");
			totalSurvivalGamesPlayed = PlayerPrefs.GetInt("Survival Games Played");
			totalFreakoutGamesPlayed = PlayerPrefs.GetInt("Freakout Games Played");
			
			survive90InsideUnlocked = PlayerPrefs.GetBool("90 Seconds Inside");
			survive90OutsideUnlocked = PlayerPrefs.GetBool("90 Seconds Outside");
			over9000Unlocked = PlayerPrefs.GetBool("Over 9000");
			played20GamesSurvivalUnlocked = PlayerPrefs.GetBool("Play 20 Survival");
			played50GamesSurvivalUnlocked = PlayerPrefs.GetBool("Play 50 Survival");
			played20GamesFreakOutUnlocked = PlayerPrefs.GetBool("Play 20 Freakout");
			played50GamesFreakOutUnlocked = PlayerPrefs.GetBool("Play 50 Freakout");
			
			kill1000TraineesUnlocked = PlayerPrefs.GetBool("Kill 1000 Trainees");
			fatAchievementUnlocked = PlayerPrefs.GetBool("Kill 50 Fatties");
			kill200CatsUnlocked = PlayerPrefs.GetBool("Kill 200 Cats");
			kill100GranniesUnlocked = PlayerPrefs.GetBool("Kill 100 Grannies");
			kill100ZombiesWithGunUnlocked = PlayerPrefs.GetBool("Kill 100 With Gun");
			kill100ZombiesWithGasUnlocked = PlayerPrefs.GetBool("Kill 100 With Gas");
			kill100ZombiesWithGnomeUnlocked = PlayerPrefs.GetBool("Kill 100 With Gnome");
			kill200ZombiesWithMowerUnlocked = PlayerPrefs.GetBool("Kill 200 With Mower");
			kill10DogsUnlocked = PlayerPrefs.GetBool("Kill 10 Dogs");
			
			siikDadUnlocked = PlayerPrefs.GetBool("Siik Dad");
			
			survival3MinutesWithoutSpecialUnlocked = PlayerPrefs.GetBool("Survival For 3 Minutes");
			freakOutWithoutDamageUnlocked = PlayerPrefs.GetBool("Freakout Without Damage");
			
			rank20Unlocked = PlayerPrefs.GetBool("rank 20");
		}
		
		///<summary>
		/// sets up player lives based on level
		///</summary>
		public void Setup(int a_level)
		{
			// Every branch, including default, sets life to 99, so the result does not depend on
			// a_level.
			switch(a_level)
			{
				case 1:
				life = 99;
				break;
				
				case 2:
				life = 99;
				break;
				
				default:
				life = 99;
				break;
			}
		}
		
		/// <summary>
		/// Stored as given, with no range check. The starting value is 1.
		/// </summary>
		public void SetGameType(int a_gameType)
		{
			gameType = a_gameType;
		}
		
		public int GetGameType()
		{
			return gameType;
		}
		
		/// <summary>
		/// This is the only setter for scene; nothing in this class sets it back to 0.
		/// </summary>
		public void SetSceneAsUrban()
		{
			scene = 1;
		}
		
		public int GetScene()
		{
			return scene;
		}
		
		public void SetMapType(int a_mapType)
		{
			mapType = a_mapType;
		}
		
		public int GetMapType()
		{
			return mapType;
		}
		
		public void SetBloodLevel(float a_bloodLevel)
		{
			bloodLevel = a_bloodLevel;
		}
		
		public float GetBloodLevel()
		{
			return bloodLevel;
		}
		
		/// <summary>
		/// Zeroes the high scores and lifetime counts and clears every achievement flag, then saves
		/// so the stored values are overwritten too. Rank flags and didRankUp are left as they are.
		/// </summary>
		private void ClearScoresAndAchievements()
		{
			survivalHighScore = 0;
			outsideHighscore = 0;
			insideHighscore = 0;
			
			totalZombieKills = 0;
			totalCatsKilled = 0;
			totalGranniesKilled = 0;
			totalFreakoutGamesPlayed = 0;
			totalSurvivalGamesPlayed = 0;
			totalTraineesKilled = 0;
			
			fatAchievementUnlocked = false;
			survive90InsideUnlocked = false;
			survive90OutsideUnlocked = false;
			over9000Unlocked = false;
			played20GamesSurvivalUnlocked = false;
			played50GamesSurvivalUnlocked = false;
			played20GamesFreakOutUnlocked = false;
			played50GamesFreakOutUnlocked = false;
			kill1000TraineesUnlocked = false;
			kill200CatsUnlocked = false;
			kill100GranniesUnlocked = false;
			kill100ZombiesWithGunUnlocked = false;
			kill100ZombiesWithGasUnlocked = false;
			kill100ZombiesWithGnomeUnlocked = false;
			kill200ZombiesWithMowerUnlocked = false;
			kill10DogsUnlocked = false;
			
			siikDadUnlocked = false;
			
			survival3MinutesWithoutSpecialUnlocked = false;
			freakOutWithoutDamageUnlocked = false;
			
			rank20Unlocked = false;
			
			Save();//save thos changed values now
		}
		
		/// <summary>
		/// Adds amount to the lifetime total, records amount alone as the current count, checks
		/// every rank threshold from lowest to highest, then saves.
		/// </summary>
		public void AddToTotalZombieKills(int amount)
		{
			totalZombieKills += amount;
			// Overwrites rather than adds: two calls with 30 and then 12 leave it at 12.
			currentZombieKills = amount;
			// A newly passed threshold raises didRankUp, while one already held leaves it alone.
			// Example: a total of 190 plus 15 gives 205, which passes 200, so rank3 turns true and
			// didRankUp is raised. Passing several thresholds in one call still leaves a single
			// true flag.
			if(totalZombieKills > 0)
			{
				if(!rank2)
				{
					didRankUp = true;
				}
				rank2 = true;
			}
			if(totalZombieKills > 200)
			{
				if(!rank3)
				{
					didRankUp = true;
				}
				rank3 = true;
			}
			if(totalZombieKills > 500)
			{
				if(!rank4)
				{
					didRankUp = true;
				}
				rank4 = true;
			}
			if(totalZombieKills > 1000)
			{
				if(!rank5)
				{
					didRankUp = true;
				}
				rank5 = true;
			}
			if(totalZombieKills > 1500)
			{
				if(!rank6)
				{
					didRankUp = true;
				}
				rank6 = true;
			}
			if(totalZombieKills > 5000)
			{
				if(!rank7)
				{
					didRankUp = true;
				}
				rank7 = true;
			}
			if(totalZombieKills > 10000)
			{

				if(!rank8)
				{
					didRankUp = true;
				}
				rank8 = true;
			}
			if(totalZombieKills > 20000)
			{
				if(!rank9)
				{
					didRankUp = true;
				}
				rank9 = true;
			}
			if(totalZombieKills > 40000)
			{
				if(!rank10)
				{
					didRankUp = true;
				}
				rank10 = true;
			}
			if(totalZombieKills > 60000)
			{
				if(!rank11)
				{
					didRankUp = true;
				}
				rank11 = true;
			}
			if(totalZombieKills > 80000)
			{
				if(!rank12)
				{
					didRankUp = true;
				}
				rank12 = true;
			}
			if(totalZombieKills > 100000)
			{
				if(!rank13)
				{
					didRankUp = true;
				}
				rank13 = true;
			}
			if(totalZombieKills > 200000)
			{
				if(!rank14)
				{
					didRankUp = true;
				}
				rank14 = true;
			}
			if(totalZombieKills > 300000)
			{
				if(!rank15)
				{
					didRankUp = true;
				}
				rank15 = true;
			}
			if(totalZombieKills > 400000)
			{
				if(!rank16)
				{
					didRankUp = true;
				}
				rank16 = true;
			}
			if(totalZombieKills > 500000)
			{
				if(!rank17)
				{
					didRankUp = true;
				}
				rank17 = true;
			}
			if(totalZombieKills > 750000)
			{
				if(!rank18)
				{
					didRankUp = true;
				}
				rank18 = true;
			}
			if(totalZombieKills > 1000000)
			{
				if(!rank19)
				{
					didRankUp = true;
				}
				rank19 = true;
			}
			if(totalZombieKills > 2000000)
			{
				// This branch runs only while rank20 is still false, so passing the top threshold
				// reports the rank 20 achievement a single time from here.
				if(!rank20)
				{
					UnlockRank20();
					didRankUp = true;
				}
				rank20 = true;
			}
			
			// Saves on every call. This also writes any achievement flags set earlier by Unlock
			// methods, which do not save by themselves.
			Save();
		}
		
		public int GetTotalZombieKills()
		{
			return totalZombieKills;
		}
		
		public int GetCurrentZombieKills()
		{
			return currentZombieKills;
		}
		
		/// <summary>
		/// Resets only the per-call value; the lifetime total is untouched.
		/// </summary>
		public void ResetCurrentZombieKills()
		{
			currentZombieKills = 0;
		}
		
		/// <summary>
		/// Replaces the count with amount and unlocks at 50 or more. The count itself is never
		/// saved.
		/// </summary>
		public void SetCurrentFatKills(int amount)
		{
			currentFatKills = amount;
			if(currentFatKills >= 50)
			{
				UnlockFatAchievement();
			}
		}
		
		/// <summary>
		/// Same pattern as the fat count, with a threshold of 10.
		/// </summary>
		public void SetCurrentDoggyKills(int amount)
		{
			currentDoggyKills = amount;
			if(currentDoggyKills >= 10)
			{
				UnlockKill10Dogs();
			}
		}
		
		public int GetCurrentFatKills()
		{
			return currentFatKills;
		}
		
		public int GetCurrentDoggyKills()
		{
			return currentDoggyKills;
		}
		
		/// <summary>
		/// Adds to the lifetime trainee total and unlocks at 1000 or more. It does not save, so the
		/// new total is written by the next Save call.
		/// </summary>
		public void AddToStudentsKilled(int amount)
		{
			totalTraineesKilled += amount;
			
			if(totalTraineesKilled >= 1000)
			{
				UnlockKill1000Trainees();
			}
		}
		
		/// <summary>
		/// Same pattern as trainees, with a threshold of 100.
		/// </summary>
		public void AddToGranniesKilled(int amount)
		{
			totalGranniesKilled += amount;
			
			if(totalGranniesKilled >= 100)
			{
				UnlockKill100Grannies();
			}
		}
		
		/// <summary>
		/// Same pattern as trainees, with a threshold of 200.
		/// </summary>
		public void AddToCatsKilled(int amount)
		{
			totalCatsKilled += amount;
			
			if(totalCatsKilled >= 200)
			{
				UnlockKill200Cats();
			}
		}
		
		/// <summary>
		/// Counts one game per call and checks both thresholds each time; the Unlock guards stop
		/// repeat reports. Example: the 20th call sends the 20-game achievement, and the 50th call
		/// passes both checks but sends only the 50-game one.
		/// </summary>
		public void AddToSurvivalGamesPlayed()
		{
			totalSurvivalGamesPlayed++;
			if(totalSurvivalGamesPlayed >= 20)
			{
				Unlock20Survival();
			}
			if(totalSurvivalGamesPlayed >= 50)
			{
				Unlock50Survival();
			}
		}
		
		/// <summary>
		/// Same pattern as survival games, with its own counter.
		/// </summary>
		public void AddToFreakoutGamesPlayed()
		{
			totalFreakoutGamesPlayed++;
			if(totalFreakoutGamesPlayed >= 20)
			{
				Unlock20Freakout();
			}
			if(totalFreakoutGamesPlayed >= 50)
			{
				Unlock50Freakout();
			}
		}
		
		/// <summary>
		/// Held in memory only.
		/// </summary>
		public void SetSplashScreenSeen(bool hasBeenSeen)
		{
			splashScreenSeen = hasBeenSeen;
		}
		
		public bool GetSplashScreenSeen()
		{
			return splashScreenSeen;
		}
		
		public bool GetDidRankUp()
		{
			return didRankUp;
		}
		
		public void ResetDidRankUp()
		{
			didRankUp = false;
		}
		
		/// <summary>
		/// Each Unlock method has this shape: set the flag, then report its achievement identifier
		/// to the facade, skipping both if the flag is already set. None of them call Save.
		/// </summary>
		public void UnlockFatAchievement()
		{
			if(!fatAchievementUnlocked)
			{
				fatAchievementUnlocked = true;
				openFeint.UnlockAchievement(kill50Fatties);
			}
		}
		
		public void Unlock90SecondsInside()
		{
			if(!survive90InsideUnlocked)
			{
				survive90InsideUnlocked = true;
				openFeint.UnlockAchievement(ninetySecondsInside);
			}
		}
		
		public void Unlock90SecondsOutside()
		{
			if(!survive90OutsideUnlocked)
			{
				survive90OutsideUnlocked = true;
				openFeint.UnlockAchievement(ninetySecondsOutside);
			}
		}
		
		public void UnlockOver9000()
		{
			if(!over9000Unlocked)
			{
				over9000Unlocked = true;
				openFeint.UnlockAchievement(over9000);
			}
		}
		
		public void Unlock20Survival()
		{
			if(!played20GamesSurvivalUnlocked)
			{
				played20GamesSurvivalUnlocked = true;
				openFeint.UnlockAchievement(twentySurvivalGames);
			}
		}
		
		public void Unlock50Survival()
		{
			if(!played50GamesSurvivalUnlocked)
			{
				played50GamesSurvivalUnlocked = true;
				openFeint.UnlockAchievement(fiftySurvivalGames);
			}
		}
		
		public void Unlock20Freakout()
		{
			if(!played20GamesFreakOutUnlocked)
			{
				played20GamesFreakOutUnlocked = true;
				openFeint.UnlockAchievement(twentyFreaoutGames);
			}
		}
		
		public void Unlock50Freakout()
		{
			if(!played50GamesFreakOutUnlocked)
			{
				played50GamesFreakOutUnlocked = true;
				openFeint.UnlockAchievement(fiftyFreakoutGames);
			}
		}
		
		public void UnlockKill1000Trainees()
		{
			if(!kill1000TraineesUnlocked)
			{
				kill1000TraineesUnlocked = true;
				openFeint.UnlockAchievement(kill1000Trainees);
			}
		}
		
		public void UnlockKill200Cats()
		{
			if(!kill200CatsUnlocked)
			{
				kill200CatsUnlocked = true;
				openFeint.UnlockAchievement(kill200Cats);
			}
		}
		
		public void UnlockKill100Grannies()
		{
			if(!kill100GranniesUnlocked)
			{
				kill100GranniesUnlocked = true;
				openFeint.UnlockAchievement(kill100Grannies);
			}
		}
		/// <summary>
		/// Unlike the count-driven achievements, this class keeps no counter for this one or the
		/// next several, so the caller decides when the goal is met.
		/// </summary>
		public void UnlockKill100WithGun()
		{
			if(!kill100ZombiesWithGunUnlocked)
			{
				kill100ZombiesWithGunUnlocked = true;
				openFeint.UnlockAchievement(kill100WithGun);
			}
		}
		
		public void UnlockKill100WithGnome()
		{
			if(!kill100ZombiesWithGnomeUnlocked)
			{
				kill100ZombiesWithGnomeUnlocked = true;
				openFeint.UnlockAchievement(kill100WithGnomes);
			}
		}
		
		public void UnlockKill100WithGas()
		{
			if(!kill100ZombiesWithGasUnlocked)
			{
				kill100ZombiesWithGasUnlocked = true;
				openFeint.UnlockAchievement(kill100WithGas);
			}
		}
		
		public void UnlockKill200WithMower()
		{
			if(!kill200ZombiesWithMowerUnlocked)
			{
				kill200ZombiesWithMowerUnlocked = true;
				openFeint.UnlockAchievement(kill200WithMower);
			}
		}
		
		public void UnlockKill10Dogs()
		{
			if(!kill10DogsUnlocked)
			{
				kill10DogsUnlocked = true;
				openFeint.UnlockAchievement(kill10Dogs);
			}
		}
		
		public void UnlockSiikDad()
		{
			if(!siikDadUnlocked)
			{
				siikDadUnlocked = true;
				openFeint.UnlockAchievement(siikDad);
			}
		}
		
		public void UnlockSurvivalFor3Minutes()
		{
			if(!survival3MinutesWithoutSpecialUnlocked)
			{
				survival3MinutesWithoutSpecialUnlocked = true;
				openFeint.UnlockAchievement(threeMinutesWithoutSpecial);
			}
		}
		
		public void UnlockFreakoutWithoutDamage()
		{
			if(!freakOutWithoutDamageUnlocked)
			{
				freakOutWithoutDamageUnlocked = true;
				openFeint.UnlockAchievement(noDamage);
			}
		}
		
		/// <summary>
		/// AddToTotalZombieKills calls this when the total first passes 2,000,000; other code may
		/// also call it directly.
		/// </summary>
		public void UnlockRank20()
		{
			if(!rank20Unlocked)
			{
				rank20Unlocked = true;
				openFeint.UnlockAchievement(getRank20);
			}
		}
			
	}
