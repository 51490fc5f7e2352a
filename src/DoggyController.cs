/*
 * Drives one pooled dog enemy through run, idle, transform, charge and death, moving it toward
 * targetPos on each PrivateUpdate and choosing the animation and sounds for its state.
 * SetStartPosition activates it and re-runs SetUp, which picks a start side and a first target
 * inside the bounds from SetScreenBounds, so those bounds must be set first. Finished idle,
 * transform and death clips drive state changes through AnimComplete. Contact with "Defence"
 * triggers either turns the dog away or costs the player life and points. DestroyDoggy resets the
 * dog and hands it back to GameManager.DeactivateDoggyZombie.
 */
using UnityEngine;

public class DoggyController : MonoBehaviour {

	Transform myTransform;
	PackedSprite mySprite;
	
	GameObject gameManagerObject;
	GameManager gameManager;
	
	int zombieType; //ZombieController has this as an enum, but this doesn't inherit that script
		
	enum DOGGY_STATE
	{
		DOGGY_RUN = 0,
		DOGGY_DEATH,
		DOGGY_CHARGE,
		DOGGY_IDLE,
		DOGGY_TRANSFORM,
	}
	DOGGY_STATE myState;

	enum ZOMBIE_START_POS
	{
		START_LEFT,
		START_RIGHT,
	}
	ZOMBIE_START_POS startSide;
	
	float moveSpeed;
  	float currentMoveSpeed;
	Vector3 curHeading;
	float variationTimer;
	Vector3 targetPos;
	
	public AudioSource deathSound;
	public AudioSource runSound;
	public AudioSource transformSound;
	
	bool isInvincible;

	int idleCount;
	
	float runSoundCount;
	float currentRunSoundCount;
	
	/// <summary>
	/// Set once the dog has cost the player life or been killed by a gnome, so the defence penalty
	/// applies at most once per activation.
	/// </summary>
	bool hasHitDefenceObject;
	
	bool isActive;
	
	/// <summary>
	/// Target bounds from SetScreenBounds; GetNewTarget draws from the int overload of
	/// Random.Range, so maxX and maxY themselves are never picked.
	/// </summary>
	int maxX, minX, maxY, minY;
	
	/// <summary>
	/// Set by Leave and cleared only in SetUp; while true, every new target is the exit point and
	/// the low-y retarget is skipped.
	/// </summary>
	bool doLeave;
	
	/// <summary>
	/// True while the dog is outside any Defence trigger; it starts true so the first contact turns
	/// the dog away instead of penalising.
	/// </summary>
	bool hasLeftDefenceObject;
	
	
	void Start () 
	{
		SetUp();
	}
	
	void SetUp ()
	{
		zombieType = 9;
		myTransform = transform;
		mySprite = GetComponent<PackedSprite>();
		myState = DOGGY_STATE.DOGGY_RUN;
		mySprite.SetAnimCompleteDelegate( AnimComplete );
		gameManagerObject = GameObject.Find ("GameManager");
		gameManager = gameManagerObject.GetComponent <GameManager> ();
		isInvincible = false;
		currentRunSoundCount = runSoundCount = 2.0f;
		
		doLeave = false;
		
		hasLeftDefenceObject = true;
		
		float posX;
		if (gameManager.GetMapType() == 0)	
		{
			startSide = ZOMBIE_START_POS.START_LEFT;	
			posX = -450;
			GetNewTarget(true);
		}
		else
		{
			// The int overload returns 0 or 1, giving each side an even chance.
			float randomNum = Random.Range (0,2);
			if (randomNum == 0 )
			{
				startSide = ZOMBIE_START_POS.START_LEFT;	
				posX = -450;
				GetNewTarget(true);
			}
			else
			{
				startSide = ZOMBIE_START_POS.START_RIGHT;	
				posX = 450;
				GetNewTarget(true);
			}
		}
		float posY = Random.Range (-80f, 230f);
		float posZ = -250f;
		
		
		myTransform.position = new Vector3(posX,posY,posZ);
		
	  	currentMoveSpeed = moveSpeed = 150;
		
		curHeading = (targetPos - myTransform.position).normalized;
		float variance = Random.Range(-0.15f,0.15f);
		curHeading.y = variance;
    	myState = DOGGY_STATE.DOGGY_RUN;
		variationTimer = Random.Range(0.0f, 2.0f);
		
		hasHitDefenceObject = false;
	}
	
