/*
 * A full-screen splatter that starts hidden at a random rotation. SetPosition shows it,
 * PrivateUpdate fades it out when an outside caller runs it each frame, and once it is transparent
 * it resets itself, moves off screen and tells the GameManager it is free.
 */
using UnityEngine;

public class ScreenSplatController : MonoBehaviour {
	Color currentColour;
	PackedSprite sprite;
	float rand;
	bool isActive;

	// Use this for initialization
	void Start () {
		sprite = GetComponent<PackedSprite>();
		currentColour = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		rand = Random.Range(3.0f, 6.0f);
		float rotAmount = Random.Range(0.0f, 360.0f);
		transform.RotateAround(Vector3.forward, rotAmount);
		isActive = false;
		gameObject.active = false;
	}
	
	public void PrivateUpdate () {
		if (isActive) {
			// Alpha drops by 0.5 per second, so a splat that starts fully opaque fades out in
			// about two seconds.
			currentColour.a -= Time.deltaTime/2;
			sprite.SetColor(currentColour);
			if (currentColour.a <= 0) {
				DestroyScreenSplatter();
			}
		}
	}

	void DestroyScreenSplatter() {
		// The colour is restored to opaque white so the next SetPosition shows the splat at full
		// strength.
		currentColour = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		transform.position = new Vector3(-1000.0f, 0.0f, 0.0f);
		GameObject.Find ("GameManager").GetComponent<GameManager>().DeactivateScreenSplatter(this);
		isActive = false;
	}

	public bool GetIsActive() {
		return isActive;
	}
	
	public void SetPosition (Vector3 a_pos) {
		gameObject.active = true;
		isActive = true;
		transform.position = a_pos;
	}
}
