/*
 * Base class for pooled blood splatter sprites. Start caches the sprite, picks a random colour and
 * hides the object. SetPosition shows it and marks it active. PrivateUpdate fades it out each time
 * an outside caller runs it and calls DestroySplatter once it is transparent. Subclasses override
 * DestroySplatter to reset and hide it for reuse.
 */
using UnityEngine;

public class SplatterController : MonoBehaviour {
	protected Color currentColour;
	protected PackedSprite sprite;
	protected float rand;
	protected bool isActive;
	protected TrailController trail;
	
	// Use this for initialization
	void Start () {
		sprite = GetComponent<PackedSprite>();
		currentColour = RandomColour();
		rand = Random.Range(3.0f, 6.0f);
		isActive = false;
		trail = GameObject.Find("Trail").GetComponent<TrailController>();
		gameObject.active = false;
	}

	public void PrivateUpdate () {
		if (isActive) {
			// Alpha falls by one third per second, so a fully opaque splatter fades out in about
			// three seconds.
			currentColour.a -= Time.deltaTime/3;
			GetComponent<PackedSprite>().SetColor(currentColour);
			if (currentColour.a <= 0) {
				DestroySplatter();
			}
		}
	}

	protected Color RandomColour () {
		// The integer overload of Random.Range excludes 9, so value runs from 0 to 8 and each of
		// the nine colours is equally likely.
		int value = Random.Range(0,9);
		switch (value) {
		case 0:
			return new Color(0.82f, 0.0f, 0.0f, 1.0f);
		case 1:
			return new Color(0.597f, 0.0f, 0.0f, 1.0f);
		case 2:
			return new Color(0.488f, 0.0f, 0.0f, 1.0f);
		case 3:
			return new Color(0.433f, 0.136f, 0.136f, 1.0f);
		case 4:
			return new Color(0.556f, 0.781f, 0.23f, 1.0f);
		case 5:
			return new Color(0.683f, 0.765f, 0.125f, 1.0f);
		case 6:
			return new Color(0.886f, 0.542f, 0.101f, 1.0f);
		case 7:
			return new Color(1.0f, 0.0f, 0.611f, 1.0f);
		case 8:
			return new Color(0.0f, 0.588f, 1.0f, 1.0f);
		default:
			return new Color(0.886f, 0.542f, 0.101f, 1.0f);
		}
	}

	/// <summary>
	/// Hook called when the fade finishes; the base version does nothing, so subclasses supply the
	/// reset.
	/// </summary>
	public virtual void DestroySplatter() {

	}
	
	public bool GetIsActive() {
		return isActive;
	}
	
	public void SetPosition (Vector3 a_pos) {
		gameObject.active = true;
		isActive = true;
		transform.position = a_pos;
	}
	
	/// <summary>
	/// Only the z angle is set, spinning the sprite in the screen plane and clearing any x or y
	/// tilt.
	/// </summary>
	public void SetRotation(float rot) {
		transform.localEulerAngles = new Vector3(0.0f, 0.0f, rot);
	}
}
