using UnityEngine;

/// <summary>
/// The boss. She walks in from her spawn side and stands 300 units from the centre, then throws her
/// cat at the defence every few seconds while the cat is not out. The GameManager drives her through
/// PrivateUpdate while she is active.
/// </summary>
public class GrannyController : ZombieController
{
	public GameObject catPrefab;

	CatController cat;
	bool isInPosition;
	float throwTimer;
	float currentThrowTime;

	protected override void SetUpZombie()
	{
		zombieType = 7;
		currentLife = life = 10;
		currentMoveSpeed = moveSpeed = 100f;
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		variationTimer = Random.Range(0.0f, 2.0f);
		isKilled = false;
		isHound = false;

		pointsValue = 20;
		bloodValue = 50;

		isInPosition = false;
		throwTimer = currentThrowTime = 3.0f;

		cat = ((GameObject) Instantiate(catPrefab)).GetComponent<CatController>();

		// Parked off the left edge until GenerateGrannyZombie places her.
		myTransform.position = new Vector3(-750, 0, 0);
	}

	public new void PrivateUpdate()
	{
		base.PrivateUpdate();

		if (!gameManager.GetIsPaused() && !isKilled && gameObject.active)
		{
			// She stands within 300 units of the centre and walks back in when knocked out of it.
			if (myTransform.position.x > -300 && myTransform.position.x < 300)
			{
				isInPosition = true;
				currentMoveSpeed = 0f;
			}
			else
			{
				currentMoveSpeed = moveSpeed;
			}

			if (isInPosition && !cat.gameObject.active)
			{
				currentThrowTime -= Time.deltaTime;
				if (currentThrowTime <= 0)
				{
					currentThrowTime = throwTimer;
					cat.SetStartPos(myTransform.position);
				}
			}
		}
	}

	public bool GetIsInPosition()
	{
		return isInPosition;
	}

	public void Reset()
	{
		cat.Reset();
		DestroyZombie();
	}

	protected override void DestroyZombie()
	{
		// Parks and hides her, then tells the manager she is gone.
		transform.position = new Vector3(-750, 0, 0);
		currentMoveSpeed = moveSpeed;
		currentLife = life;
		isActive = false;
		isKilled = false;
		isInvincible = false;
		isAttacking = false;
		isInPosition = false;
		currentThrowTime = throwTimer;
		myState = ZOMBIE_STATE.ZOMBIE_RUN;
		gameObject.active = false;

		gameManager.DeactivateGranny();
	}
}
