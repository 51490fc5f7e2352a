/*
 * Drives the mower: hidden at start until StartUp plays its start sound. While it is active, its
 * trigger kills anything tagged Zombie or Granny. EndUse parks it offscreen and hides it.
 */
using UnityEngine;

public class MowerController : MonoBehaviour {
	
	public AudioSource startSound;
	public AudioSource mowSound;
	
	// Use this for initialization
	void Start () {
		gameObject.active = false;
	}
	
	/// <summary>
	/// This is not a Unity callback, so it runs only when called. It starts the mow loop once both
	/// sounds are silent.
	/// </summary>
	public void PrivateUpdate()
	{
		if(!startSound.isPlaying && !mowSound.isPlaying)
		{
			mowSound.Play();
		}
	}
	
	public void StartUp()
	{
		gameObject.active = true;
		startSound.Play();
	}
	
	public void EndUse()
	{
		transform.position = new Vector3(-1000, 0f, 0f);
		mowSound.Stop();
		gameObject.active = false;
	}
	
	void OnTriggerStay (Collider other)
	{
		if(other.tag == "Zombie")
		{
			other.GetComponent<ZombieController>().KillZombie(4, false);
		}
		
		if(other.tag == "Granny")
		{
			other.GetComponent<GrannyController>().KillZombie(4, false);
		}
	}
}
