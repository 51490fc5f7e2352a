/*
 * Moves a pooled bullet left at 1000 units per second. It kills the first live zombie or granny it
 * touches and deactivates itself on a hit or once it passes x = -520.
 */
using UnityEngine;

public class BulletController : MonoBehaviour
{
	private Transform myTransform;
	private float moveSpeed;
	
	void Start()
	{
		myTransform = transform;
		moveSpeed = 1000;
		gameObject.active = false;
	}
	
	public void PrivateUpdate()
	{
		float moveAmount = moveSpeed * Time.deltaTime;
		
		// Space.Self makes the direction follow the bullet's own rotation.
		myTransform.Translate(Vector3.left * moveAmount, Space.Self);
		
		if (myTransform.position.x < -520)
		{
			DestroyBullet();
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		// Skipping targets that are already killed lets a bullet pass through dying zombies.
		if (other.tag == "Zombie" && !other.GetComponent<ZombieController>().IsKilled())
		{
			other.GetComponent<ZombieController>().KillZombie(KILL_CHECK.KILL_BULLET, false);
			DestroyBullet();
		}
		
		if (other.tag == "Granny" && !other.GetComponent<GrannyController>().IsKilled())
		{
			other.GetComponent<GrannyController>().KillZombie(KILL_CHECK.KILL_BULLET, false);
			DestroyBullet();
		}
	}
	
	public void SetUp(Vector3 position)
	{
		gameObject.active = true;
		myTransform.position = position;
		GetComponent<AudioSource>().Play();
	}
	
	private void DestroyBullet()
	{
		// Parks the bullet at the cull line until SetUp reuses it.
		myTransform.position = new Vector3(-520, 0, 0);
		gameObject.active = false;
	}
}