	public void PrivateUpdate()
	{
		if (isActive)
		{
			// Resumes a stopped or paused clip so the animation chosen below keeps playing.
			if (!mySprite.IsAnimating())
			{
				mySprite.UnpauseAnim();
			}


			// Rotating 180 degrees about Y mirrors the sprite so it faces left while heading left.
			if (curHeading.x < 0f)
			{
				mySprite.transform.eulerAngles = new Vector3(0,180,0);
			}
			else
			{
				mySprite.transform.eulerAngles = new Vector3(0,0,0);
			}

			//zombieAnimations here
			switch (myState)
			{
				case DOGGY_STATE.DOGGY_RUN:
				
					// The run sound retriggers at random 1.5 to 3 second intervals and skips its
					// turn if it is still playing.
					currentRunSoundCount -= Time.deltaTime;
					if (currentRunSoundCount <= 0.0f)
					{
						currentRunSoundCount = Random.Range(1.5f, 3.0f);
						if (!runSound.isPlaying)
						{
							runSound.Play();
						}
					}
				
					mySprite.DoAnim( 0 ); 		
				
				break;
				case DOGGY_STATE.DOGGY_IDLE:
				
					runSound.Stop();
				
					mySprite.DoAnim(1);
				
				break;
				case DOGGY_STATE.DOGGY_TRANSFORM:
				
				runSound.Stop();
					
				if (!transformSound.isPlaying)
				{
					transformSound.Play();
				}
				
				mySprite.DoAnim(2);
				
				break;
				case DOGGY_STATE.DOGGY_CHARGE:
				
					runSound.Stop();
				
				mySprite.DoAnim( 3 ); 	
				
				break;
				case DOGGY_STATE.DOGGY_DEATH:
				
					runSound.Stop();
				
					if (!deathSound.isPlaying)
					{
						deathSound.Play();
					}
					
					mySprite.DoAnim( 4 ); 		
				
				break;		
				default:
					mySprite.DoAnim( 0 ); 		
				break;	
			}
			
			// The heading is rebuilt from targetPos every frame, so setting targetPos anywhere
			// steers the dog; once targetPos equals the position, the normalized zero vector holds
			// it still.
			curHeading = (targetPos - myTransform.position).normalized;

			if (!doLeave)
			{
				// Below y -180 a dog that isn't leaving picks a new target: half the time the exit
				// at x -650, otherwise a fresh point in bounds.
				if (myTransform.position.y < -180f) {
		
					GetNewTarget(false);
				}
			}

			float actualMoveSpeed = moveSpeed * Time.deltaTime;
			myTransform.Translate( curHeading * actualMoveSpeed , Space.World);
			
			
			// Arrival means within 10 units of the target on x and y; z is ignored.
			if (myTransform.position.x < targetPos.x + 10f && myTransform.position.x > targetPos.x - 10f && myTransform.position.y < targetPos.y+10f && myTransform.position.y > targetPos.y-10f)
			{
				// A running dog that arrives idles in place, and Random.Range(1,4) sets 1 to 3
				// idle loops, which AnimComplete counts down.
				if (myState == DOGGY_STATE.DOGGY_RUN)
				{
					myState = DOGGY_STATE.DOGGY_IDLE;
					
					targetPos = myTransform.position;
					
					//choose how many idle animations to play
					idleCount = Random.Range(1,4);
				}
					// A charging dog reaching its target counts as striking the defence: it stops,
					// dies, and the player loses 30 life and 20 points.
					if (myState == DOGGY_STATE.DOGGY_CHARGE)
					{
						moveSpeed = 0;
						myState = DOGGY_STATE.DOGGY_DEATH;
						gameManager.TakeLife(30);
						gameManager.AddPoints(-20);
						gameManager.ShakeDefenceObject();
						hasHitDefenceObject = true;
					}
			}
			
			// Past x -600 the dog is recycled; the exit target at -650 lies beyond this line, so a
			// leaving dog is recycled before it arrives.
			if (myTransform.position.x < -600)
			{
				DestroyDoggy();
			}
			
			
		}
	}
	
