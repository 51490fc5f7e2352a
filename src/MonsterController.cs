/*
 * A monster combo word that, when destroyed, restores full alpha, moves offscreen and deregisters
 * from the GameManager.
 */
using UnityEngine;

public class MonsterController : ComboWordController {
	
	public override void DestroyWord()
	{
		currentColour.a = 1.0f;
		transform.position = new Vector3(-1000, 0f, 0f);
		GameObject.Find("GameManager").GetComponent<GameManager>().DeactivateMonsterCombo(this);
		isActive = false;
	}
	
	
}
