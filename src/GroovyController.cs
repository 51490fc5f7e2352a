using UnityEngine;

public class GroovyController : ComboWordController {

	/// <summary>
	/// Puts the word off screen at full alpha and hands it back to the GameManager's pool.
	/// </summary>
	public override void DestroyWord() {
		currentColour.a = 1.0f;
		transform.position = new Vector3(-1000.0f, 0.0f, 0.0f);
		GameObject.Find ("GameManager").GetComponent<GameManager>().DeactivateGroovyCombo(this);
		isActive = false;
	}
}
