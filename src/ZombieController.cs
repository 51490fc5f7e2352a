using UnityEngine;

/// <summary>
/// ZOMBIE CONTROLLER HANDLES THE MOVEMENT, ANIMATIONS AND ATTACKS OF THE ZOMBIES
/// </summary>
public class ZombieController : MonoBehaviour
{
	//transform of our zombie
	protected Transform myTransform;
	//the sprite for our zombie
	protected PackedSprite mySprite;
	//reference to gameManager so this script can tap back
	protected GameObject gameManagerObject;
	protected GameManager gameManager;
	//type of our zombie
	protected int zombieType;

	//what is the zombie currently doing
	protected ZOMBIE_STATE myState;	
	//what side does the zombie start at
	protected ZOMBIE_START_POS startSide;

	//our move speed
	protected float moveSpeed;
	protected float currentMoveSpeed;
	//our move direction, starts on an angle
	protected Vector3 curHeading;
	//a slight timer to change our zombies variation of y movement while running
	protected float variationTimer;

	//have we been shot
	protected bool isKilled;
	//are we attacking
	protected bool isAttacking;

	//death sound effect, set by the gameManager
	protected AudioSource deathSound;

	//should we still remain invincible for a period of time to stop the player firing at full speed
	protected float invincibleTimer;
	protected float currentInvincibleTime;
	protected bool isInvincible;

	//how many shots does this guy take to kill
	protected int life;
	protected int currentLife;
	protected int pointsValue;
	protected int bloodValue;
	//damage done to the defence cannon
	protected int damageDone;
	
	//min and max heights for our zombies
	private int maxHeight;
	private int minHeight;

	protected bool isHound;

	//is the zombie active
	protected bool isActive;

	//this start at which side will the zombie appear on

    // ReSharper disable once MemberHidesStaticFromOuterClass
	protected enum ZOMBIE_START_POS
	{
		START_LEFT, 
		START_RIGHT
	}
	
	//information on our state
	protected enum ZOMBIE_STATE
	{
		ZOMBIE_RUN, 
		ZOMBIE_DEATH, 
		ZOMBIE_ATTACK
	}	
	
	void Start ()
	{
		//get our transform value
		myTransform = gameObject.transform;
		
		//get our sprite
		mySprite = GetComponent<PackedSprite>();
		
		//set our state
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		
		//set the animation complete delegate
		mySprite.SetAnimCompleteDelegate(AnimComplete);
		
		//find the gameManagerObject
		gameManagerObject = GameObject.Find("GameManager");
		//tap into the gameManager script
		gameManager = gameManagerObject.GetComponent<GameManager>();
		
		//get our deathSound
		deathSound = GetComponent<AudioSource>();
		
		//set our invincibility timer
		isInvincible = false;
		// After a hit, further hits do nothing for 0.2 seconds of unpaused time.
		invincibleTimer = 0.2f;
		currentInvincibleTime = invincibleTimer;
		
		//make sure this is false
		isActive = false;
		
		//call setup method for the levels and zombies
		SetUpZombie();
			
		//make sure the gameObject is active
		gameObject.active = true;
	}
	
