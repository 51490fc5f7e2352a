/*
 * Sets up and recycles the fast hound zombie on top of ZombieController: one life, speed 580 to
 * 600, 2 damage and 2 points. It spawns 1800 to 2000 units off the left edge, or off either edge
 * on map 1, where its heading aims at (25, 75, 75). DestroyZombie parks it and returns it through
 * GameManager.DeactivateFastZombie.
 */
using UnityEngine;

public class FastZombieController : ZombieController
{	
	protected override void SetUpZombie ()
	{
		zombieType = 6;

		currentLife = life = 1;

		float posX;
		if (gameManager.GetMapType() == 0)	
		{
			startSide = ZOMBIE_START_POS.START_LEFT;	
			posX = Random.Range(-2000f,-1800f);
			// Map 0 runs straight right; map 1 sets its heading below from the spawn point.
			curHeading = Vector3.right;
		}
		else
		{
			float randomNum = Random.Range (0,2);
			if (randomNum == 0 )
			{
				startSide = ZOMBIE_START_POS.START_LEFT;	
				posX = Random.Range(-2000f,-1800f);
			}
			else
			{
				startSide = ZOMBIE_START_POS.START_RIGHT;	
				posX = Random.Range(2000f,1800f);
			}
		}
		float posY = Random.Range(-130f, 230f);
		// z takes the absolute value of y, e.g. y -100 gives z 100.
		var posZ = posY;
		if (posZ < 0)	posZ *= -1;
		
		myTransform.position = new Vector3(posX,posY,posZ);
		
		if (gameManager.GetMapType() == 1)
		{
			curHeading = (new Vector3(25,75,75) - myTransform.position).normalized;
		}
		
	  	currentMoveSpeed = moveSpeed = Random.Range(580f,600f);
		
    	myState = ZOMBIE_STATE.ZOMBIE_RUN;
		variationTimer = Random.Range(0.0f, 2.0f);
		
		isKilled = false;
		
		isHound = true;
		
		damageDone = 2;
		
		pointsValue = 2;
		
		bloodValue = 0;
		
	}
	
	protected override void DestroyZombie()
	{
		transform.position = new Vector3(-750f, 0f, 0f);
		currentMoveSpeed = moveSpeed;
		currentLife = life;
		isActive = false;
		isKilled = false;
		isInvincible = false;
		isAttacking = false;
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		gameManager.DeactivateFastZombie(this);
	}
}
