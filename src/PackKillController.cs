using UnityEngine;

public class PackKillController : ComboWordController{

	//Destroy word at end of alotted life time
	public override void DestroyWord(){
		currentColour.a = 1.0f;
		transform.position = new Vector3(-1000.0f,0,0);
		
		GameObject.Find("GameManager").GetComponent<GameManager>().DeactivatePackKillCombo(this);
		isActive = false;
	}
}