	/// <summary>
	///the main zombie update loop
	/// </summary>
	public void PrivateUpdate ()
	{		
		//if our gamemanger is null grab it
		if(gameManager == null)
		{
			// The manager may not be cached yet if PrivateUpdate runs before Start.
			gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
	
		//make sure th game isn't paused
		if(!gameManager.GetIsPaused())
		{		
			//if our sprite is null
			if(mySprite == null)
			{
				//get our sprite
				mySprite = GetComponent<PackedSprite>();
			}
				
			//if our transform is null
			if(myTransform == null)
			{
				//get our transform
				myTransform = transform;
			}
				
			//if our sprite isn't animating
			if(!mySprite.IsAnimating())
			{
				//unpause our animation
				mySprite.UnpauseAnim();
			}		
			
			//check our heading
			//if we are moving left, we need to invert our sprite
			if(curHeading.x < 0)
			{
				// A y rotation of 180 mirrors the sprite to face left.
				mySprite.transform.eulerAngles = new Vector3(0,180,0);
			}
			else //we are moving right
			{
				mySprite.transform.eulerAngles = new Vector3(0,0,0);
			}
				
			//check our state
			switch(myState)
			{
			case ZOMBIE_STATE.ZOMBIE_RUN:
				// Animation indices 0, 1 and 2 are run, death and attack; AnimComplete relies on 1
				// and 2.
				mySprite.DoAnim(0);
				break;
			case ZOMBIE_STATE.ZOMBIE_DEATH:
				mySprite.DoAnim(1);
				break;	
			case ZOMBIE_STATE.ZOMBIE_ATTACK:
				mySprite.DoAnim(2);
				break;					
			default:
				mySprite.DoAnim(0);
				break;			
			}
				
			//check if the zombie has been killed
			if(isKilled)
			{
				// Death state is forced each frame so the attack state set by a trigger cannot
				// override a kill.
				myState = ZOMBIE_STATE.ZOMBIE_DEATH;	
				//set our move speed to 0
				currentMoveSpeed = 0f;
			}
				
			//do we have an invincible token
			if(isInvincible)
			{
				//take away from our timer
				currentInvincibleTime -= Time.deltaTime;
					
				//if our timer is less than 0
				if(currentInvincibleTime <= 0)
				{
					//reset our timer
					currentInvincibleTime = invincibleTimer;
					//set our bool to false
					isInvincible = false;
				}
			}

			//our timer for having a slightly movement on y
			variationTimer -= Time.deltaTime;
			
			//if our timer is 0, then reset our variation
			if(variationTimer <= 0)
			{
				//give our variation a time to change
				variationTimer = Random.Range(0f,2f);
					
				//if our current y is under 0
				if(curHeading.y < 0)
				{
					//set it to a random number between 0 and 0.3f to be positive
					curHeading.y = Random.Range(0,0.3f);
					// y and z are always set equal, so moving up also moves away in depth and
					// moving down moves closer.
					curHeading.z = curHeading.y;
				}
				else
				if(curHeading.y > 0) //if our y is over 0
				{
					//set it so a random number is a negative number
					curHeading.y = Random.Range(0,-0.3f);
					curHeading.z = curHeading.y;
				}
				else //we must be 0, so we can set it to be either negative or positive based on a random number
				{
					//generate our y variation
					curHeading.y = Random.Range(-0.15f, 0.15f);
					curHeading.z = curHeading.y;
				}
			}
				
			//if we go too low we need to fight back
			if(myTransform.position.y < minHeight)
			{
				//set our y movement
				curHeading.y = 0.45f;
				curHeading.z = curHeading.y;
			}
				
			//if we go too high, also keep readjusting
			if(myTransform.position.y > maxHeight)
			{
				//set our y movement
				curHeading.y = -0.45f;
				curHeading.z = curHeading.y;
			}			
				
			//generate our move speed
			float moveAmount = currentMoveSpeed * Time.deltaTime;
			//move our zombie
			myTransform.Translate(curHeading * moveAmount, Space.World);
		}
		else
		{
			// While paused, movement and the invincible and variation timers also stop, as they
			// are only updated inside the unpaused branch.
			mySprite.PauseAnim();	
		}
		
		//check we have not gone past the max x pos to clean up the zombies
		//hounds are allowed to go further
		if(!isHound)
		{
			//if we are too far to either side
			if(myTransform.position.x > 800 || myTransform.position.x < -800)
			{
				//call destory, this will be an override call, they must be handled in their respective scripts
				DestroyZombie();
			}
		}
		else
		{
			// Hounds spawn between 1800 and 2000 from the centre, so the 800 limit would remove
			// them at once; they get 2000 instead.
			if(myTransform.position.x > 2000 || myTransform.position.x < -2000)
			{
				//call destory, this will be an override call, they must be handled in their respective scripts
				DestroyZombie();
			}
		}
	}
	
	/// <summary>
	/// base virtual method
	/// </summary>
	protected virtual void SetUpZombie()
	{
	}
	
	/// <summary>
	/// anim complete callback
	/// </summary>
	/// <param name='sprt'>
	///  the sprite handler
	/// </param>
	private void AnimComplete(SpriteBase sprt)
	{
		//if our animation is the death animation
		if(mySprite.GetCurAnim().index == 1)
		{
			//destory our zombie
			DestroyZombie();
		}
		
		//if our animation is the attack animation
		if(mySprite.GetCurAnim().index == 2)
		{
			//remove a life from the defence object
			gameManager.TakeLife(GetDamageDone());
			//generate a shake for our defence object
			gameManager.ShakeDefenceObject();
		}
	}
	
	/// <summary>
	/// called by our weapons when the zombie comes into contact with the weapon types
	/// </summary>
	/// <param name='a_weapon'>
	/// the weapon type
	/// </param>
	public void KillZombie(int a_weapon, bool isGameOver)
	{
		//if we aren't invincible
		if(!isInvincible)
		{
			//set our appropriate bools
			isInvincible = true;
			
			// Shot damage by weapon: 1 costs 1, 2 costs 2, 3 costs 3, 4 costs 5 and 5 (the bomb)
			// costs 20. Any other value costs nothing but still starts the invincible window.
			switch(a_weapon)
			{
			case 1:
				currentLife --;
				break;
			case 2:
				currentLife -= 2;
				break;
			case 3:
				currentLife -= 3;
				break;
			case 4:
				currentLife -= 5;
				break;	
			case 5:
				//generate some death
				currentLife -= 20;
				break;				
			}		
		}
		
		//if we have 0 lives left, we are dead
		if(currentLife <= 0)
		{	
			//make sure our zombie isn't already dead
			if(!isKilled)
			{
				//set our zombie to be dead
				myState = ZOMBIE_STATE.ZOMBIE_DEATH;
				// The isKilled check above makes the kill rewards and death sound fire only once,
				// even if hits keep arriving during the death animation.
				isKilled = true;
				//set our move speed to 0
				currentMoveSpeed = 0f;
							
				// Once the game is over, kills still play out but are not counted; points and
				// blood below are still awarded.
				if(!isGameOver)
				{
					//add one to our killCounter
					gameManager.AddToZombieKills(zombieType, a_weapon);
				}
				
				//add some points
				//if this isn't the bomb, or it's a normal weapon
				if(a_weapon != 5)
				{
					if(isHound && a_weapon == 1)
					{
						// A hound killed by weapon 1 goes through KillHound instead of the normal
						// points and blood award.
						gameManager.KillHound();
					}
					else
					{
						gameManager.AddPoints(pointsValue);
						gameManager.ChangeBloodLevel(bloodValue);
					}
				}
				
				//play our death sound
				if(deathSound != null)
				{
					//set our pitch to be different
					deathSound.pitch = Random.Range(0.8f,1f);
					deathSound.Play();
				}
			}
		}
		else
		{
			// A surviving zombie is pushed 5 units back toward the side it came from. The push
			// happens even while invincible, so every hit knocks back even when it takes no life.
			if(startSide == ZOMBIE_START_POS.START_LEFT)
			{
				//knockback the zombie to the left
				myTransform.position = new Vector3(myTransform.position.x - 5, myTransform.position.y, myTransform.position.z);
			}
			else
			{
				//knockback the zombie to the right
				myTransform.position = new Vector3(myTransform.position.x + 5, myTransform.position.y, myTransform.position.z);
			}
		}
	}
	
	/// <summary>
	/// Determines whether this zombie is killed
	/// </summary>
	public bool IsKilled()
	{
		//return our value
		return isKilled;
	}
	
	/// <summary>
	/// if the zombie hit's the defence object, set him to attack
	/// </summary>
	void OnTriggerEnter(Collider a_other)
	{
		//if our tag is a defenceObject
		if(a_other.tag == "Defence")
		{
			// The attack state is entered once per zombie; a second trigger contact with the
			// defence does not reset speed or state.
			if(!isAttacking)
			{
				//set our zombie to be standing
				currentMoveSpeed = 0;
				myState = ZOMBIE_STATE.ZOMBIE_ATTACK;	
				isAttacking = true;
			}
		}
	}
	
	/// <summary>
	/// returns the life of the zombie
	/// </summary>
	/// <returns>
	/// the life
	/// </returns>
	public int GetLife()
	{
		//return our life
		return life;
	}
	
	/// <summary>
	/// gets the damage done to the defence cannon
	/// </summary>
	/// <returns>
	/// damageDone
	/// </returns>
	protected int GetDamageDone()
	{
		//return our damageDone
		return damageDone;
	}
	
	/// <summary>
	/// use this method to position the zombie on either side of the battle arena
	/// </summary>
	public void SetSpawnSide(int a_spawn)
	{
		//set the zombies start position to be either -x or +x
		float xPos;
		
		//if we are starting at the left side
		if(a_spawn == 0)
		{
			//set our spawn
			startSide = ZOMBIE_START_POS.START_LEFT;
			
			//generate our random start position
			xPos = Random.Range(-2000f, -1800f);
		}
		else //if we are stating on the right side
		{
			startSide = ZOMBIE_START_POS.START_RIGHT;
			
			//generate our random start position
			xPos = Random.Range(2000f, 1800f);
		}

		//if our myTransform is null
		if(myTransform == null)
		{
			myTransform = transform;	
		}
		
		//set our starting position
		myTransform.position = new Vector3(xPos, myTransform.position.y, myTransform.position.z);		
		
		// Heading points from the spawn toward (25, 75, 75), so y and z start with the same sign
		// and x tells the sprite which way to face.
		curHeading = new Vector3(25, 75, 75) - myTransform.position;
		
		//normalize it
		curHeading = curHeading.normalized;
	}
	
	/// <summary>
	/// checks to see if the zombie is active
	/// </summary>
	/// <returns>
	/// isActive
	/// </returns>
	public bool GetIsActive()
	{
		return isActive;
	}
	
	/// <summary>
	/// sets the start position of the zombie
	/// </summary>
	/// <param name='a_startPos'>
	/// the start pos
	/// </param>
	public void SetStartPosition(Vector3 a_startPos)
	{
		//set our start position
		transform.position = a_startPos;
		
		//check which side we are on, this will detemine our heading
		if(a_startPos.x > 0)
		{
			// The side is taken from the sign of x; an x of exactly 0 counts as left.
			startSide = ZOMBIE_START_POS.START_RIGHT;
			curHeading = new Vector3(25, 75, 75) - transform.position;
			//normalize it
			curHeading = curHeading.normalized;	
		}
		else
		{
			startSide = ZOMBIE_START_POS.START_LEFT;
			curHeading = new Vector3(25, 75, 75) - transform.position;
			//normalize it
			curHeading = curHeading.normalized;		
		}		
		
		//set the zombie to be active
		isActive = true;
		//turn the zombie on
		gameObject.active = true;
	}
	
	/// <summary>
	/// Called from both the bounds check and the end of the death animation, so an override may run
	/// more than once.
	/// </summary>
	protected virtual void DestroyZombie()
	{
		
	}
	
	/// <summary>
	/// Heights are in world units and compared with the transform's y every frame; min is expected
	/// to be below max.
	/// </summary>
	public void SetMaxAndMinHeight(int a_maxHeight, int a_minHeight)
	{
		//set our max and min height
		maxHeight = a_maxHeight;
		minHeight = a_minHeight;
	}
}
