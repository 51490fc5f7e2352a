/*
 * Moves a spinning cat from a start point towards a random target. Kills are ignored until it has
 * moved 100 units horizontally away from its start. Touching a Defence collider costs 5 life and
 * shakes the defence, and it kills the cat without crediting a kill. Any other kill is credited as
 * zombie type 8. When the death animation ends, the cat deactivates and resets its state so
 * SetStartPos can reuse it.
 */
using UnityEngine;

public class CatController : MonoBehaviour
{
	private Vector3 targetPos;
	private Transform myTransform;
	private float moveSpeed;
	private float rotateSpeed;
	private GameObject gameManagerObject;
	private GameManager gameManager;
	
	private bool isKilled;
	private Vector3 startPos;
	
	private bool fromLeft;
	
	private bool isInvincible;
	private PackedSprite sprite;
	
	private bool didHitDefenceObject;
	
	private int zombieType;
	
	void Start()
	{
		myTransform = transform;
		targetPos = RandomPos();
		moveSpeed = 400;
		rotateSpeed = -500;
		gameManagerObject = GameObject.Find("GameManager");
		gameManager = gameManagerObject.GetComponent<GameManager>();
		
		// The cat stays inactive until SetStartPos activates it.
		gameObject.active = false;
		
		isKilled = false;
		
		startPos = Vector3.zero;
		
		isInvincible = true;
		sprite = GetComponent<PackedSprite>();
		sprite.SetAnimCompleteDelegate(animComplete);
		
		didHitDefenceObject = false;
		
		zombieType = 8;
	}
	
	void Update()
	{
		if (!gameManager.GetIsPaused())
		{
			// The heading is recomputed every frame, so the cat keeps homing on targetPos.
			Vector3 fromTo = targetPos - myTransform.position;
			fromTo.Normalize();
			
			if (fromTo.x < 0 && rotateSpeed < 0)
			{
				// Spins the other way while the target lies to the left.
				rotateSpeed *= -1;
			}
			
			myTransform.Rotate(Vector3.forward, rotateSpeed * Time.deltaTime);
			myTransform.Translate(moveSpeed * Time.deltaTime * fromTo, Space.World);
			
			if (fromLeft)
			{
				if (transform.position.x > startPos.x + 100)
				{
					isInvincible = false;
				}
			}
			
			if (!fromLeft)
			{
				if (transform.position.x < startPos.x - 100)
				{
					isInvincible = false;
				}
			}
		}
	}
	
	private Vector3 RandomPos()
	{
		float x;
		float y;

		// Map type 0 aims at the right edge with y from -200 to 199 (integer overload). Other maps
		// aim near the centre.
		if (Manager.Instance().GetMapType() == 0)
		{
			x = 600;
			y = Random.Range(-200, 200);
		}
		else
		{
			x = 0;
			y = Random.Range(-50, 50);
		}
		
		float z = y;
		
		return new Vector3(x, y, z);
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Once the cat is killed, further contacts are ignored so they cannot cost more life.
		if (other.tag == "Defence" && !isKilled)
		{
			didHitDefenceObject = true;
			moveSpeed = 0;
			gameManager.TakeLife(5);
			gameManager.ShakeDefenceObject();
			rotateSpeed = 0;
			KillCat();
		}
	}
	
	public void KillCat()
	{
		// While still invincible the call does nothing, although a defence hit has already taken
		// life.
		if (!isKilled && !isInvincible)
		{
			sprite.DoAnim(0);
			isKilled = true;
			
			// Kills caused by reaching the defence earn no credit.
			if (!didHitDefenceObject)
			{
				gameManager.AddToZombieKills(zombieType, 1);
			}
		}
	}
	
	/// <summary>
	/// Registered in Start, this runs when the death animation finishes.
	/// </summary>
	private void animComplete(SpriteBase sprt)
	{
		DestroyCat();
	}
	
	public bool IsKilled()
	{
		return isKilled;
	}
	
	private void DestroyCat()
	{
		gameObject.active = false;
		moveSpeed = 400;
		rotateSpeed = -500;
		isKilled = false;
		// Each reuse via SetStartPos starts invincible again, as the first life does.
		isInvincible = true;
		didHitDefenceObject = false;
		sprite.StopAnim();
	}
	
	public void SetStartPos(Vector3 start)
	{
		gameObject.active = true;
		transform.position = start;
		startPos = start;
		targetPos = RandomPos();
		
		// fromLeft picks the direction of the invincibility check. For example, with start x =
		// -600 and target x = 600, the cat stays invincible until x > -500.
		if (targetPos.x > startPos.x)
		{
			fromLeft = true;
		}
		else
		{
			fromLeft = false;
		}
	}
	
	public void Reset()
	{
		// Deactivates and resets at once, without playing the death animation.
		DestroyCat();
	}
}
