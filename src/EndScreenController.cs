/*
 * Runs the results screen: SetUp reads the round's score, kill counts and best score for the game
 * type and map from Manager, submits leaderboard entries and plays the rank-up feedback once.
 * PrivateUpdate then counts the shown score up at 500 per second with a tick every 0.1 seconds,
 * reveals the over-9000 and best-score popups as the count passes them, and slides the collections
 * panel on or off screen. Buttons skip the count, open the panel, return to the menu scene or open
 * the dashboard.
 */
using UnityEngine;

public class EndScreenController : MonoBehaviour 
{
	public SpriteText scoreText;
	public SpriteText highScoreText;
	public PackedSprite over9000;
	public SpriteText highscorePopup;
	
	public SpriteText killCountText;
	public SpriteText currentKillText;
	
	public GameObject collectionsScreen;
	
	public GameObject replayButton;
	public GameObject OpenFeintButton;
	public GameObject menuButton;
	
	public AudioSource rankUpSound;
	
	private bool playedRankUpSound;
	private bool highscoreShown;
	
	private float currentScoreCount;
	
	private int score;
	private int highscore;
	
	private float scoreSoundTimer;
	private float currentScoreSoundTime;
	
	private AudioSource sound;
	
	private int gameType;
	
	private int totalZombieKills;
	private int currentZombieKills;
	
	private bool didRankUp;
	
	public SpriteText rankUpText;
	private rankUpTextController rankController;
	
	private bool doMoveCollectionsOnscreen;
	private bool doMoveCollectionsOffscreen;
	private Vector3 collectionsScreenPos;
	private Vector3 collectionsOffscreenPos;
	
	public GameObject loadingScreen;
	private bool doCountUp;
	
	void Start () 
	{
		playedRankUpSound = false;
		rankController = rankUpText.GetComponent<rankUpTextController>();
		
		collectionsScreenPos = new Vector3(877.9681f, 0f, -65);
		collectionsOffscreenPos = new Vector3(2000, 0, -65);

	}
	
	public void SetUp ()
	{
		doCountUp = true;
		
		
		rankUpText.Hide(true);
		
		highscoreShown = false;
		highscorePopup.Hide(true);
		doMoveCollectionsOnscreen = false;
		doMoveCollectionsOffscreen = false;
		over9000.Hide(true);
		
		score = Manager.Instance().score;
		
		// Game type 0 reads the survival best, and type 1 picks the outside or inside best by map
		// type; a new best or a tie submits to that mode's leaderboard.
		switch (Manager.Instance().GetGameType())
		{
		case 0:
			highscore = Manager.Instance().survivalHighScore;
			if (score >= highscore)
			{
				Manager.Instance().openFeint.SubmitHighScore(highscore, string.Empty, Manager.Instance().survivalLeaderboardID, false ); 
			}
			break;
		case 1:
			if (Manager.Instance().GetMapType() == 0)
			{
				highscore = Manager.Instance().outsideHighscore;
				if (score >= highscore)
				{
					Debug.Log ("Send new highscore to OF");
					Manager.Instance().openFeint.SubmitHighScore(highscore, string.Empty, Manager.Instance().outsideFreakoutLeaderboardID, false); 
				}
			}
			else
			{
				highscore = Manager.Instance().insideHighscore;
				if (score >= highscore)
				{
					Manager.Instance().openFeint.SubmitHighScore(highscore, string.Empty, Manager.Instance().insideFreakoutLeaderboardID, false); 
				}
			}
			break;
		}
		
		
		highScoreText.Text = "B E S T : " + highscore.ToString();
		
		currentScoreCount = 0;
		
		// The unlock uses the final score, while the badge below appears only once the count
		// passes 9000.
		if (score > 9000)
		{
			Manager.Instance().UnlockOver9000();	
		}
		
		totalZombieKills = Manager.Instance().GetTotalZombieKills();
		currentZombieKills = Manager.Instance().GetCurrentZombieKills();
		
		killCountText.Text = "TOTAL ZOMBIES JUICED " + totalZombieKills.ToString();
		// The kill total is submitted on every results screen, not only on a record.
		Manager.Instance().openFeint.SubmitHighScore(totalZombieKills, "Zombies Killed: " + totalZombieKills.ToString(), Manager.Instance().totalJuicedLeaderboardID, true); 
		
		currentKillText.Text = "ZOMBIES JUICED THIS ROUND " + currentZombieKills.ToString();
		
		
		scoreSoundTimer = currentScoreSoundTime = 0.1f;
		
		sound = GetComponent<AudioSource>();
	
		gameType = Manager.Instance().GetGameType();
		
		didRankUp = Manager.Instance().GetDidRankUp();
		
		// Manager's rank-up flag is cleared here, so the rank-up text and sound play only for the
		// round that earned them.
		if (didRankUp)
		{
			rankController.Activate();
			Manager.Instance().ResetDidRankUp();
			rankUpSound.Play();
		}
	}
	
