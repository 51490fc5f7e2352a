/*
 * Resets a faded splatter to a new opaque random colour, then deactivates it and stores it off
 * screen.
 */
using UnityEngine;

public class SplatterThreeController : SplatterController {

	public override void DestroySplatter() {
		currentColour = RandomColour();
		currentColour.a = 1.0f;
		isActive = false;
		transform.position = new Vector3(-1000.0f, 0.0f, 0.0f);
		gameObject.active = false;
	}
}