	/// <summary>
	/// Attack type 1 sends the dog off toward x -650 at its current height, and type 2 sends it to
	/// a random point in bounds at z -250; Random.Range(1,3) picks each half the time.
	/// </summary>
	void GetNewTarget(bool firstTarget)
	{
		int attackType = Random.Range (1,3);
		
		if (firstTarget)
		{
			attackType = 2;	
		}
		
		// A dog sent away keeps leaving.
		if (doLeave)
		{
			attackType = 1;
		}
		
		if (attackType == 1)
		{
			targetPos = new Vector3(-650, myTransform.position.y, myTransform.position.z);
		}
		else
		{
			float posX = Random.Range (minX,maxX);
			float posY = Random.Range (minY,maxY);
			float posZ = -250f;
			
			targetPos = new Vector3(posX, posY, posZ);

		}
		
		
	}
	
	/// <summary>
	/// Called by the sprite when a clip ends; it tests the finished clip's index, not myState.
	/// </summary>
	void AnimComplete( SpriteBase sprt )
	{
		if (mySprite.GetCurAnim().index == 1)
		{
			idleCount--;
			if (idleCount == 0)
			{
				GetNewTarget(false);
				myState = DOGGY_STATE.DOGGY_RUN;
			}
		}
		
		
		if (mySprite.GetCurAnim().index == 4)
		{
			DestroyDoggy();	
		}
		
		// The end of the transform clip starts the charge: on map 0 straight right to x 600 at the
		// same height, otherwise to (24, 75, -250), at speed 500 instead of 150.
		if (mySprite.GetCurAnim().index == 2)
		{
			if (gameManager.GetMapType() == 0)
			{
				targetPos = new Vector3(600, myTransform.position.y, myTransform.position.z);
			}
			else
				targetPos = new Vector3(24, 75, -250);
		
			
			myState = DOGGY_STATE.DOGGY_CHARGE;
			moveSpeed = 500;
			
		}
		
		
		
	}
	
	/// <summary>
	/// The first Defence contact of a dog that isn't charging turns it away; a charging dog, or one
	/// that touches a Defence trigger again before OnTriggerExit, dies and costs the player.
	/// </summary>
	void OnTriggerEnter(Collider a_other)
	 {
		if (a_other.tag == "Defence" )
		{
			if (hasLeftDefenceObject && myState != DOGGY_STATE.DOGGY_CHARGE)
			{
				//change target
				hasLeftDefenceObject = false;
		
				// Map 1 sends the dog to a random point 50 to 200 units out in its own quadrant,
				// e.g. at (-30, 40) it gets x in -200..-50 and y in 50..200.
				if (gameManager.GetMapType() == 1)
				{
					if (myTransform.position.x < 0)
					{
						if (myTransform.position.y < 0)
						{
							float newX = Random.Range(-200f, -50f);
							float newY = Random.Range(-200f, -50f);
							targetPos = new Vector3(newX, newY, -250);
							
						}
						else
						{	
							float newX = Random.Range(-200f, -50f);
							float newY = Random.Range(50f, 200f);
							targetPos = new Vector3(newX, newY, -250);
						}
						
					}
					else
					{
						if (myTransform.position.y < 0)
						{
							float newX = Random.Range(50f, 200f);
							float newY = Random.Range(-200f, -50f);
							targetPos = new Vector3(newX, newY, -250);
						}
						else
						{
							float newX = Random.Range(50f, 200f);
							float newY = Random.Range(50f, 200f);
							targetPos = new Vector3(newX, newY, -250);
						}
					}
					
				}
				else
				{
					// Other maps mirror the target through the origin on x and y, e.g. (120, 60)
					// becomes (-120, -60).
					targetPos = new Vector3(targetPos.x * -1, targetPos.y * -1, targetPos.z);
				}
			
			}
			else
			{
			
				if (!hasHitDefenceObject)
				{
					//start death anim
					moveSpeed = 0;
					myState = DOGGY_STATE.DOGGY_DEATH;
					gameManager.TakeLife(30);
					gameManager.AddPoints(-20);
					gameManager.ShakeDefenceObject();
					hasHitDefenceObject = true;
				}
			}
		
		}
	}
	