	public void PrivateUpdate ()
	{
		// Example: a score of 1000 takes about 2 seconds at 500 per second and plays about 20
		// ticks.
		if (currentScoreCount < score && doCountUp)
		{
			currentScoreSoundTime -= Time.deltaTime;
			if (currentScoreSoundTime <= 0f)
			{
				currentScoreSoundTime = scoreSoundTimer;
				sound.Play();
			}
			
			if (gameType == 0)
			{
				currentScoreCount += Time.deltaTime * 500;
			}
			else
			{
				currentScoreCount += Time.deltaTime * 500;
			}
			
			scoreText.Text = "S C O R E : " + ((int)currentScoreCount).ToString();
		}
		else
		{
			// Once the count reaches the score, or SkipCountUp has run, doCountUp stays false
			// until SetUp and the exact score is shown each frame.
			doCountUp = false;
			currentScoreCount = score;
			scoreText.Text = "S C O R E : " + ((int)currentScoreCount).ToString();
		}
		
		if (currentScoreCount == 0)
		{
			scoreText.Text = "S C O R E : " + ((int)currentScoreCount).ToString();
		}
	
		
		if (currentScoreCount > 9000)
		{
			over9000.Hide(false);
		}
		
		// Tests the shown count, so the best-score popup appears as the count passes the stored
		// best; with both at 0 it shows at once.
		if (currentScoreCount >= highscore && ! highscoreShown)
		{
			highscorePopup.Hide(false);
		}
		
		if (didRankUp)
		{
			rankController.PrivateUpdate();
		}
		
		if (doMoveCollectionsOnscreen)
		{
			Debug.Log ("Do Move Collections On Screen");
			// The panel moves left at 6000 per second until it passes the target x, then snaps
			// onto it so any overshoot is undone.
			if (collectionsScreen.transform.position.x < collectionsScreenPos.x)
			{
				Debug.Log("screen in position: " + collectionsScreen.transform.position.ToString());
				collectionsScreen.transform.position = collectionsScreenPos;
				doMoveCollectionsOnscreen = false;
			}
			else
			{
				collectionsScreen.transform.Translate(Vector3.left * 6000 * Time.deltaTime);
			}
		}
		
		if (doMoveCollectionsOffscreen)
		{
			// Moves right at 10000 per second until past x 2000, then snaps there.
			if (collectionsScreen.transform.position.x > collectionsOffscreenPos.x)
			{
				collectionsScreen.transform.position = collectionsOffscreenPos;
				doMoveCollectionsOffscreen = false;
			}
			else
			{
				collectionsScreen.transform.Translate(Vector3.right * 10000 * Time.deltaTime);
			}
		}
	}
	
	/// <summary>
	/// The next PrivateUpdate takes the finished branch and shows the final score.
	/// </summary>
	public void SkipCountUp()
	{
		currentScoreCount = score;
		doCountUp = false;
	}
	
	public void CollectionsButtonPressed()
	{
		doMoveCollectionsOnscreen = true;
		collectionsScreen.GetComponentInChildren<CollectionsController>().SetUpCoins();
	}
	
	public void CollectionsReturnButtonPressed()
	{
		doMoveCollectionsOffscreen = true;
	}
	
	/// <summary>
	/// Hides the popups and stops panel movement; the score count is reset only by SetUp.
	/// </summary>
	public void Reset()
	{
		playedRankUpSound = false;
		rankUpText.Hide(true);
		
		highscoreShown = false;
		highscorePopup.Hide(true);
		doMoveCollectionsOnscreen = false;
		doMoveCollectionsOffscreen = false;
		over9000.Hide(true);
	}
	
	public void MenuButtonPressed()
	{
		// Brings the loading screen into view at z -60 before the "Menu" scene loads.
		loadingScreen.transform.localPosition = new Vector3(0f, 0f, -60f);
		Application.LoadLevel("Menu");
	}
	
	public void OpenFeintButtonPressed ()
	{
		Manager.Instance().openFeint.LaunchDashboard();
	}
	
}
