/*
 * A one second swipe flash. Start hides it, SetPosition shows it and restarts the timer, and
 * PrivateUpdate, called from outside each frame, fades the sprite's alpha from 1 to 0 and hides
 * the object when the timer runs out. The two SetRotation overloads either spin it about z or turn
 * it to face a world point.
 */
using UnityEngine;

public class SwipeFlash1Controller : MonoBehaviour {
	float countdown;
	float currentCountdown;
	float alpha;
	Color colour;
	Color altColour;
	PackedSprite sprite;
	TrailController trail;

	// Use this for initialization
	void Start () {
		countdown = currentCountdown = 1.0f;
		alpha = 1.0f;
		colour = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		altColour = new Color(0.0f, 1.0f, 0.0f, 1.0f);
		sprite = GetComponent<PackedSprite>();
		trail = GameObject.Find("Trail").GetComponent<TrailController>();
		gameObject.active = false;
	}
	
	public void PrivateUpdate () {
		currentCountdown -= Time.deltaTime;
		// Alpha is the fraction of the countdown left. With a countdown of 1.0, alpha is 0.75 a
		// quarter second after SetPosition and reaches 0 after one second.
		alpha = currentCountdown/countdown;
		colour.a = alpha;
		altColour.a = alpha;
		// Fetches the sprite if Start has not cached it yet.
		if (sprite == null) {
			sprite = GetComponent<PackedSprite>();
		}
		sprite.SetColor(colour);
		if (alpha <= 0) {
			DestroyFlash();
		}
	}

	public void SetPosition (Vector3 position) {
		gameObject.active = true;
		alpha = 1.0f;
		transform.position = position;
		// Restarting the timer here lets a hidden flash be reused from full opacity.
		currentCountdown = countdown;
	}
	
	public void SetRotation(float rot) {
		transform.localEulerAngles = new Vector3(0.0f, 0.0f, rot);
	}

	public void SetRotation(Vector3 worldPosition) {
		transform.LookAt(worldPosition);
	}

	public void DestroyFlash() {
		gameObject.active = false;
	}
}