	void OnTriggerExit(Collider other) 
	 {
		if (!hasLeftDefenceObject)
		{
			if(other.gameObject.tag == "Defence" )
				hasLeftDefenceObject = true;
		}
	 }
	 
	/// <summary>
	/// Only a running or idling dog can transform, and because isInvincible stays set until
	/// DestroyDoggy or SetUp, this happens once per activation; the collider shift and retag are
	/// undone in DestroyDoggy.
	/// </summary>
	public void TransformDoggy ()
	{
		if (myState != DOGGY_STATE.DOGGY_TRANSFORM && myState != DOGGY_STATE.DOGGY_CHARGE && myState != DOGGY_STATE.DOGGY_DEATH && !isInvincible) 
		{
			isInvincible = true;
			targetPos = myTransform.position;
			myState = DOGGY_STATE.DOGGY_TRANSFORM;
			GetComponent<BoxCollider>().center = new Vector3(90, -30, -500);
			gameObject.tag = "TransformedDoggy";
			moveSpeed = 0f;
		}
	}
	
	public bool GetIsActive()
	{
		return (isActive);	
	}
	
	/// <summary>
	/// Marks the dog active and re-runs SetUp, which chooses the start side and position.
	/// </summary>
	public void SetStartPosition(Vector3 a_startPos)
	{
		isActive = true;
		gameObject.active = true;
		SetUp();
	}
	
	/// <summary>
	/// Parks the dog at (-450, 0, 0) and restores its tag and collider centre; with isActive false,
	/// PrivateUpdate does nothing until the dog is reactivated.
	/// </summary>
	void DestroyDoggy()
	{
		myTransform.position = new Vector3(-450f, 0f, 0f);
		currentMoveSpeed = moveSpeed;
		isActive = false;
		isInvincible = false;
		
		hasHitDefenceObject = false;
		
		gameObject.tag = "Doggy";
		
		myState = DOGGY_STATE.DOGGY_RUN;
		gameManager.DeactivateDoggyZombie(this);
		GetComponent<BoxCollider>().center = new Vector3(0, -30, -500);
	}
	
	public void SetScreenBounds(int a_maxX, int a_minX, int a_maxY, int a_minY)
	{
		maxX = a_maxX;
		minX = a_minX;
		maxY = a_maxY;
		minY = a_minY;
	}
	
	public void ResetDoggy()
	{
		DestroyDoggy();	
	}
	
	/// <summary>
	/// Only a charging dog can be killed this way; it credits a kill of type 9 and 20 points, and
	/// hasHitDefenceObject blocks a later defence penalty.
	/// </summary>
	public void HitByGnome()
	{
		if (myState == DOGGY_STATE.DOGGY_CHARGE)
		{
			hasHitDefenceObject = true;
			myState = DOGGY_STATE.DOGGY_DEATH;
			moveSpeed = 0f;
			gameManager.AddToZombieKills(zombieType, 2);
			gameManager.AddPoints(20);
		}
	}
	
	/// <summary>
	/// Heads straight for the exit; doLeave keeps any later target on the exit as well.
	/// </summary>
	public void Leave()
	{
		doLeave = true;
		targetPos = new Vector3(-650, myTransform.position.y, myTransform.position.z);	
	}
	
}
