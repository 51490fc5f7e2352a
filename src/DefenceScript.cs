using UnityEngine;

/// <summary>
/// Base of the fence and the bed, the objects tagged "Defence" that the enemies attack. A hit shakes
/// the object about its resting place for a moment, then puts it back.
/// </summary>
public class DefenceScript : MonoBehaviour {
	Vector3 restPosition;
	float shakeTime;
	float currentShakeTime;
	bool isShaking;

	public void StartShake () {
		// A hit during a shake makes it last longer without moving the resting place.
		if (!isShaking) {
			restPosition = transform.localPosition;
			isShaking = true;
		}
		shakeTime = 0.3f;
		currentShakeTime = shakeTime;
	}

	void Update () {
		if (isShaking) {
			currentShakeTime -= Time.deltaTime;
			if (currentShakeTime <= 0) {
				isShaking = false;
				transform.localPosition = restPosition;
			} else {
				transform.localPosition = restPosition + new Vector3(Random.Range(-5.0f, 5.0f), Random.Range(-5.0f, 5.0f), 0.0f);
			}
		}
	}
}
