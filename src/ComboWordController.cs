using UnityEngine;

/// <summary>
/// Base of the combo words. Pooled like ScreenSplatController: hidden at Start, shown at a spot by
/// SetPosition, faded out by PrivateUpdate and then handed back by the subclass's DestroyWord.
/// </summary>
public class ComboWordController : MonoBehaviour {
	protected Color currentColour;
	protected SpriteText word;
	protected bool isActive;

	void Start () {
		word = GetComponent<SpriteText>();
		currentColour = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		isActive = false;
		// Starts hidden; SetPosition turns it on again when it is taken from the pool.
		gameObject.active = false;
	}

	public void PrivateUpdate () {
		if (isActive) {
			// Alpha drops by half per second, so a word fades out in two seconds.
			currentColour.a -= Time.deltaTime/2;
			word.SetColor(currentColour);
			if (currentColour.a <= 0) {
				DestroyWord();
			}
		}
	}

	/// <summary>
	/// Does nothing here; each subclass parks the word and hands it back to its pool.
	/// </summary>
	public virtual void DestroyWord() {

	}

	public void SetPosition (Vector3 a_pos) {
		gameObject.active = true;
		isActive = true;
		transform.position = a_pos;
	}
}
