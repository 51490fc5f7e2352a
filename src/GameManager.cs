/*
 * Holds the state of one round: pools of zombies, hounds, the granny, combo words, screen splats
 * and parallax objects, plus score, life, blood, the chosen weapon and achievement counters. Setup
 * must run first, because it creates every list, builds each pool, places the cameras by game and
 * map type, reads score, life and blood from Manager and wires the tool buttons. ResetLevel later
 * returns the same objects to a fresh round without rebuilding the pools. Spawning takes the first
 * inactive pooled instance, or instantiates one when the pool is empty, and moves it to an active
 * list; the matching Deactivate method moves it back and hides it. Kills feed AddPoints and
 * ChangeBloodLevel, which bank into combo totals while a combo is open, and SetComboActive(false)
 * settles those into bonus points, words and blood.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{
	
	#region Member Data
	// Enemies
	protected float zombieCountdown;
	/// <summary>
	/// Kept in step with Manager.Instance().gamePaused; Setup, PauseGame, UnpauseGame and
	/// ResetLevel always write both together.
	/// </summary>
	protected bool isPaused;

	/// <summary>
	/// Each zombie prefab must carry a ZombieController, since Setup and the Generate methods fetch
	/// that component right after Instantiate. The doggy prefab needs a DoggyController and the
	/// granny prefab a GrannyController instead.
	/// </summary>
	public GameObject genericZombiePrefab;
	public GameObject bimboZombiePrefab;
	public GameObject punkZombiePrefab;
	public GameObject fastZombiePrefab;
	public GameObject fatZombiePrefab;
	public GameObject doggyZombiePrefab;
	public GameObject studentZombiePrefab;
	public GameObject grannyZombiePrefab;
	/// <summary>
	/// Both parallax prefabs must carry a ParalaxForegroundScript; GenerateForegroundObject picks
	/// between their two pools on a coin flip.
	/// </summary>
	public GameObject paralaxObjectPrefab;
	public GameObject paralaxObjectPrefab2;

	// Sounds
	public AudioSource zombieSound1;
	public AudioSource zombieSound2;
	public AudioSource zombieSound3;
	public AudioSource zombieSound4;
	public AudioSource zombieSound5;
	public AudioSource zombieSound6;
	public AudioSource zanZombie;
	public AudioSource howlSound;
	
	// ZOMBIES :(
	protected IList<ZombieController> genericZombieList;
	protected IList<ZombieController> bimboZombieList;
	protected IList<ZombieController> punkZombieList;
	protected IList<ZombieController> studentZombieList;
	protected IList<ZombieController> fatZombieList;
	protected IList<ZombieController> fastZombieList;
	protected IList<DoggyController> doggyZombieList;
	protected IList<ZombieController> fastZombieActiveList;
	protected IList<DoggyController> doggyZombieActiveList;
	/// <summary>
	/// Shared active list for every ZombieController type, fast ones included. The per-type lists
	/// hold only idle instances, and each instance sits in one of the two at a time.
	/// </summary>
	protected IList<ZombieController> activeZombies;
	/// <summary>
	/// Idle and active pools for the two parallax prefabs; an object moves from an available list
	/// to its matching active list when GenerateForegroundObject reuses it.
	/// </summary>
	protected IList<ParalaxForegroundScript> availableForegroundObjects;
	protected IList<ParalaxForegroundScript> availableForegroundObjects2;
	protected IList<ParalaxForegroundScript> activeForegroundObjects;
	protected IList<ParalaxForegroundScript> activeForegroundObjects2;
	/// <summary>
	/// The single granny instance made in Setup. It is never pooled; GenerateGrannyZombie and
	/// ResetLevel reuse it in place.
	/// </summary>
	protected GrannyController grannyZombie;
	
	// Tool Buttons
	public UIStateToggleBtn macheteButton;
	public UIStateToggleBtn gnomeButton;
	public UIStateToggleBtn gunButton;
	public UIStateToggleBtn mowerButton;
	public UIStateToggleBtn nukeButton;
	
	// Weapons:
	// UI
	protected bool macheteActive;
	protected bool gnomeActive;
	protected bool gunActive;
	protected bool mowerActive;
	protected bool nukeActive;
	
	/// <summary>
	/// When one tool is chosen, the handlers clear the StateChanged flags of the other tools. Setup
	/// and ResetLevel start with only macheteStateChanged set.
	/// </summary>
	protected bool macheteStateChanged;
	protected bool gnomeStateChanged;
	protected bool gunStateChanged;
	protected bool mowerStateChanged;
	protected bool nukeStateChanged;
	
	// Score
	public SpriteText scoreText;
	/// <summary>
	/// Clamped at zero by AddPoints and copied into Manager.score by SaveGame.
	/// </summary>
	protected int currentScore;
	
	// Life
	public SpriteText lifeText;
	/// <summary>
	/// Taken from Manager.Instance().life in Setup and ResetLevel; TakeLife clamps it at zero.
	/// </summary>
	protected int currentLife;
	
	public SpriteText timeText;
	/// <summary>
	/// Seconds left on the round clock. It is set to 90 only when gameType is 1; otherwise the time
	/// text is hidden.
	/// </summary>
	protected float currentTime;
	
	// Blood Level
	protected float currentBloodLevel;
	/// <summary>
	/// Blood needed to reach the nuke button plus 25; Setup works out the value from the button
	/// positions.
	/// </summary>
	protected int maxBloodLevel;
	
	public GameObject bloodDecal;
	protected Transform bloodTransform;
	/// <summary>
	/// Blood bar origin. A weapon's activation x equals this origin plus the offset of that
	/// weapon's button from the machete button.
	/// </summary>
	protected Vector3 bloodLevelStartPos;
	protected Vector3 machetePosition;
	protected Vector3 gnomeActivationPos;
	protected Vector3 gunActivationPos;
	protected Vector3 mowerActivationPos;
	protected Vector3 nukeActivationPos;
	
	// TRAIL
	protected int currentWeapon;
	/// <summary>
	/// Setup takes the TrailController from this object's parent, so the trail object must sit
	/// under a parent that has one.
	/// </summary>
	public GameObject trailObject;
	protected TrailController trail;
	
	// LEVEL
	protected int level;
	
	// Defence
	// Destructable object
	protected DefenceScript defenceScript;

	// game/map type
	protected int mapType;
	/// <summary>
	/// 0 uses the survival high score and always the outdoor camera; 1 runs the 90 second clock and
	/// always starts from zero score and blood.
	/// </summary>
	protected int gameType;

	// COMBOS
	// Vars
	protected int comboCount;
	/// <summary>
	/// While true, AddPoints and ChangeBloodLevel bank into the combo totals instead of settling
	/// them.
	/// </summary>
	protected bool comboActive;
	
	// Blood stuff
	protected int bloodZombieCount;
	/// <summary>
	/// Positive blood amounts gathered during the open combo. SetComboActive(false) pays them out
	/// and can double them.
	/// </summary>
	protected float comboBloodTotal;
	/// <summary>
	/// Points scored during the open combo. It is read only when a whole hound pack was killed.
	/// </summary>
	protected int comboPointsTotal;
	
	// Word particle prefabs
	public GameObject juicyPrefab;
	public GameObject groovyPrefab;
	public GameObject packKillPrefab;
	public GameObject monsterMashPrefab;
	public GameObject graveyardPrefab;
	public GameObject siikDadPrefab;
	public GameObject slaughterhousePrefab;
	public GameObject splat3Prefab;
	
	/// <summary>
	/// Idle pools of combo words. Each pool starts with one instance placed far off to the left in
	/// Setup and grows when a Create method finds it empty.
	/// </summary>
	private IList<ComboWordController> juicyList;
	private IList<ComboWordController> groovyList;
	private IList<ComboWordController> packKillList;
	private IList<ComboWordController> monsterList;
	private IList<ComboWordController> graveyardList;
	private IList<ComboWordController> siikList;
	private IList<ComboWordController> slaughterList;
	private IList<ScreenSplatController> screenSplatList;
	
	/// <summary>
	/// Words currently on show. Each one returns to its idle pool through its Deactivate*Combo
	/// method.
	/// </summary>
	protected IList<ComboWordController> juicyActiveList;
	protected IList<ComboWordController> groovyActiveList;
	protected IList<ComboWordController> packKillActiveList;
	protected IList<ComboWordController> monsterActiveList;
	protected IList<ComboWordController> graveyardActiveList;
	protected IList<ComboWordController> siikActiveList;
	protected IList<ComboWordController> slaughterActiveList;
	protected IList<ScreenSplatController> screenSplatActiveList;
	
	// Countdown
	public GameObject countdownPrefab;
	protected CountdownController countdown;
	public PackedSprite pauseScreen;
	
	// misc
	protected float fadeInTime;
	/// <summary>
	/// Starts at fadeInTime (2.5) in both Setup and ResetLevel.
	/// </summary>
	protected float currentFadeInTimer;
	
	public PackedSprite fadeInScreen;
	public PackedSprite survivalFadeIn;
	
	protected bool endGame;
	
	protected float gameTime;

	protected bool grannyMade;
	protected bool muscleMade;
	protected bool doggyMade;
	
	/// <summary>
	/// Setup stores 1 here; currentDoggyCount is the running count of dogs out.
	/// </summary>
	protected int maxLastStandDoggies;
	protected int currentDoggyCount;
	
	// hound stuff
	protected int packSize;
	/// <summary>
	/// Hounds killed through KillHound in the current pack. A combo close pays a pack bonus only
	/// when this equals packSize, then zeroes both.
	/// </summary>
	protected int houndKills;

	// pause zombie generation
	protected float pauseZombieGenerationTime;
	protected float currentPauseZombieGenerationTime;
	/// <summary>
	/// Pause length and countdown for zombie generation; both start at 4 seconds.
	/// </summary>
	protected bool pauseZombieGeneration;

	// granny stuff
	protected float grannyGenerationTimer;
	/// <summary>
	/// Granny countdown; both values start at 30 seconds.
	/// </summary>
	protected float currentGrannyGenTime;
	protected bool doCreateGranny;

	// screen
	// width/height
	protected int SCREEN_HEIGHT;
	/// <summary>
	/// Set to 800x480 in Setup. Every spawn and screen bound helper derives its values from these
	/// two fields.
	/// </summary>
	protected int SCREEN_WIDTH;

	protected int maxHeight;
	protected int minHeight;

	protected int maxWidth;
	protected int minWidth;

	/// <summary>
	/// Count of generic, bimbo, punk, student and fat zombies out. Their Generate methods raise it
	/// and their Deactivate methods lower it; fast zombies and dogs leave it alone.
	/// </summary>
	protected int groupSize;
	
	// cameras
	public Camera mainCamera;
	public Camera HUDCamera;
	public Camera BackgroundCamera;
	public Camera InsideBackgroundCamera;
	
	// HUD stuff
	public GameObject HUD;

	// end screen
	public EndScreenController endScreenManager;
	protected bool endScreenActive;

	// end of game zombie
	protected float currentEndGameTime;
	protected float endGameTimer;
	public GameObject endGameZombie;
	/// <summary>
	/// Taken from endGameZombie in Setup; ResetLevel calls its Reset.
	/// </summary>
	protected EndGameZombieController endGameZombieController;

	// time is up!
	protected bool timeUp;

	// tutorial stuff
	protected bool isHidingTutorials;

	public PackedSprite tutorialImage1;
	public PackedSprite tutorialImage2;
	public PackedSprite screenDarkener;

	protected Vector3 tutorial1ScreenPos;
	protected Vector3 tutorial1OffscreenPos;
	protected Vector3 tutorial2ScreenPos;
	protected Vector3 tutorial2OffscreenPos;
	protected Vector3 screenDarkenerScreenPos;
	protected Vector3 screenDarkenerOffscreenPos;
	/// <summary>
	/// Slide positions for survivalFadeIn; ResetLevel parks it at the offscreen one.
	/// </summary>
	protected Vector3 fallbackScreenPos;
	protected Vector3 fallbackOffscreenPos;

	protected bool slideFallbackScreenOff;

	// warning
	public GameObject bossWarningObject;
	protected BossWarningScript bossWarning;

	// boss stuff!
	protected bool grannyActive;
	/// <summary>
	/// Set true in Setup and again by DeactivateGranny once the granny is gone.
	/// </summary>
	protected bool doCreateDogs;
	
	// foreground camera
	protected float currentForegroundTime;
	protected float foregroundTime;
	
	/// <summary>
	/// ResetLevel paints the time and life texts with this white.
	/// </summary>
	protected Color normalColour = new Color(1f,1f,1f,1f);
	protected Color red = new Color(1f, 0f, 0f, 1f);
	
	// custom achievement stuff
	protected int currentZombieKills;
	protected int currentTraineeKills;
	protected int currentFatKills;
	protected int currentGrannyKills;
	protected int currentCatKills;
	protected int currentDoggyKills;
	
	protected int gnomeKills;
	protected int gunKills;
	protected int mowerKills;
	protected int gasKills;
	
	/// <summary>
	/// Seconds survived without a special-weapon kill. AddToZombieKills sets it back to zero for
	/// any kill with weapon 2, 3, 4 or 5.
	/// </summary>
	protected float survivalWithoutSpecialTimer;
	protected bool threeMinutesWithoutSpecial;
	
	/// <summary>
	/// Makes Manager.UnlockSiikDad run at most once per Setup; ResetLevel does not clear it.
	/// </summary>
	protected bool siikDadUnlocked;
	
	// tutorial
	public SpriteText tapText;
	
	// time text
	protected Vector3 timeTextPosition = new Vector3(381.7f, 206.1119f, 0f);
	/// <summary>
	/// Alternate position for the timer text. ResetLevel always restores timeTextPosition.
	/// </summary>
	protected Vector3 timeTextRedPosition = new Vector3(381.7f, 190.8205f, 0f);
	protected bool timeTextSizeChanged;
	
	// life text
	protected Vector3 lifeTextPosition = new Vector3(341.8842f, -7f, -6f);
	/// <summary>
	/// Alternate position for the life text. ResetLevel always restores lifeTextPosition.
	/// </summary>
	protected Vector3 lifeTextRedPosition = new Vector3(341.8842f, 6.873657f, -6f);
	protected bool lifeTextSizeChanged;
	
	// temp colour
	protected Color textColour;
	
	// granny stop spawning things!
	protected bool allowZombieGen;
	
	#endregion
	
	#region Unity Functions
	/// <summary>
	/// Empty. All initialisation lives in Setup, which must be called before any other member,
	/// because the lists stay null until then.
	/// </summary>
	void Start ()
	{

	}
	
	void Update ()
	{
	}
	
	#endregion
	
	#region Public Functions

	/// <summary>
	/// Builds the round from scratch; it must run before ResetLevel, any spawner or any Deactivate
	/// call. Order inside matters: the screen size is set before the bound helpers,
	/// Manager.Setup(level) runs before life is read, and the machete button position is read
	/// before the activation positions are derived from it.
	/// </summary>
	public virtual void Setup()
	{
		allowZombieGen = true;

		siikDadUnlocked = false;
		
		// achievement stuff
		currentZombieKills = 0;

		currentTraineeKills = currentFatKills = currentGrannyKills = currentCatKills = currentDoggyKills = 0;

		// Game and map type come from Manager; SetGameType and SetMapType write to both places so
		// the two agree.
		gameType = Manager.Instance().GetGameType();
		mapType = Manager.Instance().GetMapType();

		// end screen
		endScreenActive = false;

		// time is up!
		timeUp = false;

		// tutorial stuff
		isHidingTutorials = false;
		slideFallbackScreenOff = false;

		// boss stuff!
		grannyActive = false;
		doCreateDogs = true;

		Manager.Instance().ResetCurrentZombieKills();

		// foreground camera
		currentForegroundTime = foregroundTime = 1f;

		// OMG tutorials
		tutorial1ScreenPos = new Vector3(-241.7422f, 15f, 1.8f);
		// Fixed local positions for the tutorial panels and darkener. The panels start on screen
		// here, and ResetLevel puts them back.
		tutorial1OffscreenPos = new Vector3(-241.7422f, -649.5409f, 1.8f);
		tutorial2ScreenPos = new Vector3(150.035f, -14.50425f, 1.8f);
		tutorial2OffscreenPos = new Vector3(234.035f, -649.5409f, 1.8f);
		screenDarkenerScreenPos = new Vector3(23.35767f, 0f, 3.1f);
		screenDarkenerOffscreenPos = new Vector3(1324.603f, 0f, 30.99998f);
		fallbackScreenPos = new Vector3(-1240, 1010, 51.8484f);
		fallbackOffscreenPos = new Vector3(-1240, 399.2531f, 51.8484f);

		// bossWarningObject must carry a BossWarningScript; the granny spawn and granny updates
		// drive it.
		bossWarning = bossWarningObject.GetComponent<BossWarningScript>();

		tutorialImage1.transform.localPosition = tutorial1ScreenPos;
		tutorialImage2.transform.localPosition = tutorial2ScreenPos;
		screenDarkener.transform.localPosition = screenDarkenerScreenPos;

		// end game zombie
		endGameTimer = currentEndGameTime = 1f;
		// endGameTimer and currentEndGameTime both start at 1; ResetLevel copies endGameTimer back
		// into the current value.
		endGameZombieController = endGameZombie.GetComponent<EndGameZombieController>();

		// special
		survivalWithoutSpecialTimer = 0f;
		threeMinutesWithoutSpecial = false;

		//camera positions
		mainCamera.transform.position = new Vector3(0f,0f,-500f);
		HUDCamera.gameObject.active = true;
		
		// Survival (gameType 0) always uses the outdoor camera at the origin and moves the indoor
		// one to y 2000 and switches it off. Otherwise mapType 0 does the same, and any other map
		// swaps the two cameras and also switches off the gun and nuke buttons.
		if(gameType == 0)
		{
			InsideBackgroundCamera.transform.position = new Vector3(0f, 2000f, 0f);
			InsideBackgroundCamera.gameObject.active = false;
			
			BackgroundCamera.transform.position = new Vector3(0f, 0f, 0f);
			BackgroundCamera.gameObject.active = true;
		}
		else if(mapType == 0)
		{
			InsideBackgroundCamera.transform.position = new Vector3(0f, 2000f, 0f);
			InsideBackgroundCamera.gameObject.active = false;
			
			BackgroundCamera.transform.position = new Vector3(0f, 0f, 0f);
			BackgroundCamera.gameObject.active = true;
		}
		else
		{
			InsideBackgroundCamera.transform.position = new Vector3(0f, 0f, 0f);
			InsideBackgroundCamera.gameObject.active = true;
			
			BackgroundCamera.transform.position = new Vector3(0f, 2000f, 0f);
			BackgroundCamera.gameObject.active = false;

			gunButton.gameObject.active = false;
			nukeButton.gameObject.active = false;
		}
		
		// screen
		SCREEN_WIDTH = 800; 
		// These two values must be set before the Calculate helpers just below. With 800x480 those
		// helpers give heights from -120 to 192 and widths of plus or minus 320; with zeros every
		// bound would be 0.
		SCREEN_HEIGHT = 480;
		
		// The round starts paused; only UnpauseGame, reached through PlayButtonPressed, clears
		// both flags.
		isPaused = true;
		Manager.Instance().gamePaused = true;
		
		// calculate maxheight for zombies
		maxHeight = CalculateMaxHeight();
		minHeight = CalculateMinHeight();
		
		// calculate width for zombies
		maxWidth = CalculateMaxHorizValue();
		minWidth = CalculateMinHorizValue();
		
		// int max # of last stand doggies
		maxLastStandDoggies = 1;
		// The doggy count starts at zero; GenerateDoggyZombie and DeactivateDoggyZombie keep it in
		// step with the dogs out.
		currentDoggyCount = 0;
		
		// create foreground object
		activeForegroundObjects = new List<ParalaxForegroundScript>();
		availableForegroundObjects = new List<ParalaxForegroundScript>();
		
		// One instance here plus three from the loop gives four pooled objects of each parallax
		// kind before play starts.
		GameObject tempForePrefab = (GameObject) Instantiate(paralaxObjectPrefab);
		ParalaxForegroundScript tempForeZombie = tempForePrefab.GetComponent<ParalaxForegroundScript>();
		availableForegroundObjects.Add(tempForeZombie);
		
		for(int i = 0; i < 3; i++)
		{
			tempForePrefab = (GameObject) Instantiate(paralaxObjectPrefab);
			tempForeZombie = tempForePrefab.GetComponent<ParalaxForegroundScript>();
			availableForegroundObjects.Add(tempForeZombie);
		}
		
		// create foreground object2
		activeForegroundObjects2 = new List<ParalaxForegroundScript>();
		availableForegroundObjects2 = new List<ParalaxForegroundScript>();
		
		// The second parallax prefab gets an identical pool of four.
		tempForePrefab = (GameObject) Instantiate(paralaxObjectPrefab2);
		tempForeZombie = tempForePrefab.GetComponent<ParalaxForegroundScript>();
		availableForegroundObjects2.Add(tempForeZombie);
		
		for(int i = 0; i < 3; i++)
		{
			tempForePrefab = (GameObject) Instantiate(paralaxObjectPrefab2);
			tempForeZombie = tempForePrefab.GetComponent<ParalaxForegroundScript>();
			availableForegroundObjects2.Add(tempForeZombie);
		}
		
		// create all possible zombies
		// GENERICS
		// active
		activeZombies = new List<ZombieController>();
		
		// available
		genericZombieList = new List<ZombieController>();
		
		// The generic pool gets 1 + 8 = 9 instances. Each is given the height band before use,
		// because reuse in GenerateGenericZombie only sets a start position.
		GameObject tempPrefab = (GameObject) Instantiate(genericZombiePrefab);
		ZombieController tempZombie = tempPrefab.GetComponent<ZombieController>();
		
		// NEW
		tempZombie.SetMaxAndMinHeight(maxHeight, minHeight);
		
		genericZombieList.Add(tempZombie);
		
		for(int i = 0; i < 8; i++)
		{
			tempPrefab = (GameObject) Instantiate(genericZombiePrefab);
			tempZombie = tempPrefab.GetComponent<ZombieController>();

			// NEW
			tempZombie.SetMaxAndMinHeight(maxHeight, minHeight);
			
			genericZombieList.Add(tempZombie);
		}
		
		// BIMBO
		bimboZombieList = new List<ZombieController>();
		
		// Eight bimbos, then four each of punk, student and fat, and eight fast. The student, fat
		// and fast loops call the Calculate helpers directly, which return the same values as
		// maxHeight and minHeight.
		for(int i = 0; i < 8; i++)
		{
			tempPrefab = (GameObject) Instantiate(bimboZombiePrefab);
			tempZombie = tempPrefab.GetComponent<ZombieController>();

			// NEW
			tempZombie.SetMaxAndMinHeight(maxHeight, minHeight);
			
			bimboZombieList.Add(tempZombie);
		}
		
		// PUNK
		punkZombieList = new List<ZombieController>();
		
		for(int i = 0; i < 4; i++)
		{
			tempPrefab = (GameObject) Instantiate(punkZombiePrefab);
			tempZombie = tempPrefab.GetComponent<ZombieController>();

			// NEW
			tempZombie.SetMaxAndMinHeight(maxHeight, minHeight);
			
			punkZombieList.Add(tempZombie);
		}
		
		// STUDENT
		studentZombieList = new List<ZombieController>();
		
		for(int i = 0; i < 4; i++)
		{
			tempPrefab = (GameObject) Instantiate(studentZombiePrefab);
			tempZombie = tempPrefab.GetComponent<ZombieController>();
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());				
			
			studentZombieList.Add(tempZombie);
		}
		
		// FAT
		fatZombieList = new List<ZombieController>();
		
		for(int i = 0; i < 4; i++)
		{
			tempPrefab = (GameObject) Instantiate(fatZombiePrefab);
			tempZombie = tempPrefab.GetComponent<ZombieController>();
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			
			fatZombieList.Add(tempZombie);
		}
		
		// FAST
		fastZombieList = new List<ZombieController>();
		
		for(int i = 0; i < 8; i++)
		{
			tempPrefab = (GameObject) Instantiate(fastZombiePrefab);
			tempZombie = tempPrefab.GetComponent<ZombieController>();
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			
			fastZombieList.Add(tempZombie);
		}
		
		// active
		fastZombieActiveList = new List<ZombieController>();
		
		// DOGGY
		doggyZombieList = new List<DoggyController>();
		
		// Two pooled dogs. Unlike the zombies, they get the full rectangle: x from -320 to 320 and
		// y from -120 to 192.
		for(int i = 0; i < 2; i++)
		{
			tempPrefab = (GameObject) Instantiate(doggyZombiePrefab);
			DoggyController tempDoggy = tempPrefab.GetComponent<DoggyController>();
			tempDoggy.SetScreenBounds(CalculateMaxHorizValue(), CalculateMinHorizValue(), CalculateMaxHeight(), CalculateMinHeight());
			
			doggyZombieList.Add(tempDoggy);
		}
		
		doggyZombieActiveList = new List<DoggyController>();
		
		// GRANNY
		GameObject grannyPrefab = (GameObject) Instantiate(grannyZombiePrefab);
		// The only granny instance; it is not put in any list.
		grannyZombie = grannyPrefab.GetComponent<GrannyController>();
		
		// Combos
		// juicy
		juicyList = new List<ComboWordController>();
		
		// Each combo word and the splat is created once at a far left position such as x -1000, so
		// a pool entry exists from the start without showing.
		GameObject tempPrefab_compo = (GameObject) Instantiate(juicyPrefab, new Vector3(-1000f, 1000f, 0f), Quaternion.identity);
		ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
		juicyList.Add(tempWord);
		
		juicyActiveList = new List<ComboWordController>();
		
		// groovy
		groovyList = new List<ComboWordController>();
		
		tempPrefab_compo = (GameObject) Instantiate(groovyPrefab, new Vector3(-1000f, 800f, 0f), Quaternion.identity);
		tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
		groovyList.Add(tempWord);
		
		groovyActiveList = new List<ComboWordController>();
		
		// pack kill
		packKillList = new List<ComboWordController>();
		
		tempPrefab_compo = (GameObject) Instantiate(packKillPrefab, new Vector3(-1000f, 800f, 0f), Quaternion.identity);
		tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
		packKillList.Add(tempWord);
		
		packKillActiveList = new List<ComboWordController>();

		// monster mash
		monsterList = new List<ComboWordController>();
		
		tempPrefab_compo = (GameObject) Instantiate(monsterMashPrefab, new Vector3(-1000f, 600f, 0f), Quaternion.identity);
		tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
		monsterList.Add(tempWord);
		
		monsterActiveList = new List<ComboWordController>();

		// graveyard
		graveyardList = new List<ComboWordController>();
		
		tempPrefab_compo = (GameObject) Instantiate(graveyardPrefab, new Vector3(-1000f, 600f, 0f), Quaternion.identity);
		tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
		graveyardList.Add(tempWord);
		
		graveyardActiveList = new List<ComboWordController>();

		// siik dad!
		siikList = new List<ComboWordController>();
		
		tempPrefab_compo = (GameObject) Instantiate(siikDadPrefab, new Vector3(-1000f, 0f, 400f), Quaternion.identity);
		tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
		siikList.Add(tempWord);
		
		siikActiveList = new List<ComboWordController>();

		// slaughterhouse
		slaughterList = new List<ComboWordController>();
		
		tempPrefab_compo = (GameObject) Instantiate(slaughterhousePrefab, new Vector3(-1000f, 200f, 0f), Quaternion.identity);
		tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
		slaughterList.Add(tempWord);
		
		slaughterActiveList = new List<ComboWordController>();
		
		// splats
		screenSplatList = new List<ScreenSplatController>();

		tempPrefab_compo = (GameObject) Instantiate(splat3Prefab, new Vector3(-1000f, 0f, 0f), Quaternion.identity);
		ScreenSplatController tempSplat = tempPrefab_compo.GetComponent<ScreenSplatController>();
		screenSplatList.Add(tempSplat);
		
		screenSplatActiveList = new List<ScreenSplatController>();
		
		//misc
		endGame = false;
		
		grannyMade = false;

		doggyMade = false;
		
		fadeInTime = 2.5f;
		currentFadeInTimer = fadeInTime;
		
		//timer
		gameTime = 0f;
		
		zombieCountdown = Random.Range(0.8f, 0.2f);
		
		gameType = Manager.Instance().GetGameType();

		// gameType 1 always starts at zero score and blood. Otherwise mapType 1 keeps Manager's
		// stored score, with stored blood read below, while any other map resets both.
		if(gameType == 1)
		{
			scoreText.Text = "0";
			Manager.Instance().score = 0;
			Manager.Instance().SetBloodLevel(0f);
		}
		else
		{
			if(mapType == 1)
			{
				scoreText.Text = Manager.Instance().score.ToString();
			}
			else
			{
				scoreText.Text = "0";
				Manager.Instance().score = 0;
				Manager.Instance().SetBloodLevel(0f);
			}
		}
		
		gameType = Manager.Instance().GetGameType();

		// Only gameType 1 shows a clock, starting at 90; other modes hide the time text.
		if(gameType == 1)
		{
			currentTime = 90;
			timeText.Text = currentTime.ToString();
		}
		else
		{
			timeText.Hide(true);
		}

		// Level loading and set up...
		Manager.Instance().Setup(level);
		// Life is read after Manager.Setup(level), so it reflects whatever that call set for the
		// current level.
		currentLife = Manager.Instance().life;
		lifeText.Text = currentLife.ToString();
		
		// HUD
		currentBloodLevel = Manager.Instance().GetBloodLevel();
		currentScore = Manager.Instance().score;

		bloodTransform = bloodDecal.transform;
		bloodLevelStartPos = bloodTransform.localPosition;
		
		//TOOLS
		macheteButton.SetToggleState("Available");

		// Every weapon's activation position is measured from the machete button. Example: a gnome
		// button 60 units right of the machete makes gnomeActivationPos.x equal
		// bloodLevelStartPos.x + 60, so the gnome needs at least 60 blood.
		machetePosition = macheteButton.transform.localPosition;
		gnomeActivationPos = bloodLevelStartPos + (gnomeButton.transform.localPosition - machetePosition);
		gunActivationPos = bloodLevelStartPos + (gunButton.transform.localPosition - machetePosition);
		mowerActivationPos = bloodLevelStartPos + (mowerButton.transform.localPosition - machetePosition);
		nukeActivationPos = bloodLevelStartPos + (nukeButton.transform.localPosition - machetePosition);
		
		// states
		macheteActive = true;
		macheteStateChanged = true;
		// Only the machete starts chosen; every other tool and its change flag start false.
		gnomeActive = gunActive = mowerActive = nukeActive = false;
		gnomeStateChanged = gunStateChanged = mowerStateChanged = nukeStateChanged = false;
		
		// delegate
		macheteButton.SetToggleState("Active");

		// add delegates
		macheteButton.AddValueChangedDelegate(new EZValueChangedDelegate(SetWeaponAsSwipe));
		// Each button calls its handler on value change. A handler switches weapon only when the
		// button reports the Active state.
		gnomeButton.AddValueChangedDelegate(new EZValueChangedDelegate(SetWeaponAsGnome));
		gunButton.AddValueChangedDelegate(new EZValueChangedDelegate(SetWeaponAsGun));
		mowerButton.AddValueChangedDelegate(new EZValueChangedDelegate(SetWeaponAsMower));
		nukeButton.AddValueChangedDelegate(new EZValueChangedDelegate(SetWeaponAsNuke));

		// locked by default
		gnomeButton.SetToggleState("Disabled");
		
		// BLOOD
		maxBloodLevel = (int)nukeButton.transform.localPosition.x - (int)machetePosition.x + 25;
		currentBloodLevel = Manager.Instance().GetBloodLevel();
		bloodTransform = bloodDecal.transform;
		bloodLevelStartPos = bloodTransform.localPosition;
		
		// TRAIL
		trail = trailObject.transform.parent.GetComponent<TrailController>();
		
		// COMBO
		comboCount = 0;
		comboActive = false;
		
		// blood
		bloodZombieCount = 0;
		comboPointsTotal = 0;
		
		// Zombie generation pauses for 4 seconds at a time, and the granny countdown starts at 30
		// seconds; ResetLevel restores both.
		pauseZombieGenerationTime = currentPauseZombieGenerationTime = 4f;
		pauseZombieGeneration = false;

		grannyGenerationTimer = currentGrannyGenTime = 30f;
		doCreateGranny = false;
	}
	
	// Life/Score stuff
	public void TakeLife(int a_amount)
	{
		// Clamps at zero, so losing 5 with 3 life left gives 0 rather than -2.
		currentLife -= a_amount;
		if(currentLife < 0)
		{
			currentLife = 0;
		}
	}
	
	// Score
	public void AddPoints(int a_amount)
	{
		// While a combo is open, every call counts one hit in comboCount and adds its amount to
		// comboPointsTotal, negative amounts included. Score then clamps at zero: 3 + (-5) gives
		// 0, though the combo total still drops by 5.
		currentScore += a_amount;
		
		if(comboActive)
		{
			comboPointsTotal += a_amount;
			comboCount++;
		}
		
		if(currentScore < 0)
		{
			currentScore = 0;
		}
	}

	// count to check generic achievements...
	public void AddToZombieKills(int type, int weapon)
	{
		// all zombies
		currentZombieKills++;

		// type
		switch( type )
		{
			// Only types 4, 5, 7, 8 and 9 have their own counters; any other type counts only
			// toward currentZombieKills.
			case 4:
				currentTraineeKills++;
				break;
			
			case 5:
				currentFatKills++;
				break;
			
			case 7:
				currentGrannyKills++;
				break;
				
			case 8:
				currentCatKills++;
				break;
				
			case 9:
				currentDoggyKills++;
				break;
		}

		// weapon
		switch( weapon )
		{
			// Weapons 2 to 5 are the ids the gnome, gun, mower and nuke handlers set. Each
			// restarts the no-special timer and bumps its kill count, while weapon 1 and unknown
			// ids leave both alone.
			case 2:
				Debug.Log("special timer reset. Time was: " + survivalWithoutSpecialTimer.ToString());
				survivalWithoutSpecialTimer = 0f;
				gnomeKills++;
				break;
			
			case 3:
				Debug.Log("special timer reset. Time was: " + survivalWithoutSpecialTimer.ToString());
				survivalWithoutSpecialTimer = 0f;
				gunKills++;
				break;
				
			case 4:
				Debug.Log("special timer reset. Time was: " + survivalWithoutSpecialTimer.ToString());
				survivalWithoutSpecialTimer = 0f;
				mowerKills++;
				break;
				
			case 5:
				Debug.Log("special timer reset. Time was: " + survivalWithoutSpecialTimer.ToString());
				survivalWithoutSpecialTimer = 0f;
				gasKills++;
				break;
		}
	}

	// blood
	public void ChangeBloodLevel(float a_amount)
	{
		// Positive amounts are banked during a combo, each counting one bloody kill in
		// bloodZombieCount. Outside a combo they go straight onto the level, and this method does
		// not cap them at maxBloodLevel. Zero and negative amounts take the RemoveBlood path.
		if(a_amount > 0f)
		{
			if(comboActive)
			{
				bloodZombieCount++;
				comboBloodTotal += a_amount;
			}
			else
			{
				currentBloodLevel += a_amount;
			}
		}
		else
		{
			RemoveBlood(a_amount);
		}
	}
	
	// WEAPONS
	private void SetWeaponAsSwipe(IUIObject obj)
	{
		// Reacts only when the toggle has reached Active. Any other state leaves the weapon and
		// flags unchanged.
		if(macheteButton.StateName == "Active")
		{
			SetWeapon(1);

			macheteActive = true;
			gnomeActive = false;
			
			gnomeStateChanged = false;
			gunStateChanged = false;
			mowerStateChanged = false;
			nukeStateChanged = false;
			
			gunActive = false;
			mowerActive = false;
			nukeActive = false;
		}
	}
	
	private void SetWeaponAsGnome(IUIObject obj)
	{
		// Same pattern as the machete handler. The chosen tool's own StateChanged flag is left as
		// it was, and the others are cleared.
		if(gnomeButton.StateName == "Active")
		{
			SetWeapon(2);

			macheteActive = false;
			gnomeActive = true;
			
			gunActive = false;
			mowerActive = false;
			nukeActive = false;
			
			macheteStateChanged = false;
			gunStateChanged = false;
			mowerStateChanged = false;
			nukeStateChanged = false;
		}
	}
	
	private void SetWeaponAsGun(IUIObject obj)
	{
		if(gunButton.StateName == "Active")
		{
			SetWeapon(3);

			macheteActive = false;
			gnomeActive = false;
			gunActive = true;
			mowerActive = false;
			nukeActive = false;
			
			macheteStateChanged = false;
			gnomeStateChanged = false;
			mowerStateChanged = false;
			nukeStateChanged = false;
		}
	}
	
	private void SetWeaponAsMower(IUIObject obj)
	{
		if(mowerButton.StateName == "Active")
		{
			SetWeapon(4);

			macheteActive = false;
			gnomeActive = false;
			gunActive = false;
			mowerActive = true;
			nukeActive = false;
			
			macheteStateChanged = false;
			gnomeStateChanged = false;
			gunStateChanged = false;
			nukeStateChanged = false;
		}
	}
	
	private void SetWeaponAsNuke(IUIObject obj)
	{
		if(nukeButton.StateName == "Active")
		{
			SetWeapon(5);

			macheteActive = false;
			gnomeActive = false;
			gunActive = false;
			mowerActive = false;
			nukeActive = true;
			
			macheteStateChanged = false;
			gnomeStateChanged = false;
			mowerStateChanged = false;
			gunStateChanged = false;
		}
		else if(nukeButton.StateName == "Available")
		{
			if(nukeActive)
			{
				nukeButton.SetState(1);
			}
		}
	}
	
	/// <summary>
	/// Stores the id without checking blood. RemoveBlood is where a weapon the player can no longer
	/// afford drops back to 1.
	/// </summary>
	public void SetWeapon(int a_weapon)
	{
		currentWeapon = a_weapon;
	}
	
	public int GetCurrentWeapon()
	{
		return currentWeapon;
	}
	
	// trail
	public void InstantiateBlood(Vector3 a_position, float a_rotation, bool isGranny)
	{
		// Passes straight to the TrailController found in Setup.
		trail.InstantiateParticles(a_position, a_rotation, isGranny);
	}
	
	// blood
	protected void RemoveBlood(float a_amount)
	{
		// Receives zero or negative amounts from ChangeBloodLevel and SetComboActive, so the level
		// only falls here, and it clamps at zero.
		currentBloodLevel += a_amount;
		
		if(currentBloodLevel < 0f)
		{
			currentBloodLevel = 0f;
		}
		
		// A special weapon stays only while the start x plus blood reaches its activation x.
		// Example: gnome activation 60, blood 75, then a 20 cost leaves 55 < 60, so the weapon
		// drops to 1.
		switch(currentWeapon)
		{
		case 2:
			if((bloodLevelStartPos.x + currentBloodLevel) < gnomeActivationPos.x)
			{
				currentWeapon = 1;
			}
			break;
			
		case 3:
			if((bloodLevelStartPos.x + currentBloodLevel) < gunActivationPos.x)
			{
				currentWeapon = 1;
			}
			break;
			
		case 4:
			if((bloodLevelStartPos.x + currentBloodLevel) < mowerActivationPos.x)
			{
				currentWeapon = 1;
				// Dropping out of the mower also tells the trail to remove the mower.
				trail.DestroyMower();
			}
			break;
			
		case 5:
			if((bloodLevelStartPos.x + currentBloodLevel) < nukeActivationPos.x)
			{
				currentWeapon = 1;
			}
			break;
			
		// Weapon 1 and any id outside 2 to 5 end up set to 1.
		default:
			currentWeapon = 1;
			break;
		}
	}
	
	public void ShakeDefenceObject()
	{
		defenceScript.StartShake();
	}

	public int GetMapType()
	{
		return mapType;
	}

	public void SetMapType(int a_mapType)
	{
		// Also writes to Manager, so Setup's later read and this object agree.
		mapType = a_mapType;
		Manager.Instance().SetMapType(mapType);
	}

	public int GetGameType()
	{
		return gameType;
	}
	
	public void SetGameType(int a_gameType)
	{
		// Also writes to Manager, so Setup reads the same game type.
		gameType = a_gameType;
		Manager.Instance().SetGameType(gameType);
	}
	
	public int GetLevel()
	{
		return level;
	}

	public void SetLevel(int a_level)
	{
		// Setup passes level to Manager.Setup, so SetLevel must come before Setup to change which
		// level loads.
		level = a_level;
	}
	
	public void SetComboActive(bool isActive)
	{
		// Opening a combo only sets the flag; closing it settles all that was banked. The flag is
		// cleared first, so the AddPoints and ChangeBloodLevel calls below go straight to score
		// and blood and do not feed the combo totals again.
		comboActive = isActive;
		
		if(!comboActive)
		{
			// reset hounds...
			if(houndKills > 0)
			{
				Debug.Log("hound kills: " + houndKills.ToString());
				Debug.Log("pack size: " + packSize.ToString());

				// Only a pack killed in full pays a bonus. comboPointsTotal is added again, so a
				// pack of 3 killed with KillHound during the combo adds 3 more points. packSize
				// and houndKills are zeroed only when at least one hound died.
				if(houndKills == packSize)
				{
		    		AddPoints(comboPointsTotal * 1);
		    		CreatePackKillWord();
					CreateRandomSplat();
				}
				
				// reset
				packSize = 0;
				houndKills = 0;
			}

			// Combos of 3 or more hits pay out. If every hit also banked blood, the banked blood
			// is doubled: 4 hits banking 5 each give 40 instead of 20.
			if(comboCount >= 3)
			{
				if(comboCount == bloodZombieCount)
				{
					ChangeBloodLevel(2f * comboBloodTotal);
					comboBloodTotal = 0f;
				}
				else
				{
					ChangeBloodLevel(comboBloodTotal);
					comboBloodTotal = 0f;
				}
				
				// reset points
				comboPointsTotal = 0;
				
				// Payout tiers: 3 to 4 hits give +10, 5 to 6 give +20, exactly 10 gives +100 and
				// the unlock, and 7 to 9 or 11 and above give +50. The first two tiers pick one of
				// two words with Random.Range(0, 2), which returns 0 or 1.
				if(comboCount >= 3 && comboCount <= 4)
				{
					AddPoints(10);
					
					int random = Random.Range(0, 2);
					
					switch(random)
					{
					case 0:
						CreateJuiceWord();
						break;
						
					case 1:
						CreateGroovyWord();
						break;
					}
				}
				
				if(comboCount >= 5 && comboCount <= 6)
				{
					AddPoints(20);
					
					int random = Random.Range(0, 2);
					
					switch(random)
					{
					case 0:
						CreateGraveyardWord();
						break;
						
					case 1:
						CreateMonsterWord();
						break;
					}
				}
				else if(comboCount == 10)
				{
					AddPoints(100);
					CreateSiikWord();
					
					// achievement stuff
					if(!siikDadUnlocked)
					{
						Manager.Instance().UnlockSiikDad();
						siikDadUnlocked = true;
					}
				}
				else if(comboCount >= 7)
				{
					AddPoints(50);
					CreateSlaughterWord();
				}
				
				CreateRandomSplat();
			}
			
			// For combos of 3 or more, the total is already zero here. Zero is not positive, so
			// ChangeBloodLevel sends it to RemoveBlood, which keeps the level but still rechecks
			// the weapon threshold. Shorter combos get their banked blood here without doubling.
			ChangeBloodLevel(comboBloodTotal);
			
			// Clears every combo tally so the next combo starts from nothing.
			comboCount = 0;
			bloodZombieCount = 0;
			comboBloodTotal = 0f;
			comboPointsTotal = 0;
		}
	}
	#endregion

	#region Protected Functions:
	/// <summary>
	/// For 800x480 this gives x within plus or minus 320 and y from -120 to 192. z is fixed at
	/// -240, which is minus half of SCREEN_HEIGHT with integer division. Words and splats use this
	/// to land inside the middle of the screen.
	/// </summary>
	protected Vector3 randomScreenPos()
	{
		// width
		float tempWidth = Random.Range(	-1f * (SCREEN_WIDTH/2 - SCREEN_WIDTH * 0.1f),
										SCREEN_WIDTH/2 - SCREEN_WIDTH * 0.1f);
		
		// height
		float tempHeight = Random.Range(-1f * (SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.25f),
										SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.1f);
		
		float tempLeaveX = -1 * (SCREEN_HEIGHT/2);
		
		return new Vector3(tempWidth, tempHeight, tempLeaveX);
	}

	public void PauseGame()
	{
		isPaused = true;
		Manager.Instance().gamePaused = true;
	}

	public void UnpauseGame()
	{
		isPaused = false;
		Manager.Instance().gamePaused = false;
	}

	public void PauseButtonPressed()
	{
		// The pause screen slides in only when the game is not already paused. A second press
		// while paused does nothing.
		if(!isPaused)
		{
			// pause game
			PauseGame();
			
			// pause screen
			pauseScreen.transform.localPosition = new Vector3(-8.85f, pauseScreen.transform.localPosition.y, pauseScreen.transform.localPosition.z);
		}
	}
	
	public void PlayButtonPressed()
	{
		// Unpauses without checking the current state, and moves the pause screen out to x 1800.
		UnpauseGame();
		
		// pause screen
		pauseScreen.transform.localPosition = new Vector3(1800f, pauseScreen.transform.localPosition.y, pauseScreen.transform.localPosition.z);
	}

	public bool GetIsPaused()
	{
		return isPaused;
	}

	public void SetPackSize(int a_packSize)
	{
		// Stored for the hound check in SetComboActive(false), which compares houndKills with it
		// and then zeroes both.
		packSize = a_packSize;
	}

	/// <summary>
	/// Each hound is worth 1 point, which also counts toward an open combo, and one kill toward
	/// packSize.
	/// </summary>
	public void KillHound()
	{
		// add player
		AddPoints(1);

		// add
		houndKills++;
	}

	private void CreateRandomSplat()
	{
		// Random.Range(0, 2) returns only 0 or 1, so a splatter appears half the time and the
		// default case is never reached.
		int random = Random.Range(0, 2);
		
		switch(random)
		{
			// screen splatter
			case 0:
				CreateScreenSplatter();
				break;
				
			case 1:
				break;
				
			default:
				CreateScreenSplatter();
				break;
		}
	}
	
	private void CreateJuiceWord()
	{
		// Reuses the first idle word when there is one and moves it to a randomScreenPos. With the
		// pool empty, a new word is instantiated at such a position. Either way it joins the
		// active list until DeactivateJuicyCombo hands it back. The other Create methods below
		// follow the same pattern with their own lists.
		if(juicyList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(juicyPrefab, randomScreenPos(), Quaternion.identity);
			ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
			juicyActiveList.Add(tempWord);
		}
		else
		{
			juicyActiveList.Add(juicyList[0]);
			juicyList.Remove(juicyList[0]);
			
			juicyActiveList[juicyActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}
	
	private void CreateGroovyWord()
	{
		if(groovyList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(groovyPrefab, randomScreenPos(), Quaternion.identity);
			ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
			groovyActiveList.Add(tempWord);
		}
		else
		{
			groovyActiveList.Add(groovyList[0]);
			groovyList.Remove(groovyList[0]);
			
			groovyActiveList[groovyActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}

	private void CreatePackKillWord()
	{
		// Called only when a combo close finds that every hound of the pack was killed.
		if(packKillList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(packKillPrefab, randomScreenPos(), Quaternion.identity);
			ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
			packKillActiveList.Add(tempWord);
		}
		else
		{
			packKillActiveList.Add(packKillList[0]);
			packKillList.Remove(packKillList[0]);
			
			packKillActiveList[packKillActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}
	
	private void CreateGraveyardWord()
	{
		if(graveyardList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(graveyardPrefab, randomScreenPos(), Quaternion.identity);
			ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
			graveyardActiveList.Add(tempWord);
		}
		else
		{
			graveyardActiveList.Add(graveyardList[0]);
			graveyardList.Remove(graveyardList[0]);
			
			graveyardActiveList[graveyardActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}

	private void CreateMonsterWord()
	{
		if(monsterList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(monsterMashPrefab, randomScreenPos(), Quaternion.identity);
			ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
			monsterActiveList.Add(tempWord);
		}
		else
		{
			monsterActiveList.Add(monsterList[0]);
			monsterList.Remove(monsterList[0]);
			
			monsterActiveList[monsterActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}

	private void CreateSiikWord()
	{
		// Reached only by a combo of exactly 10 hits.
		if(siikList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(siikDadPrefab, randomScreenPos(), Quaternion.identity);
			ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
			siikActiveList.Add(tempWord);
		}
		else
		{
			siikActiveList.Add(siikList[0]);
			siikList.Remove(siikList[0]);
			
			siikActiveList[siikActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}
	
	private void CreateSlaughterWord()
	{
		// Used for combos of 7 to 9 hits and for 11 hits or more.
		if(slaughterList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(slaughterhousePrefab, randomScreenPos(), Quaternion.identity);
			ComboWordController tempWord = tempPrefab_compo.GetComponent<ComboWordController>();
			slaughterActiveList.Add(tempWord);
		}
		else
		{
			slaughterActiveList.Add(slaughterList[0]);
			slaughterList.Remove(slaughterList[0]);
			
			slaughterActiveList[slaughterActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}
	
	private void CreateScreenSplatter()
	{
		// Same reuse-or-instantiate pattern as the words, using the splat pools;
		// DeactivateScreenSplatter hands it back.
		if(screenSplatList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(splat3Prefab, randomScreenPos(), Quaternion.identity);
			ScreenSplatController tempSplat = tempPrefab_compo.GetComponent<ScreenSplatController>();
			screenSplatActiveList.Add(tempSplat);
		}
		else
		{
			screenSplatActiveList.Add(screenSplatList[0]);
			screenSplatList.Remove(screenSplatList[0]);
			
			screenSplatActiveList[screenSplatActiveList.Count - 1].SetPosition(randomScreenPos());
		}
	}
	
	protected int CalculateMaxHeight()
	{
		// 480/2 is integer 240; 240 - 48 gives 192.
		float maxHeight = (SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.1f);
		return (int)maxHeight;
	}
	
	protected int CalculateMinHeight()
	{
		// (240 - 120) negated gives -120, so zombie heights run from -120 up to 192.
		float minHeight = (SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.25f) * -1f;
		return (int)minHeight;
	}
	
	protected int CalculateMinHorizValue()
	{
		// (400 - 80) negated gives -320.
		float minHorizValue = (SCREEN_WIDTH/2 - SCREEN_WIDTH * 0.1f) * -1f;
		return (int)minHorizValue;
	}
	
	protected int CalculateMaxHorizValue()
	{
		// 400 - 80 gives 320; the dogs use this with the value above as their horizontal bounds.
		float maxHorizValue = (SCREEN_WIDTH/2 - SCREEN_WIDTH * 0.1f);
		return (int)maxHorizValue;
	}

	public void DeactivateGenericZombie(ZombieController zombie)
	{
		// Undoes GenerateGenericZombie: groupSize drops, the instance goes back to the end of its
		// pool and off the shared active list, and then it is hidden. Callers must pass a zombie
		// of this type, because nothing checks which prefab it came from.
		groupSize--;

		// add inactive zombie
		genericZombieList.Add(zombie);
		
		// remove active zombie
		activeZombies.Remove(zombie);

		// it disappears!
		zombie.gameObject.active = false;
	}

	public void DeactivateBimboZombie(ZombieController zombie)
	{
		// Same as the generic version, returning the zombie to the bimbo pool.
		groupSize--;

		// add inactive zombie
		bimboZombieList.Add(zombie);

		// remove active zombie
		activeZombies.Remove(zombie);

		// it disappears!
		zombie.gameObject.active = false;
	}

	public void DeactivatePunkZombie(ZombieController zombie)
	{
		// Same as the generic version, returning the zombie to the punk pool.
		groupSize--;

		// add inactive zombie
		punkZombieList.Add(zombie);

		// remove active zombie
		activeZombies.Remove(zombie);

		// it disappears!
		zombie.gameObject.active = false;
	}

	public void DeactivateStudentZombie(ZombieController zombie)
	{
		groupSize--;

		studentZombieList.Add(zombie);
		activeZombies.Remove(zombie);
		zombie.gameObject.active = false;
	}

	public void DeactivateFatZombie(ZombieController zombie)
	{
		groupSize--;

		fatZombieList.Add(zombie);
		activeZombies.Remove(zombie);
		zombie.gameObject.active = false;
	}

	public void DeactivateFastZombie(ZombieController zombie)
	{
		// Fast zombies were never counted in groupSize, so it is not lowered here.
		fastZombieList.Add(zombie);
		activeZombies.Remove(zombie);
		zombie.gameObject.active = false;
	}

	public void DeactivateDoggyZombie(DoggyController doggy)
	{
		//not a group
		currentDoggyCount--;

		// Mirrors GenerateDoggyZombie, which raised currentDoggyCount. Dogs use their own active
		// list, not activeZombies.
		doggyZombieList.Add(doggy);
		doggyZombieActiveList.Remove(doggy);
		doggy.gameObject.active = false;
	}

	public void DeactivateGranny()
	{
		// The granny has no pool to return to. This turns zombie generation back on, stops the
		// warning, and lets dogs spawn again; with grannyActive false, UpdateAllZombies stops
		// updating her.
		allowZombieGen = true;

		bossWarning.Stop();

		grannyActive = false;
		doCreateDogs = true;
	}
	
	public void DeactivateJuicyCombo(ComboWordController combo)
	{
		// Same return path as the zombies: back to the idle pool, off the active list, then
		// hidden.
		juicyList.Add(combo);
		juicyActiveList.Remove(combo);
		combo.gameObject.active = false;
	}
	
	public void DeactivateGroovyCombo(ComboWordController combo)
	{
		groovyList.Add(combo);
		groovyActiveList.Remove(combo);
		combo.gameObject.active = false;
	}
	
	public void DeactivateGraveyardCombo(ComboWordController combo)
	{
		graveyardList.Add(combo);
		graveyardActiveList.Remove(combo);
		combo.gameObject.active = false;
	}
	
	public void DeactivatePackKillCombo(ComboWordController combo)
	{
		packKillList.Add(combo);
		packKillActiveList.Remove(combo);
		combo.gameObject.active = false;
	}

	public void DeactivateMonsterCombo(ComboWordController combo)
	{
		monsterList.Add(combo);
		monsterActiveList.Remove(combo);
		combo.gameObject.active = false;
	}

	public void DeactivateSlaughterCombo(ComboWordController combo)
	{
		slaughterList.Add(combo);
		slaughterActiveList.Remove(combo);
		combo.gameObject.active = false;
	}

	public void DeactivateSiikCombo(ComboWordController combo)
	{
		siikList.Add(combo);
		siikActiveList.Remove(combo);
		combo.gameObject.active = false;
	}

	public void DeactivateScreenSplatter(ScreenSplatController controller)
	{
		screenSplatList.Add(controller);
		screenSplatActiveList.Remove(controller);
		controller.gameObject.active = false;
	}

	protected void EvacuateDogs()
	{
		// Only tells each dog to leave. The dogs stay in the active list until
		// DeactivateDoggyZombie is called for them.
		for(int i = 0; i < doggyZombieActiveList.Count; i++)
		{
			doggyZombieActiveList[i].Leave();
		}
	}
	
	/// <summary>
	/// Returns a round that Setup already built to its start state without rebuilding any pool, and
	/// restarts the countdown at the end. Unlike Setup, it does not reread the game type from
	/// Manager, and it zeroes the local score and blood without touching Manager's stored values.
	/// </summary>
	public void ResetLevel()
	{
		// pause screen
		pauseScreen.transform.localPosition = new Vector3(1800, pauseScreen.transform.localPosition.y, pauseScreen.transform.localPosition.z);
		
		// clear fade
		fadeInScreen.SetColor(new Color(129f,255f,255f,0f));

		// The fade colour gets an alpha of zero, and the survival fade panel goes to its offscreen
		// position.
		survivalFadeIn.transform.localPosition = fallbackOffscreenPos;
		
		// time is up
		timeUp = false;
		
		// end screen
		endScreenActive = false;

		// tutorial stuff
		isHidingTutorials = false;

		tutorialImage1.transform.localPosition = tutorial1ScreenPos;
		tutorialImage2.transform.localPosition = tutorial2ScreenPos;
		screenDarkener.transform.localPosition = screenDarkenerScreenPos;
		
		// resets end game zombie's position
		endGameZombieController.Reset();
		
		//camera positions
		mainCamera.transform.position = new Vector3(0f,0f,-500f);
		HUDCamera.gameObject.active = true;

		// Survival forces the outdoor map and stores that in Manager. It also unhides gun and
		// nuke, which an indoor Setup had switched off. Each branch sets both the active flag and
		// SetActiveRecursively, so the camera's children follow.
		if(gameType == 0)
		{
			mapType = 0;
			Manager.Instance().SetMapType(0);
			
			InsideBackgroundCamera.transform.position = new Vector3(0f, 2000f, 0f);
			InsideBackgroundCamera.gameObject.active = false;
			InsideBackgroundCamera.gameObject.SetActiveRecursively(false);
			
			BackgroundCamera.transform.position = new Vector3(0f, 0f, 0f);
			BackgroundCamera.gameObject.active = true;
			BackgroundCamera.gameObject.SetActiveRecursively(true);

			gunButton.Hide(false);
			nukeButton.Hide(false);
		}
		else if(mapType == 0)
		{
			InsideBackgroundCamera.transform.position = new Vector3(0f, 2000f, 0f);
			InsideBackgroundCamera.gameObject.active = false;
			InsideBackgroundCamera.gameObject.SetActiveRecursively(false);
			
			BackgroundCamera.transform.position = new Vector3(0f, 0f, 0f);
			
			BackgroundCamera.gameObject.active = true;
			BackgroundCamera.gameObject.SetActiveRecursively(true);
		}
		else
		{
			InsideBackgroundCamera.transform.position = new Vector3(0f, 0f, 0f);
			
			InsideBackgroundCamera.gameObject.active = true;
			InsideBackgroundCamera.gameObject.SetActiveRecursively(true);
			
			BackgroundCamera.transform.position = new Vector3(0f, 2000f, 0);
			
			BackgroundCamera.gameObject.active = false;
			BackgroundCamera.gameObject.SetActiveRecursively(false);
		}

		// time text
		timeTextSizeChanged = false;
		// Puts the timer and life texts back to size 48, white and their normal positions, and
		// clears the flags that record a size change.
		timeText.SetCharacterSize(48f);
		timeText.SetColor(normalColour);
		timeText.transform.position = timeTextPosition;
		
		// life text
		lifeTextSizeChanged = false;
		lifeText.SetCharacterSize(48f);
		lifeText.SetColor(normalColour);
		lifeText.transform.localPosition = lifeTextPosition;

		// zombie/weapons
		allowZombieGen = true;
		
		macheteActive = true;
		gnomeActive = gunActive = mowerActive = nukeActive = false;
		
		macheteStateChanged = true;
		gnomeStateChanged = gunStateChanged = mowerStateChanged = nukeStateChanged = false;
		
		// MISC
		// pause game at first :)
		PauseGame();
		
		endGame = false;
		
		// score
		currentScore = 0;
		
		// life
		currentLife = Manager.Instance().life;

		isPaused = true;
		Manager.Instance().gamePaused = true;
		
		//doggies
		currentDoggyCount = 0;
		
		//misc
		endGame = false;
		
		grannyMade = false;
		doggyMade = false;
		
		fadeInTime = 2.5f;
		currentFadeInTimer = fadeInTime;
		
		//timer
		gameTime = 0f;
		
		zombieCountdown = Random.Range(0.8f, 0.2f);
		
		// COMBOS
		// Vars
		comboCount = 0;
		comboActive = false;
		
		// Blood stuff
		bloodZombieCount = 0;
		comboPointsTotal = 0;

		pauseZombieGenerationTime = currentPauseZombieGenerationTime = 4f;
		pauseZombieGeneration = false;

		grannyGenerationTimer = currentGrannyGenTime = 30f;
		doCreateGranny = false;

		// HUD
		currentBloodLevel = 0f;
		// Blood returns to zero here only. Manager's stored blood keeps its old value until
		// SaveGame writes the new one.
		currentZombieKills = 0;
		Manager.Instance().ResetCurrentZombieKills();

		//achievement stuff
		currentTraineeKills = 0;
		currentFatKills = 0;
		currentGrannyKills = 0;
		currentCatKills = 0;
		currentDoggyKills = 0;

		// Restores the end game countdown from endGameTimer, which Setup set to 1.
		currentEndGameTime = endGameTimer;

		if(gameType == 1)
		{
			currentTime = 90;
			timeText.Text = currentTime.ToString();
		}
		else
		{
			timeText.Hide(true);
		}

		// kill all active zombies
		for(int j = 0; j < activeZombies.Count; j++)
		{
			// Each live zombie is moved to x -750, beyond the left edge of the 800-wide area,
			// before KillZombie(5, true) runs on it.
			activeZombies[j].transform.position = new Vector3(-750f, 0f, 0f);

			activeZombies[j].KillZombie(5, true);
		}
		
		// Dogs are told to leave, the trail removes all gnomes, and the single granny resets in
		// place.
		EvacuateDogs();
		trail.DeactivateAllGnomes();
		
		grannyZombie.Reset();

		// The tap prompt comes back before the countdown starts; StartGamePressed hides it again.
		tapText.Hide(false);
		// start countdown
		countdown.StartCountdown();
	}
	
	// SPAWNING FUNCTIONS
	// generic
	protected void GenerateGenericZombie()
	{
		// A new instance is given the height band itself, because only pooled ones got it in
		// Setup. A reused one is switched on and given only a new start position.
		groupSize++;

		if(genericZombieList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(genericZombiePrefab);
			ZombieController tempZombie = tempPrefab_compo.GetComponent<ZombieController>();
			
			//custom script stuffs
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			tempZombie.SetStartPosition(GetRandomStartingPos());

			// New instances are switched on before they join activeZombies, just like reused ones.
			tempPrefab_compo.active = true;
			
			// add to active zombie
			activeZombies.Add(tempZombie);
		}
		else
		{
			// make it active
			genericZombieList[0].gameObject.active = true;
			
			// custom scrippt stuffs
			genericZombieList[0].SetStartPosition(GetRandomStartingPos());
			
			// spawn
			activeZombies.Add(genericZombieList[0]);
			
			// remove inactive plz
			genericZombieList.Remove(genericZombieList[0]);
		}
	}
	
	// bimbo
	protected void GenerateBimboZombie()
	{
		groupSize++;

		if(bimboZombieList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(bimboZombiePrefab);
			ZombieController tempZombie = tempPrefab_compo.GetComponent<ZombieController>();
			
			// NEW
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			tempZombie.SetStartPosition(GetRandomStartingPos());
			
			// set up
			tempZombie.gameObject.active = true;
			
			activeZombies.Add(tempZombie);
		}
		else
		{
			// activate it
			bimboZombieList[0].gameObject.active = true;
			
			bimboZombieList[0].SetStartPosition(GetRandomStartingPos());
			
			// spawn
			activeZombies.Add(bimboZombieList[0]);
			
			// remove inactive plz
			bimboZombieList.Remove(bimboZombieList[0]);
		}
	}
	
	// punk
	protected void GeneratePunkZombie()
	{
		groupSize++;

		if(punkZombieList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(punkZombiePrefab);
			ZombieController tempZombie = tempPrefab_compo.GetComponent<ZombieController>();
			
			//custom script stuffs
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			tempZombie.SetStartPosition(GetRandomStartingPos());
			
			// set up
			tempZombie.gameObject.active = true;
			
			// add to active zombie
			activeZombies.Add(tempZombie);
		}
		else
		{
			// make it active
			punkZombieList[0].gameObject.active = true;
			
			punkZombieList[0].SetStartPosition(GetRandomStartingPos());
			
			// spawn
			activeZombies.Add(punkZombieList[0]);
			
			// remove inactive plz
			punkZombieList.Remove(punkZombieList[0]);
		}
	}
	
	// student
	protected void GenerateStudentZombie()
	{
		groupSize++;

		if(studentZombieList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(studentZombiePrefab);
			ZombieController tempZombie = tempPrefab_compo.GetComponent<ZombieController>();
			
			//custom script stuffs
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			tempZombie.SetStartPosition(GetRandomStartingPos());
			
			// set up
			tempZombie.gameObject.active = true;
			
			// add to active zombie
			activeZombies.Add(tempZombie);
		}
		else
		{
			// make it active
			studentZombieList[0].gameObject.active = true;
			
			// custom script stuffs
			studentZombieList[0].SetStartPosition(GetRandomStartingPos());
			
			// spawn
			activeZombies.Add(studentZombieList[0]);
			studentZombieList.Remove(studentZombieList[0]);
		}
	}
	
	// fat
	protected void GenerateFatZombie()
	{
		groupSize++; 

		if(fatZombieList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(fatZombiePrefab);
			ZombieController tempZombie = tempPrefab_compo.GetComponent<ZombieController>();
			
			//custom script stuffs
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			tempZombie.SetStartPosition(GetRandomStartingPos());
			
			// set up
			tempZombie.gameObject.active = true;
			
			// add to active zombie
			activeZombies.Add(tempZombie);
		}
		else
		{
			// make it active
			fatZombieList[0].gameObject.active = true;
			
			// custom script stuffs
			fatZombieList[0].SetStartPosition(GetRandomStartingPos());
			
			// spawn
			activeZombies.Add(fatZombieList[0]);
			
			// remove inactive plz
			fatZombieList.Remove(fatZombieList[0]);
		}
	}
	
	// fast
	protected void GenerateFastZombie()
	{
		// note, can't be in group
		if(fastZombieList.Count == 0)
		{
			// Same steps as the other spawners, except that fast zombies are kept out of
			// groupSize.
			GameObject tempPrefab_compo = (GameObject) Instantiate(fastZombiePrefab);
			ZombieController tempZombie = tempPrefab_compo.GetComponent<ZombieController>();
			
			//custom script stuffs
			tempZombie.SetMaxAndMinHeight(CalculateMaxHeight(), CalculateMinHeight());
			tempZombie.SetStartPosition(GetRandomStartingPos());
			
			// set up
			tempZombie.gameObject.active = true;
			
			// add to active zombie
			activeZombies.Add(tempZombie);
		}
		else
		{
			// make it active
			fastZombieList[0].gameObject.active = true;
			
			fastZombieList[0].SetStartPosition(GetRandomStartingPos());
			
			// spawn
			activeZombies.Add(fastZombieList[0]);
			
			// remove inactive plz
			fastZombieList.Remove(fastZombieList[0]);
		}
	}
	
	// doggy
	protected void GenerateDoggyZombie()
	{
		// NEW
		currentDoggyCount++;

		// The doggy count rises on every spawn, pooled or new, and DeactivateDoggyZombie lowers it
		// again. New dogs get the full screen rectangle, like the pooled ones in Setup.
		if(doggyZombieList.Count == 0)
		{
			GameObject tempPrefab_compo = (GameObject) Instantiate(doggyZombiePrefab);
			DoggyController tempZombie = tempPrefab_compo.GetComponent<DoggyController>();
			
			//custom script stuffs
			tempZombie.SetScreenBounds(CalculateMaxHorizValue(), CalculateMinHorizValue(), CalculateMaxHeight(), CalculateMinHeight());
			tempZombie.SetStartPosition(GetRandomStartingPos());
			
			// add to active zombie
			doggyZombieActiveList.Add(tempZombie);
		}
		else
		{
			// custom script stuffs
			doggyZombieList[0].SetStartPosition(GetRandomStartingPos());
			
			// spawn
			doggyZombieActiveList.Add(doggyZombieList[0]);
			
			// remove inactive plz
			doggyZombieList.Remove(doggyZombieList[0]);
		}
	}
	
	// granny :O
	protected void GenerateGrannyZombie()
	{
		// Does nothing while the granny is already out, so only one granny runs at a time.
		if(!grannyActive)
		{
			// granny is here
			grannyActive = true;

			// Zombie generation stays off until UpdateAllZombies sees her in position or
			// DeactivateGranny runs.
			allowZombieGen = false;

			Vector3 tempSpawnPos = GetRandomStartingPos();

			grannyZombie.SetStartPosition(tempSpawnPos);

			// A spawn x below zero is the left side, and Begin then gets true. Begin also receives
			// the spawn height minus 50.
			if(tempSpawnPos.x < 0f)
			{
				bossWarning.Begin(tempSpawnPos.y - 50f, true);
			}
			else
			{
				bossWarning.Begin(tempSpawnPos.y - 50f, false);
			}

			// Dogs are sent away as soon as the granny appears.
			EvacuateDogs();
		}
	}
	
	protected Vector3 GetRandomStartingPos()
	{
		// Map 0 spawns only on the left, with x between -500 and -800, just past the 400
		// half-width. Other maps pick a side with Random.Range(0, 2), mirroring x to 500 through
		// 800 on the right. y always spans -120 to 192, and z copies y so depth follows screen
		// height.
		if(mapType == 0)
		{
			float tempWidth = Random.Range((SCREEN_WIDTH/2 + 100f) * -1f, (SCREEN_WIDTH/2 + 400f) * -1f);
			float tempHeight = Random.Range(	(SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.25f) * -1f,
											SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.1f);
			float tempDepth = tempHeight;
			
			return new Vector3(tempWidth, tempHeight, tempDepth);
		}
		else
		{
			int leftOrRight = Random.Range(0, 2);
			
			if(leftOrRight == 0)
			{
				float tempWidth = Random.Range((SCREEN_WIDTH/2 + 100f) * -1f, (SCREEN_WIDTH/2 + 400f) * -1f);
				float tempHeight = Random.Range(	(SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.25f) * -1f,
												SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.1f);
				float tempDepth = tempHeight;
				
				return new Vector3(tempWidth, tempHeight, tempDepth);
			}
			else
			{
				float tempWidth = Random.Range((SCREEN_WIDTH/2 + 100f), (SCREEN_WIDTH/2 + 400f));
				float tempHeight = Random.Range(-1f * (SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.25f),
												SCREEN_HEIGHT/2 - SCREEN_HEIGHT * 0.1f);
				float tempDepth = tempHeight;
				
				return new Vector3(tempWidth, tempHeight, tempDepth);
			}
		}
	}

	
	/// <summary>
	/// Sends every active word of these lists its destroy request. Each word's DestroyWord hands it
	/// back and so removes it from its list, which is why each list is walked from its end.
	/// </summary>
	protected void DeactivateAllComboWords()
	{
		for(int i = juicyActiveList.Count - 1; i >= 0; i--)
		{
			juicyActiveList[i].DestroyWord();
		}

		for(int i = groovyActiveList.Count - 1; i >= 0; i--)
		{
			groovyActiveList[i].DestroyWord();
		}

		for(int i = graveyardActiveList.Count - 1; i >= 0; i--)
		{
			graveyardActiveList[i].DestroyWord();
		}

		for(int i = monsterActiveList.Count - 1; i >= 0; i--)
		{
			monsterActiveList[i].DestroyWord();
		}

		for(int i = packKillActiveList.Count - 1; i >= 0; i--)
		{
			packKillActiveList[i].DestroyWord();
		}

		for(int i = siikActiveList.Count - 1; i >= 0; i--)
		{
			siikActiveList[i].DestroyWord();
		}

		for(int i = slaughterActiveList.Count - 1; i >= 0; i--)
		{
			slaughterActiveList[i].DestroyWord();
		}
	}

	protected void GenerateForegroundObject()
	{
		// A coin flip chooses which of the two parallax pools supplies the object.
		int foreRandom = Random.Range(0, 2);

		if(foreRandom == 0)
		{
			if(availableForegroundObjects.Count == 0)
			{
				GameObject tempForePrefab = (GameObject) Instantiate(paralaxObjectPrefab);
				ParalaxForegroundScript tempForeZombie = tempForePrefab.GetComponent<ParalaxForegroundScript>();
				activeForegroundObjects.Add(tempForeZombie);
			}
			else
			{
				// Only reused objects get Init here. A freshly instantiated one goes to the active
				// list without that call.
				availableForegroundObjects[0].Init();
				activeForegroundObjects.Add(availableForegroundObjects[0]);
				availableForegroundObjects.RemoveAt(0);
			}
		}
		else
		{
			if(availableForegroundObjects2.Count == 0)
			{
				GameObject tempForePrefab2 = (GameObject) Instantiate(paralaxObjectPrefab2);
				ParalaxForegroundScript tempForeZombie2 = tempForePrefab2.GetComponent<ParalaxForegroundScript>();
				activeForegroundObjects2.Add(tempForeZombie2);
			}
			else
			{
				availableForegroundObjects2[0].Init();
				activeForegroundObjects2.Add(availableForegroundObjects2[0]);
				availableForegroundObjects2.RemoveAt(0);
			}
		}
	}

	protected void SaveGame()
	{
		// Score and blood go to Manager first, then the high score for the mode, which is survival
		// for gameType 0, otherwise outside or inside by mapType. It is replaced only when beaten,
		// and Manager.Save persists everything.
		Manager.Instance().score = currentScore;

		Manager.Instance().SetBloodLevel(currentBloodLevel);

		if(gameType == 0)
		{
			if(currentScore > Manager.Instance().survivalHighScore)
			{
				Manager.Instance().survivalHighScore = currentScore;
			}
		}
		else
		{
			if(mapType == 0)
			{
				if(currentScore > Manager.Instance().outsideHighscore)
				{
					Manager.Instance().outsideHighscore = currentScore;
				}
			}
			else
			{
				if(currentScore > Manager.Instance().insideHighscore)
				{
					Manager.Instance().insideHighscore = currentScore;
				}
			}
		}
		
		
		Manager.Instance().Save();
	}

	protected void PlayRandomZombieSound()
	{
		// The integer range gives 0 to 7. A draw of 0 matches no case and plays nothing, and a
		// sound that is still playing is not restarted.
		int randomSound = Random.Range(0, 8);
		
		switch(randomSound)
		{
			case 1:
				if(!zombieSound1.isPlaying)
				{
					zombieSound1.Play();
				}
				break;
				
			case 2:
				if(!zombieSound2.isPlaying)
				{
					zombieSound2.Play();
				}
				break;
				
			case 3:
				if(!zombieSound3.isPlaying)
				{
					zombieSound3.Play();
				}
				break;
				
			case 4:
				if(!zombieSound4.isPlaying)
				{
					zombieSound4.Play();
				}
				break;
				
			case 5:
				if(!zombieSound5.isPlaying)
				{
					zombieSound5.Play();
				}
				break;
				
			case 6:
				if(!zombieSound6.isPlaying)
				{
					zombieSound6.Play();
				}
				break;
				
			case 7:
				if(!zanZombie.isPlaying)
				{
					zanZombie.Play();
				}
				break;
		}
	}

	protected void UpdateSplattersAndCombos()
	{
		// Update words and splatter

		// juicy
		for(int i = 0; i < juicyActiveList.Count; i++)
		{
			// Null entries are skipped, not removed, so a destroyed instance stays in its list.
			if(juicyActiveList[i] != null)
			{
				juicyActiveList[i].PrivateUpdate();
			}
		}
		
		// groovy
		for(int i = 0; i < groovyActiveList.Count; i++)
		{
			if(groovyActiveList[i] != null)
			{
				groovyActiveList[i].PrivateUpdate();
			}
		}
		
		// pack kill
		for(int i = 0; i < packKillActiveList.Count; i++)
		{
			if(packKillActiveList[i] != null)
			{
				packKillActiveList[i].PrivateUpdate();
			}
		}
		
		// monster mash
		for(int i = 0; i < monsterActiveList.Count; i++)
		{
			if(monsterActiveList[i] != null)
			{
				monsterActiveList[i].PrivateUpdate();
			}
		}

		// graveyard
		for(int i = 0; i < graveyardActiveList.Count; i++)
		{
			if(graveyardActiveList[i] != null)
			{
				graveyardActiveList[i].PrivateUpdate();
			}
		}
		
		// siik dad
		for(int i = 0; i < siikActiveList.Count; i++)
		{
			if(siikActiveList[i] != null)
			{
				siikActiveList[i].PrivateUpdate();
			}
		}
		
		// slaughterhouse
		for(int i = 0; i < slaughterActiveList.Count; i++)
		{
			if(slaughterActiveList[i] != null)
			{
				slaughterActiveList[i].PrivateUpdate();
			}
		}

		// splatter
		for(int i = 0; i < screenSplatActiveList.Count; i++)
		{
			if(screenSplatActiveList[i] != null)
			{
				screenSplatActiveList[i].PrivateUpdate();
			}
		}

		// After the words and splats, the trail updates its own splatters.
		trail.UpdateSplatters();
	}
	
	protected void UpdateAllZombies()
	{
		// Zombies update in list order, then dogs, then the granny while she is active.
		for(int i = 0; i < activeZombies.Count; i++)
		{
			if(activeZombies[i] != null)
			{
				activeZombies[i].PrivateUpdate();
			}
		}

		// doggies
		for(int i = 0; i < doggyZombieActiveList.Count; i++)
		{
			// if active, update
			if(doggyZombieActiveList[i] != null)
			{
				doggyZombieActiveList[i].PrivateUpdate();
			}
		}

		// granny
		if(grannyActive)
		{
			// update granny...
			grannyZombie.PrivateUpdate();
			
			// update warning?
			if(!grannyZombie.GetIsInPosition())
			{
				// The warning animates only while the granny is still coming in. Once
				// GetIsInPosition is true, zombie generation resumes and the warning stops, and
				// this repeats on every call while she stays active.
				bossWarning.PrivateUpdate();
			}
			else
			{
				allowZombieGen = true;
				bossWarning.Stop();
			} 
		}
	}

	public void StartGamePressed()
	{
		// Hides the tap prompt and hands control to the countdown.
		tapText.Hide(true);
		countdown.Activate();
	}
	#endregion
}
