using UnityEngine;

/// <summary>
/// The garden gnome mine. The first zombie, granny or charging dog to touch an armed gnome sets it
/// off; for a short blast it hits everything it overlaps with weapon 2, then it hides so the trail
/// returns it to the pool.
/// </summary>
public class GnomeBombController : MonoBehaviour {
	bool isArmed;
	bool isExploding;
	float blastTime;
	float currentBlastTime;

	void Start () {
		blastTime = 0.5f;
		isArmed = false;
		isExploding = false;
		// Hidden until SetUp places it.
		gameObject.active = false;
	}

	public void SetUp (Vector3 position) {
		gameObject.active = true;
		transform.position = position;
		isArmed = true;
		isExploding = false;
	}

	public void PrivateUpdate () {
		if (isExploding) {
			currentBlastTime -= Time.deltaTime;
			if (currentBlastTime <= 0) {
				Reset();
			}
		}
	}

	void OnTriggerStay (Collider other) {
		if (isArmed) {
			bool liveZombie = other.tag == "Zombie" && !other.GetComponent<ZombieController>().IsKilled();
			if (liveZombie || other.tag == "Granny" || other.tag == "TransformedDoggy") {
				isArmed = false;
				isExploding = true;
				currentBlastTime = blastTime;
			}
		}

		if (isExploding) {
			if (other.tag == "Zombie") {
				other.GetComponent<ZombieController>().KillZombie(2, false);
			}
			if (other.tag == "Granny") {
				other.GetComponent<GrannyController>().KillZombie(2, false);
			}
			if (other.tag == "TransformedDoggy") {
				other.GetComponent<DoggyController>().HitByGnome();
			}
		}
	}

	/// <summary>
	/// Parks and hides the gnome at once.
	/// </summary>
	public void Reset () {
		isArmed = false;
		isExploding = false;
		transform.position = new Vector3(-1000.0f, 0.0f, 0.0f);
		gameObject.active = false;
	}
}
