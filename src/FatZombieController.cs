/*
 * Sets up and recycles the fat zombie on top of ZombieController: two lives, speed 100 to 200, 8
 * damage and 2 points. It spawns at x -600, or at -600 or 600 on map 1, where its heading aims at
 * (25, 75, 75). DestroyZombie parks it and returns it through GameManager.DeactivateFatZombie.
 */
using UnityEngine;

public class FatZombieController : ZombieController
{
	protected override void SetUpZombie ()
	{
		zombieType = 5;

		currentLife = life = 2;
		
		float posX;
		
		if (gameManager.GetMapType() == 0)	
		{
			startSide = ZOMBIE_START_POS.START_LEFT;	
			posX = -600;
			curHeading = Vector3.right;
		}
		else
		{
			float randomNum = Random.Range (0,2);
			if (randomNum == 0 )
			{
				startSide = ZOMBIE_START_POS.START_LEFT;	
				posX = -600;
			}
			else
			{
				startSide = ZOMBIE_START_POS.START_RIGHT;	
				posX = 600;
			}
		}
		float posY = Random.Range (-130f, 230f);
		var posZ = posY;
		// z takes the absolute value of y, e.g. y -50 gives z 50.
		if (posZ < 0)	posZ *= -1;
		
		myTransform.position = new Vector3(posX,posY,posZ);
		
		if (gameManager.GetMapType() == 1)
		{
			curHeading = (new Vector3(25,75,75) - myTransform.position).normalized;
		}
		
	  	currentMoveSpeed = moveSpeed = Random.Range(100f,200f);
		
		// One shared random offset replaces heading y and z after the direction is set, e.g. on
		// map 0 an offset of 0.1 gives (1, 0.1, 0.1), a little longer than unit length.
		float variance = Random.Range(-0.15f,0.15f);
		curHeading.z = variance;
		curHeading.y = variance;
		
    	myState = ZOMBIE_STATE.ZOMBIE_RUN;
		variationTimer = Random.Range(0.0f, 2.0f);
		
		isKilled = false;
		
		damageDone = 8;
		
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
		gameManager.DeactivateFatZombie(this);
	}
}
