/*
 * Runs the nuke effect. Explode shows it and plays its sound, and PrivateUpdate fades the sprite
 * over two seconds and then hides it. Its trigger kills zombies and grannies only at the very
 * start.
 */
using UnityEngine;

public class NukeController : MonoBehaviour {
	
	private float fadeOutTimer;
	private float currentFadeOutTime;
	
	private PackedSprite mySprite;
	
	bool doKill;
	
	// Use this for initialization
	void Start () {
		gameObject.active = false;
	
		mySprite = GetComponent<PackedSprite>();
		
		fadeOutTimer = currentFadeOutTime = 2f;
		doKill = true;
	}
	
	public void PrivateUpdate()
	{
		if(currentFadeOutTime > 0)
		{
			currentFadeOutTime -= Time.deltaTime;
			
			// Alpha falls linearly from 1 to 0; with 1 second left of 2, it is 0.5.
			float alpha = currentFadeOutTime / fadeOutTimer;
			Color setColour = new Color(129f / 255f, 1f, 1f, alpha);
			
			mySprite.SetColor(setColour);
		}
		else
		{
			DestroyNuke();
		}
		
		// Kills stop after 0.2 seconds, once 1.8 seconds or less remain, so only the opening
		// moment of the blast kills.
		if(currentFadeOutTime <= 1.8f)
		{
			doKill = false;
		}
	}
	
	public void Explode()
	{
		gameObject.active = true;
		transform.position = new Vector3(0, 0, -250f);
		currentFadeOutTime = fadeOutTimer;
		GetComponent<AudioSource>().Play();
		doKill = true;
	}
	
	void OnTriggerStay (Collider other)
	{
		if(doKill)
		{
			if(other.tag == "Zombie")
			{
				other.GetComponent<ZombieController>().KillZombie(5, false);
			}
			
			if(other.tag == "Granny")
			{
				other.GetComponent<GrannyController>().KillZombie(5, false);
			}
		}
	}
	
	private void DestroyNuke()
	{
		gameObject.active = false;
		transform.position = new Vector3(-1000, 0f, -250f);
	}
}
