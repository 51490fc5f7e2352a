/*
 * Drives the main menu scene: on first launch it plays a timed two-panel splash sequence with two
 * sounds before bringing in the main menu panel, and otherwise shows the main menu at once. Start
 * must run before Update because it arms the countdowns, reads whether the splash was seen and
 * sets the rank text that picks the logo. Button handlers switch panels through panelManager,
 * store game and map choices in the Manager singleton, and for level loads show a loading screen
 * filled with a random five-line quote. Update also times the pressed look of two buttons and, on
 * Android, quits when Escape is held on the main menu panel.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
    /// <summary>
    /// Pressed ("on") and normal ("off") sprites of the play button; PlayPressed shows the on
    /// sprite and Update swaps back to the off sprite after playButtonCountdown runs out.
    /// </summary>
    public PackedSprite playButtonOnSprite = null;
    public PackedSprite playButtonOffSprite = null;
    
    /// <summary>
    /// Same on/off pair for the second menu button, handled by OpenFeintPressed and timed by
    /// openFeintButtonCountdown.
    /// </summary>
    public PackedSprite openFeintButtonOnSprite = null;
    public PackedSprite openFeintButtonOffSprite = null;
    
    /// <summary>
    /// Covers the screen while a level loads; Start deactivates it and SetUpLoadingScreen activates
    /// it just before Application.LoadLevel.
    /// </summary>
    public PackedSprite loadingScreenSprite = null;
    
    /// <summary>
    /// Static logo and animated logo; Start shows exactly one of them, chosen by the rank text.
    /// </summary>
    public UIButton logo = null;
    public PackedSprite animatedLogo = null;
    
    /// <summary>
    /// Five stacked text lines on the loading screen; SetRandomQuote writes all five every time,
    /// using empty strings for unused lines.
    /// </summary>
    public SpriteText loadingLine1 = null;
    public SpriteText loadingLine2 = null;
    public SpriteText loadingLine3 = null;
    public SpriteText loadingLine4 = null;
    public SpriteText loadingLine5 = null;
    
    /// <summary>
    /// Shows the player's rank title; SetRank fills it from the lifetime kill count and Start reads
    /// it back to choose the logo.
    /// </summary>
    public SpriteText rankText = null;
    
    public UIPanelManager panelManager;
    
    /// <summary>
    /// Seconds left before a pressed button sprite reverts; each only counts down while its on
    /// sprite is visible and is reset to 2 when it expires, so every press shows about two seconds
    /// of pressed look.
    /// </summary>
    private float playButtonCountdown = 0.0f;
    private float openFeintButtonCountdown = 0.0f;
    
    /// <summary>
    /// Splash timer: starts at 5 seconds and falls each frame while the splash runs; the second
    /// splash panel comes in when it reaches the switch time below and the main menu when it
    /// reaches zero.
    /// </summary>
    private float countDown = 0.0f;
    /// <summary>
    /// Remaining-time mark for the splash switch; with countDown starting at 5 and this at 2.5, the
    /// second splash appears 2.5 seconds in.
    /// </summary>
    private float zendenorSwitchTime = 0.0f;
    /// <summary>
    /// Makes the splash switch happen once, even though countDown stays below the switch time on
    /// every later frame.
    /// </summary>
    private bool hasSwitched = false;
    
    /// <summary>
    /// Two splash sounds: the first plays at the switch to the second splash panel, the second when
    /// the main menu is brought in.
    /// </summary>
    public AudioSource slice1 = null;
    public AudioSource slice2 = null;
    
    /// <summary>
    /// Keeps the second sound and the main menu BringIn to one run, since countDown keeps falling
    /// below zero after the splash ends.
    /// </summary>
    private bool slice2Started = false;
    /// <summary>
    /// Local copy of the Manager flag taken in Start; Update sets the Manager flag on the first
    /// splash frame but leaves this copy false, so the splash finishes in this session and is
    /// skipped on later loads of the scene.
    /// </summary>
    private bool splashBeenSeen = false;
    /// <summary>
    /// Makes the skip-splash path bring in the main menu only on the first Update.
    /// </summary>
    private bool mainMenuLoaded = false;

    /// <summary>
    /// Once set it is never cleared, so Update calls Application.Quit on every later frame.
    /// </summary>
    private bool doQuit = false;
	
	// Use this for initialization
	void Start ()
    {
        // Arms the button timers, hides the loading screen and restarts the splash timing each
        // time the scene starts.
        doQuit = false;
		
        playButtonCountdown = 2.0f;
        openFeintButtonCountdown = 2.0f;
        
        loadingScreenSprite.gameObject.SetActiveRecursively( false );

        countDown = 5.0f;
        zendenorSwitchTime = 2.5f;
        hasSwitched = false;
       
        slice2Started = false;
    
        // SetRank has to run before the logo check below, since that check reads the text it
        // writes.
        SetRank();
    
        splashBeenSeen = Manager.Instance().GetSplashScreenSeen();
        
        mainMenuLoaded = false;

        // Only the highest rank from SetRank gets the animated logo; the string here must match
        // the one written in SetRank exactly, or the static logo is always shown.
        if ( rankText.Text == "BARACK EMBALMER" )
        {
            logo.Hide( true );
            animatedLogo.Hide( false );
        }
        else
        {
            animatedLogo.Hide( true );
            logo.Hide( false );
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        // Pressed look timeout: after 2 seconds of visible on sprite, swap back to the off sprite
        // and re-arm the timer. At 30 frames per second that is about 60 frames.
        if ( !playButtonOnSprite.IsHidden() )
        {
            playButtonCountdown -= Time.deltaTime;
            
            if ( playButtonCountdown <= 0 )
            {
                playButtonCountdown = 2.0f;
                
                playButtonOnSprite.Hide( true );
                
                playButtonOffSprite.Hide( false );
            }
        }
        
        if ( !openFeintButtonOnSprite.IsHidden() )
        {
            openFeintButtonCountdown -= Time.deltaTime;
            
            if ( openFeintButtonCountdown <= 0 )
            {
                openFeintButtonCountdown = 2.0f;
                
                openFeintButtonOnSprite.Hide( true );
                
                openFeintButtonOffSprite.Hide( false );
            }
        }
        
        // Escape on Android corresponds to the back button; it only quits while the main menu
        // panel is current, and reading CurrentPanel.name assumes a panel is always current.
        if ( Application.platform == RuntimePlatform.Android && panelManager.CurrentPanel.name == "MainMenuPanel" )
        {
            if ( Input.GetKey( KeyCode.Escape ) == true )
            {
                doQuit = true;
            }
        }
        
        // Quitting is checked every frame, so it also fires on a frame after doQuit was set.
        if ( doQuit == true )
        {
            Application.Quit();
        }
        
        
        
        // Splash path on a first launch; otherwise the else-if branch shows the main menu once
        // without any splash timing.
        if ( splashBeenSeen == false )
        {
            // Written every splash frame so that Manager reports the splash as seen on any later
            // scene start, even if the player leaves mid-splash.
            Manager.Instance().SetSplashScreenSeen( true );
            
            countDown -= Time.deltaTime;
            // Switch step: with countDown at 5 and the switch time at 2.5, this fires on the first
            // frame after 2.5 seconds have passed, and only once because of hasSwitched.
            if ( hasSwitched == false && countDown <= zendenorSwitchTime )
            {
                hasSwitched = true;
                
                // The first sound only plays if the first splash panel is still up, so a jump
                // straight to the main menu does not play it late.
                if ( panelManager.CurrentPanel.name == "Zendenor Splash Panel" )
                {
                    slice1.Play();
                }
            
                panelManager.BringIn( "Zombie Juice Splash Panel" );
            }
            
            // End step: on the first frame at or below zero, with the second sound idle and not
            // yet started, play it and bring in the main menu; slice2Started stops this from
            // repeating after the sound ends.
            if ( countDown <= 0.0f && slice2.isPlaying == false && slice2Started == false )
            {
                slice2.Play();
                slice2Started = true;

                panelManager.BringIn( "MainMenuPanel" );         
            }
        }
        else if ( mainMenuLoaded == false )
        {
            // Skip path: DismissImmediate clears whatever panel is up without a transition before
            // the main menu panel is brought in, and mainMenuLoaded limits this to the first
            // frame.
            mainMenuLoaded = true;
            
            panelManager.DismissImmediate();
            panelManager.BringIn( "MainMenuPanel" );
            
            
        }
    }
    
    /// <summary>
    /// Button handler: shows the pressed sprite, which Update reverts after two seconds, then moves
    /// from the current panel to the scene select panel.
    /// </summary>
    public void PlayPressed()
    {
        playButtonOnSprite.Hide( false );
                        
        playButtonOffSprite.Hide( true );
        
        panelManager.Dismiss();
        panelManager.BringIn( "Scene Select Panel" );
    }
    
    /// <summary>
    /// Same pattern as PlayPressed but leads to the collections panel; OpenFeintButtonPressed is a
    /// separate handler.
    /// </summary>
    public void OpenFeintPressed()
    {
        openFeintButtonOnSprite.Hide( false );
                        
        openFeintButtonOffSprite.Hide( true );
        
        panelManager.Dismiss();
        panelManager.BringIn( "Collections Panel" );
    }
    
    /// <summary>
    /// Stores the scene choice in Manager before moving on, so the later level-load handlers read
    /// it through GetScene.
    /// </summary>
    public void SetSceneAsUrban()
    {
        Manager.Instance().SetSceneAsUrban();
        GoToGameTypeSelect();
    }
    
    /// <summary>
    /// Shared panel step: Dismiss the current panel, then bring in the game type select panel.
    /// </summary>
    void GoToGameTypeSelect()
    {
        panelManager.Dismiss();
        panelManager.BringIn( "Game Type Select Panel" );
    }
    

    
    /// <summary>
    /// Starts a survival game on the outside map: the loading screen is shown and its quote set
    /// before LoadLevel so it covers the load. The game and map types are stored in Manager for use
    /// after the level load.
    /// </summary>
    public void SurvivalPressed()
    {
        SetUpLoadingScreen();
        
        Manager.Instance().SetGameType( 0 ); // survival
        Manager.Instance().SetMapType( 0 ); // outside
        
        // Case 1 and default share one body, so every scene value loads the same level.
        switch ( Manager.Instance().GetScene() )
        {
            case 1:
            default:
            {
                Application.LoadLevel( "Outside Level 1" );
                break;
            }
        }
    }
    
    /// <summary>
    /// Last stand sets game type 1 but does not load a level here; it moves on to the level select
    /// panel, so no loading screen is shown.
    /// </summary>
    public void LastStandPressed()
    {
        Manager.Instance().SetGameType( 1 );
        
        panelManager.Dismiss();
        panelManager.BringIn( "Level Select Panel" );
    }
    
    /// <summary>
    /// Sets map type 1 and loads the level; the level name matches OutsidePressed, so the map type
    /// stored in Manager is the only difference between the two handlers. The game type set earlier
    /// in Manager is left as it is.
    /// </summary>
    public void InsidePressed()
    {
        SetUpLoadingScreen();
        
        Manager.Instance().SetMapType( 1 );
        
        switch ( Manager.Instance().GetScene() )
        {
            case 1:
            default:
            {
                Application.LoadLevel( "Outside Level 1" );
                break;
            }
        }
    }
    
    /// <summary>
    /// Counterpart of InsidePressed with map type 0; the loading screen is set up first, as in the
    /// other load handlers.
    /// </summary>
    public void OutsidePressed()
    {
        SetUpLoadingScreen();
        
        Manager.Instance().SetMapType( 0 );
        
        switch ( Manager.Instance().GetScene() )
        {
            case 1:
            default:
            {
                Application.LoadLevel( "Outside Level 1" );
                break;
            }
        }
    }
    
    /// <summary>
    /// SetActiveRecursively(true) activates the loading screen object and all its children, undoing
    /// the deactivation in Start, before the quote lines are written.
    /// </summary>
    void SetUpLoadingScreen()
    {
        loadingScreenSprite.gameObject.SetActiveRecursively( true );
        
        SetRandomQuote();
    }
    
    /// <summary>
    /// Picks one of 80 five-line quotes for the loading screen.
    /// </summary>
    void SetRandomQuote()
    {
        // The int overload of Random.Range excludes the maximum, so this yields 0 to 79, and every
        // value has a case below; no default is needed and all five lines are always overwritten,
        // so no text is left from an earlier quote.
        int random = Random.Range( 0, 80 );
        switch ( random )
        {
            case 0:
            {
                loadingLine1.Text = "PRO TIP HOT SHOT:";
                loadingLine2.Text = "THE GAS";
                loadingLine3.Text = "WILL SAVE YOUR";
                loadingLine4.Text = "BUTT... NO POINTS FOR";
                loadingLine5.Text = "THAT THOUGH!";
                break;
            }
            case 1:
            {
                loadingLine1.Text = "GET BEHIND US";
                loadingLine2.Text = "AT ZENDENOR STUDIOS";
                loadingLine3.Text = "ON FACEBOOK";
                loadingLine4.Text = "AND TWITTER!";
                loadingLine5.Text = "";
                break;
            }
            case 2:
            {
                loadingLine1.Text = "VISIT";
                loadingLine2.Text = "ZENDENORSTUDIOS.EXAMPLE";
                loadingLine3.Text = "TO CHECK OUT ALL";
                loadingLine4.Text = "OUR UPCOMING";
                loadingLine5.Text = "GAMES!";
                break;
            }
            case 3:
            {
                loadingLine1.Text = "IF YOU RATE THIS";
                loadingLine2.Text = "GAME 5 STARTS...";
                loadingLine3.Text = "I MAY NOT EAT YOUR";
                loadingLine4.Text = "BRAINS...";
                loadingLine5.Text = "TODAY...";
                break;
            }
            case 4:
            {
                loadingLine1.Text = "HAVE YOU PLAYED";
                loadingLine2.Text = "THE NEW";
                loadingLine3.Text = "FRONT-SCROLLER";
                loadingLine4.Text = "HOT TAIL?";
                loadingLine5.Text = "SWEET GAME MAN!";
                break;
            }
            case 5:
            {
                loadingLine1.Text = "THINK URBAN IS FUN?";
                loadingLine2.Text = "KEEP YOUR EYE OUT";
                loadingLine3.Text = "FOR THE NEXT";
                loadingLine4.Text = "JUICE-ALICIOUS UPDATE";
                loadingLine5.Text = "COMING SOON!";
                break;
            }
            case 6:
            {
                loadingLine1.Text = "WANT ANOTHER";
                loadingLine2.Text = "GREAT GAME FOR";
                loadingLine3.Text = "THIS DEVICE?";
                loadingLine4.Text = "GET 'HOT TAIL'!";
                loadingLine5.Text = "";
                break;
            }
            case 7:
            {
                loadingLine1.Text = "BUY HOT TAIL ";
                loadingLine2.Text = "TODAY AND HELP";
                loadingLine3.Text = "SAVE YOUR BEST FRIEND";
                loadingLine4.Text = "HAROLD FROM ";
                loadingLine5.Text = "HIS FIERY FOE!";
                break;
            }
            case 8:
            {
                loadingLine1.Text = "CHECK OUT THE";
                loadingLine2.Text = "'OFFICIAL ZOMBIE ";
                loadingLine3.Text = "JUICE TRAILER' ON";
                loadingLine4.Text = "YOUTUBE NOW!";
                loadingLine5.Text = "";
                break;
            }
            case 9:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "A NO BRAINER:";
                loadingLine3.Text = "COMBOS GIVE YOU";
                loadingLine4.Text = "MORE POINTS!";
                loadingLine5.Text = "";
                break;
            }
            case 10:
            {
                loadingLine1.Text = "WARNING:";
                loadingLine2.Text = "ZOMBIE DOGS AND";
                loadingLine3.Text = "GARDEN GNOMES";
                loadingLine4.Text = "DON'T MIX!";
                loadingLine5.Text = "";
                break;
            }
            case 11:
            {
                loadingLine1.Text = "THESE DOGS HATE";
                loadingLine2.Text = "MACHETES...THOUGH";
                loadingLine3.Text = "ODDLY AREN'T AS";
                loadingLine4.Text = "BOTHERED BY THE";
                loadingLine5.Text = "LAWN MOWER!";
                break;
            }
            case 12:
            {
                loadingLine1.Text = "A WORD FROM";
                loadingLine2.Text = "THE WISE:";
                loadingLine3.Text = "GNOMES MINE THEIR";
                loadingLine4.Text = "OWN BUSINESS.";
                loadingLine5.Text = "";
                break;
            }
            case 13:
            {
                loadingLine1.Text = "A SLIMY SUGGESTION:";
                loadingLine2.Text = "GNOMES ARE YOUR";
                loadingLine3.Text = "HUMBLE PROXIMITY";
                loadingLine4.Text = "GUARDIANS, PLACE";
                loadingLine5.Text = "THEM CAREFULLY.";
                break;
            }
            case 14:
            {
                loadingLine1.Text = "TASTY TIP:";
                loadingLine2.Text = "KILL ENOUGH OF US";
                loadingLine3.Text = "TO RECIEVE YOUR NEXT";
                loadingLine4.Text = "PROMOTION.";
                loadingLine5.Text = "";
                break;
            }
            case 15:
            {
                loadingLine1.Text = "MEDALLIONS:";
                loadingLine2.Text = "KILL ENOUGH OF US";
                loadingLine3.Text = "AND BUILD YOUR OWN,";
                loadingLine4.Text = "PERSONAL COLLECTION!";
                loadingLine5.Text = "";
                break;
            }
            case 16:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "DON'T SHOOT THE";
                loadingLine3.Text = "NEIGHBOUR'S DOG!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 17:
            {
                loadingLine1.Text = "WELL, THINGS";
                loadingLine2.Text = "COULD BE WORSE...";
                loadingLine3.Text = "WE COULD ROAM";
                loadingLine4.Text = "NAKED LIKE";
                loadingLine5.Text = "WEREWOLVES!";
                break;
            }
            case 18:
            {
                loadingLine1.Text = "OH GOD,";
                loadingLine2.Text = "I THINK YOU JUST";
                loadingLine3.Text = "KILLED THE FAMOUS";
                loadingLine4.Text = "ZOMBIE HAROLD FROM";
                loadingLine5.Text = "HOT TAIL!";
                break;
            }
            case 19:
            {
                loadingLine1.Text = "UUGH...";
                loadingLine2.Text = "LOADING AGAIN!?";
                loadingLine3.Text = "YOU FAILED";
                loadingLine4.Text = "DIDNâ€™T YOU...";
                loadingLine5.Text = "";
                break;
            }
            case 20:
            {
                loadingLine1.Text = "YOU KILL ZOMBIES";
                loadingLine2.Text = "GOOD, BUT WHAT ";
                loadingLine3.Text = "HAPPENS WHEN YOUR";
                loadingLine4.Text = "BLADE GETS BLUNT?!";
                loadingLine5.Text = "";
                break;
            }
            case 21:
            {
                loadingLine1.Text = "KNOCK-KNOCK...";
                loadingLine2.Text = "ZOMBIE AT";
                loadingLine3.Text = "YOUR DOOR!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 22:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "WHEN WILL";
                loadingLine3.Text = "THESE CHEESY";
                loadingLine4.Text = "COMMENTS END!?";
                loadingLine5.Text = "";
                break;
            }
            case 23:
            {
                loadingLine1.Text = "THE FLOATING RED";
                loadingLine2.Text = "LINE HAS TAKEN";
                loadingLine3.Text = "SO MANY OF";
                loadingLine4.Text = "MY FRIENDS...";
                loadingLine5.Text = "";
                break;
            }
            case 24:
            {
                loadingLine1.Text = "I WILL";
                loadingLine2.Text = "EAT YOUR BRAINS,";
                loadingLine3.Text = "AND THEN TAKE YOU";
                loadingLine4.Text = "TO VALHALLAâ€¦";
                loadingLine5.Text = "";
                break;
            }
            case 25:
            {
                loadingLine1.Text = "DO YOU EVER GET";
                loadingLine2.Text = "THE FEELING THAT";
                loadingLine3.Text = "THERE'S SOMEONE UP";
                loadingLine4.Text = "THERE...WATCHING";
                loadingLine5.Text = "EVERYTHING?";
                break;
            }
            case 26:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "BABY, I LIKE YOU";
                loadingLine3.Text = "FOR YOUR BRAINS";
                loadingLine4.Text = "NOT FOR YOUR LOOKSâ€¦";
                loadingLine5.Text = "";
                break;
            }
            case 27:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "WE'RE HERE FOR";
                loadingLine3.Text = "BRAINS SO I'M SURE";
                loadingLine4.Text = "YOU'LL BE FINEâ€¦";
                loadingLine5.Text = "";
                break;
            }
            case 28:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "";
                loadingLine3.Text = "BRAINNNNNS!!!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 29:
            {
                // Single-line quotes put their text on the middle line and blank the others, as
                // with rolls 28 and 29.
                loadingLine1.Text = "";
                loadingLine2.Text = "";
                loadingLine3.Text = "NICE TO EAT YOU!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 30:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "NOW THATâ€™S WHAT";
                loadingLine3.Text = "I CALL AN ANGRY";
                loadingLine4.Text = "LITTLE DOG!";
                loadingLine5.Text = "";
                break;
            }
            case 31:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "";
                loadingLine3.Text = "WE COME IN PIECES.";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 32:
            {
                loadingLine1.Text = "WHY DID THE";
                loadingLine2.Text = "ZOMBIE CROSS THE";
                loadingLine3.Text = "ROAD?";
                loadingLine4.Text = "I'LL GIVE YOU";
                loadingLine5.Text = "ONE GUESS.";
                break;
            }
            case 33:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "ZOMBIES WERE";
                loadingLine3.Text = "PEOPLE TOO...";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 34:
            {
                loadingLine1.Text = "THERE ARE";
                loadingLine2.Text = "MANY TYPES";
                loadingLine3.Text = "OF HEROES...MINE";
                loadingLine4.Text = "JUST HAPPENS TO";
                loadingLine5.Text = "EAT PEOPLE...";
                break;
            }
            case 35:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "LOOK,";
                loadingLine3.Text = "A RUNNING BUFFET!";
                loadingLine4.Text = "ALL YOU CAN EAT!";
                loadingLine5.Text = "";
                break;
            }
            case 36:
            {
                loadingLine1.Text = "YOU SAY WE'RE ";
                loadingLine2.Text = "THE MONSTERS, YET ";
                loadingLine3.Text = "YOU'RE THE ONES BLOWING";
                loadingLine4.Text = "UP POOR, DEFENCELESS";
                loadingLine5.Text = "GARDEN GNOMES.";
                break;
            }
            case 37:
            {
                loadingLine1.Text = "'ZOMBIE'";
                loadingLine2.Text = "IS SUCH AN";
                loadingLine3.Text = "OFFENSIVE TERM. WE";
                loadingLine4.Text = "PREFER 'LIVING";
                loadingLine5.Text = "IMPAIRED'.";
                break;
            }
            case 38:
            {
                loadingLine1.Text = "SO I";
                loadingLine2.Text = "TAKE IT THE";
                loadingLine3.Text = "TROJAN HELLHOUND WE";
                loadingLine4.Text = "SENT DIDN'T WORK";
                loadingLine5.Text = "EITHER?";
                break;
            }
            case 39:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "MY NOSE FELL OFF...";
                loadingLine3.Text = "HOW DO I SMELL?";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 40:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "YEAH WE LIKE ";
                loadingLine3.Text = "'THRILLER', WHY";
                loadingLine4.Text = "DO YOU ASK?";
                loadingLine5.Text = "";
                break;
            }
            case 41:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "IF ONLY I HAD A";
                loadingLine3.Text = "SECOND PAIR OF";
                loadingLine4.Text = "UNDERWEAR...";
                loadingLine5.Text = "";
                break;
            }
            case 42:
            {
                loadingLine1.Text = "UMM...";
                loadingLine2.Text = "I THINK WE ";
                loadingLine3.Text = "JUST TRAMPLED YOUR";
                loadingLine4.Text = "FLOWER BED.";
                loadingLine5.Text = "";
                break;
            }
            case 43:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "I ONCE DID A FILM";
                loadingLine3.Text = "CLIP WITH MJ.";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 44:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "AND THEN ";
                loadingLine3.Text = "THERE WERE...";
                loadingLine4.Text = "ZOMBIES!";
                loadingLine5.Text = "";
                break;
            }
            case 45:
            {
                loadingLine1.Text = "CHIHUAHUAS:";
                loadingLine2.Text = "SO CUTE,";
                loadingLine3.Text = "SO CUDDLY,";
                loadingLine4.Text = "SO DEADLY.";
                loadingLine5.Text = "";
                break;
            }
            case 46:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "IS IT MURDER IF";
                loadingLine3.Text = "WEâ€™RE ALREADY DEAD?";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 47:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "WATCH OUT!";
                loadingLine3.Text = "GRANNY CAT-APAULT";
                loadingLine4.Text = "ATTACK!";
                loadingLine5.Text = "";
                break;
            }
            case 48:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "UM...";
                loadingLine3.Text = "WHATâ€™S THE LAWN";
                loadingLine4.Text = "MOWER DOING INSIDE?";
                loadingLine5.Text = "";
                break;
            }
            case 49:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "MY NOSE FELL OFF...";
                loadingLine3.Text = "HOW DO I SMELL?";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 50:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "I DON'T SUPPOSE YOU'LL";
                loadingLine3.Text = "JUST LET ME IN IF";
                loadingLine4.Text = "I ASK NICELY THEN?";
                loadingLine5.Text = "";
                break;
            }
            case 51:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "IS IT MURDER IF";
                loadingLine3.Text = "WE'RE ALREADY DEAD?";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 52:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "LOOKS LIKE YOU";
                loadingLine3.Text = "WERE LEFT FOR DEAD!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 53:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "LOOK, YOUR MOTHER'S";
                loadingLine3.Text = "OUT HERE AND SHE'S";
                loadingLine4.Text = "VERY DISPLEASED!";
                loadingLine5.Text = "";
                break;
            }
            case 54:
            {
                loadingLine1.Text = "AN APPLE";
                loadingLine2.Text = "A DAY CLEARLY";
                loadingLine3.Text = "DOESN'T KEEP THE";
                loadingLine4.Text = "ZOMBIES AWAY...";
                loadingLine5.Text = "";
                break;
            }
            case 55:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "DO YOU WANA GET";
                loadingLine3.Text = "JUICY WITH ME?";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 56:
            {
                loadingLine1.Text = "WHAT DID THE";
                loadingLine2.Text = "ZOMBIE GET AN";
                loadingLine3.Text = "AWARD FOR?";
                loadingLine4.Text = "";
                loadingLine5.Text = "DEAD-ICATION!";
                break;
            }
            case 57:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "I KNOW MY SKIN IS BAD,";
                loadingLine3.Text = "BUT MY EYES ARE";
                loadingLine4.Text = "STILL PRETTYâ€¦";
                loadingLine5.Text = "";
                break;
            }
            case 58:
            {
                loadingLine1.Text = "I MAY SEEM WEIRD";
                loadingLine2.Text = "TO YOU NOW, BUT";
                loadingLine3.Text = "COME ZOMBIE WALK...";
                loadingLine4.Text = "Iâ€™LL BE MR POPULAR!";
                loadingLine5.Text = "";
                break;
            }
            case 59:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "DO YOU KNOW A GOOD";
                loadingLine3.Text = "CHIROPRACTOR?";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 60:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "";
                loadingLine3.Text = "PUNK IS NOT DEAD!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 61:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "ZEBRA CROSSING?...";
                loadingLine3.Text = "MORE LIKE";
                loadingLine4.Text = "ZOMBIE CROSSING!";
                loadingLine5.Text = "";
                break;
            }
            case 62:
            {
                loadingLine1.Text = "FIRST TO HAND";
                loadingLine2.Text = "OVER THEIR BRAINS";
                loadingLine3.Text = "GETS A BIG, JUICY";
                loadingLine4.Text = "KISS FROM";
                loadingLine5.Text = "GRANDMA!";
                break;
            }
            case 63:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "OK, NOW HAND OVER";
                loadingLine3.Text = "YE BRAINS AND NOBODY";
                loadingLine4.Text = "GETS HURT...";
                loadingLine5.Text = "";
                break;
            }
            case 64:
            {
                loadingLine1.Text = "HAVE YOU";
                loadingLine2.Text = "SEEN ME GOLD";
                loadingLine3.Text = "MEDALLION? ";
                loadingLine4.Text = "IT'S ABOUT ";
                loadingLine5.Text = "YAY BIG...";
                break;
            }
            case 65:
            {
                loadingLine1.Text = "I'M NOT";
                loadingLine2.Text = "THE MONSTER";
                loadingLine3.Text = "IN YOUR CLOSET,";
                loadingLine4.Text = "I SWEAR...";
                loadingLine5.Text = "";
                break;
            }
            case 66:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "I HOPE YOU BROUGHT";
                loadingLine3.Text = "YOUR BOOM STICK!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 67:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "";
                loadingLine3.Text = "WHAT'S IN YOUR HEAD?";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 68:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "";
                loadingLine3.Text = "LET LOOSE THE JUICE!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 69:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "MMMM...BRAINS.";
                loadingLine3.Text = "A TASTY BOOST!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 70:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "YOUR BRAINS";
                loadingLine3.Text = "OR YOUR LIFE!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 71:
            {
                loadingLine1.Text = "WATCH YOURSELF,";
                loadingLine2.Text = "WE ARE MEAN,";
                loadingLine3.Text = "GREEN, CHOMPING ";
                loadingLine4.Text = "MACHINES!";
                loadingLine5.Text = "";
                break;
            }
            case 72:
            {
                loadingLine1.Text = "YOU MAY HAVE";
                loadingLine2.Text = "THE GADGETS,";
                loadingLine3.Text = "BUT WEâ€™VE GOT";
                loadingLine4.Text = "THE NUMBERS!";
                loadingLine5.Text = "";
                break;
            }
            case 73:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "KLAATUâ€¦";
                loadingLine3.Text = "BARADAâ€¦";
                loadingLine4.Text = "NIKTO!";
                loadingLine5.Text = "";
                break;
            }
            case 74:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "LETâ€™S BRAINSTORM,";
                loadingLine3.Text = "YOU BRING THE";
                loadingLine4.Text = "BRAINS...";
                loadingLine5.Text = "";
                break;
            }
            case 75:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "HOLD ONTO";
                loadingLine3.Text = "YOUR BUTTS!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 76:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "SHOP SMART,";
                loadingLine3.Text = "SHOP S-MART!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 77:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "I KICK ASS";
                loadingLine3.Text = "FOR THE LORD!";
                loadingLine4.Text = "";
                loadingLine5.Text = "";
                break;
            }
            case 78:
            {
                loadingLine1.Text = "SOMEONE CALL";
                loadingLine2.Text = "THE UMBRELLA";
                loadingLine3.Text = "CORPORATION...";
                loadingLine4.Text = "COZ IT'S RAINING";
                loadingLine5.Text = "ZOMBIE JUICE!";
                break;
            }
            case 79:
            {
                loadingLine1.Text = "";
                loadingLine2.Text = "LUCKY YOUâ€™VE HAD";
                loadingLine3.Text = "LOTS OF PRACTICE";
                loadingLine4.Text = "WITH FRUIT!";
                loadingLine5.Text = "";
                break;
            }
        }
    }
    
    /// <summary>
    /// Maps the lifetime kill count from Manager to a rank title using strict greater-than
    /// thresholds checked from highest to lowest, so the first match wins. For example 750,000
    /// kills fails the 750000 test and gets the next lower title; 750,001 gets the higher one.
    /// </summary>
    void SetRank()
    {
        int totalKills = Manager.Instance().GetTotalZombieKills();
        
	    // Top threshold: only more than 2,000,000 kills gives the rank that Start uses to show the
	    // animated logo.
	    if ( totalKills > 2000000 )
	    {
		    rankText.Text = "BARACK EMBALMER";
	    }
	    else if ( totalKills > 1000000 )
	    {
		    rankText.Text = "REAPER";
	    }
	    else if ( totalKills > 750000 )
	    {
		    rankText.Text = "DEADONATOR";
	    }
	    else if ( totalKills > 500000 )
	    {
		    rankText.Text = "GATEKEEPER";
	    }
	    else if ( totalKills > 400000 )
	    {
		    rankText.Text = "KEYMASTER";
	    }
	    else if ( totalKills > 300000 )
	    {
		    rankText.Text = "FUNERAL DIRECTOR";
	    }
	    else if ( totalKills > 200000 )
	    {
		    rankText.Text = "MORTUARY AND AUTOPSY SALES MANAGER";
	    }
	    else if ( totalKills > 100000 )
	    {
		    rankText.Text = "APPRENTICE EMBALMER";
	    }
	    else if ( totalKills > 80000 )
	    {
		    rankText.Text = "MORTUARY BEAUTICIAN";
	    }
	    else if ( totalKills > 60000 )
	    {
		    rankText.Text = "UNDERTAKER";
	    }
	    else if ( totalKills > 40000 )
	    {
		    rankText.Text = "ASH WILLIAMS";
	    }
	    else if ( totalKills > 20000 )
	    {
		    rankText.Text = "SHAUN";
	    }
	    else if ( totalKills > 10000 )
	    {
		    rankText.Text = "SECURITY GUARD";
	    }
	    else if ( totalKills > 5000 )
	    {
		    rankText.Text = "GUARD DOG";
	    }
	    else if ( totalKills > 1500 )
	    {
		    rankText.Text = "NEIGHBOURHOOD WATCH";
	    }
	    else if ( totalKills > 1000 )
	    {
		    rankText.Text = "HOUSE SITTER";
	    }
	    else if ( totalKills > 500 )
	    {
		    rankText.Text = "NOSY NEIGHBOUR";
	    }
	    else if ( totalKills > 200 )
	    {
		    rankText.Text = "GREENTHUMB";
	    }
	    else if ( totalKills > 1 )
	    {
		    rankText.Text = "TRAINEE";
	    }
	    else
	    {
		    rankText.Text = "NEWBIE";
	    }
    }
    
    /// <summary>
    /// Screen tap to skip the splash: on the first splash panel it jumps countDown to the switch
    /// time, so the next Update brings in the second splash; anywhere else it sets zero so the main
    /// menu comes next. If the switch has not happened yet, a zero makes the next Update run both
    /// the switch and the end step in one frame.
    /// </summary>
    public void ScreenPressed()
    {
        if ( panelManager.CurrentPanel.name == "Zendenor Splash Panel" )
        {
            countDown = zendenorSwitchTime;
        }
        else
        {
            countDown = 0.0f;
        }
    }
    
    /// <summary>
    /// Calls LaunchDashboard on the openFeint member of Manager; this handler does not change
    /// panels or button sprites.
    /// </summary>
    public void OpenFeintButtonPressed()
    {
        Manager.Instance().openFeint.LaunchDashboard();
    }
}
