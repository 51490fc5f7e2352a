/*
 * Sets up a one-hit zombie variant with a random speed between 200 and 300 and returns it to the
 * game manager's pool when destroyed. On map type 0 it always starts off-screen on the left; on
 * other maps it starts on a random side.
 */
using UnityEngine;

public class BimboZombieController : GenericZombieController
{
	protected override void SetUpZombie()
	{
		zombieType = 2;
		currentLife = life = 1;
		float x;

		if (gameManager.GetMapType() == 0)
		{
			startSide = ZOMBIE_START_POS.START_LEFT;
			x = -600;
			curHeading = Vector3.right;
		}
		else
		{
			// The integer overload returns 0 or 1 with equal chance, so comparing with 0 is exact.
			float leftOrRight = Random.Range(0, 2);
			
			if (leftOrRight == 0)
			{
				startSide = ZOMBIE_START_POS.START_LEFT;
				x = -600;
			}
			else
			{
				startSide = ZOMBIE_START_POS.START_RIGHT;
				x = 600;
			}
		}

		float y = Random.Range(-130f, 230f);
		// z is the absolute value of y, so y = -100 gives z = 100.
		float z = y;
		
		if (z < 0)
		{
			z = z * -1;
		}
		
		myTransform.position = new Vector3(x, y, z);
		
		if (gameManager.GetMapType() == 1)
		{
			curHeading = (new Vector3(25, 75, 75) - myTransform.position).normalized;
		}
		
		currentMoveSpeed = moveSpeed = Random.Range(200f, 300f);
		
		float variance = Random.Range(-0.15f, 0.15f);
		
		// Both y and z get the same offset from [-0.15, 0.15], replacing any y or z computed
		// above.
		curHeading.y = variance;
		curHeading.z = variance;
		
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		variationTimer = Random.Range(0.0f, 2.0f);
		isKilled = false;
		isHound = false;
		
		damageDone = 5;
		pointsValue = 1;
		bloodValue = 8;
	}
	
	protected override void DestroyZombie()
	{
		// Parks the zombie off-screen before it goes back to the pool.
		transform.position = new Vector3(-750, 0, 0);
		currentMoveSpeed = moveSpeed;
		currentLife = life;
		isActive = false;
		isKilled = false;
		isInvincible = false;
		isAttacking = false;
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		
		gameManager.DeactivateBimboZombie(this);
	}
}
