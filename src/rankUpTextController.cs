using UnityEngine;

public class rankUpTextController : MonoBehaviour {
	//flash interval and its countdown
	private float counter, currentCounter;
	//sprite
	private SpriteText sprite;	

	//start
	void Start () {
		//set our counters
		counter = currentCounter = 0.5f;
		//get our sprite
		sprite = GetComponent<SpriteText>();
	}
	
	/// <summary>
	/// normal update loop
	/// </summary>
	public void PrivateUpdate () {
		//tick our counter down
		currentCounter -= Time.deltaTime;
		
		//if our counter is < 0
		if(currentCounter <= 0)
		{
			//reset our counter
			currentCounter = counter;
			
			//will toggle the hidden boolean for this sprite
			if(sprite.IsHidden())
			{
				// Each 0.5 second tick flips visibility, so the text shows for 0.5 seconds and
				// hides for 0.5.
				sprite.Hide(false);
			}
			else
			{
				sprite.Hide(true);
			}
		}
	}
	
	/// <summary>
	/// turns the text on
	/// </summary>
	public void Activate()
	{
		//show our text
		sprite.Hide(false);
		//set our counter to the current
		currentCounter = counter;
	}
}
