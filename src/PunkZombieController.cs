/*
 * Configures and recycles the zombie type 3 variant. SetUpZombie gives it one life and a start
 * position, heading, speed, damage and reward values, with the start side and heading depending on
 * the game manager's map type. DestroyZombie parks it off screen, resets its runtime state and
 * hands it back to the game manager.
 */
using UnityEngine;

public class PunkZombieController : ZombieController {

	protected override void SetUpZombie ()
	{
		zombieType = 3;
		currentLife = life = 1;

		float posX = 0.0f;
		if (gameManager.GetMapType() == 0) {
			startSide = ZOMBIE_START_POS.START_LEFT;
			posX = -600.0f;
			curHeading = Vector3.right;
		}
		else {
			// The integer overload returns 0 or 1, stored as a float, so the equality test against
			// 0 is exact and each side is equally likely.
			float rand = Random.Range(0, 2);
			if (rand == 0) {
				startSide = ZOMBIE_START_POS.START_LEFT;
				posX = -600.0f;
			} else {
				startSide = ZOMBIE_START_POS.START_RIGHT;
				posX = 600.0f;
			}
		}
		
		float posY = Random.Range(-130.0f, 230.0f);
		float posZ = posY;
		// posZ becomes the absolute value of posY, so a posY of -100 gives a position of (x, -100,
		// 100).
		if (posZ < 0.0f) {
			posZ = posZ * -1;
		}
		
		myTransform.position = new Vector3(posX, posY, posZ);
		
		if (gameManager.GetMapType() == 1) {
			// This heading aims from the spawn point towards (25, 75, 75), so a zombie spawned on
			// the right side walks left.
			curHeading = (new Vector3(25.0f, 75.0f, 75.0f) - myTransform.position).normalized;
		}
		currentMoveSpeed = moveSpeed = Random.Range(200.0f, 300.0f);
		float variance = Random.Range (-0.15f, 0.15f);
		// The y and z components are overwritten with the same random value after the heading is
		// set, including after normalising on map type 1.
		curHeading.y = variance;
		curHeading.z = variance;
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		variationTimer = Random.Range(0.0f, 2.0f);
		isKilled = false;
		
		damageDone = 5;
		
		pointsValue = 1;
		bloodValue = 8;
	}

	protected override void DestroyZombie ()
	{
		// The zombie is parked at x -750, off screen, before its state is reset and it goes back
		// to the game manager.
		transform.position = new Vector3(-750.0f, 0.0f, 0.0f);
		currentMoveSpeed = moveSpeed;
		currentLife = life;
		
		isActive = false;
		isKilled = false;
		isInvincible = false;
		isAttacking = false;
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		
		gameManager.DeactivatePunkZombie (this);
	}
}
