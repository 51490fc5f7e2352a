using UnityEngine;

public class SlaughterController : ComboWordController {

	/// <summary>
	/// Destroies the word. Resets variables to standards then puts the 3d text off screen
	/// </summary>
	public override void DestroyWord() {
		currentColour.a = 1.0f;
		transform.position = new Vector3(-1000.0f, 0.0f, 0.0f);
		GameObject.Find ("GameManager").GetComponent<GameManager>().DeactivateSlaughterCombo(this);
		isActive = false;
	}
}
