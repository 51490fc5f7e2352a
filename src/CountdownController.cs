using UnityEngine;

/// <summary>
/// Counts 3, 2, 1 on its text once activated, then unpauses the game.
/// </summary>
public class CountdownController : MonoBehaviour {
	SpriteText text;
	float countdownTime;
	float currentCountdownTime;
	bool isCounting;

	void Start () {
		text = GetComponent<SpriteText>();
		StartCountdown();
	}

	void Update () {
		if (isCounting) {
			currentCountdownTime -= Time.deltaTime;
			if (currentCountdownTime <= 0) {
				isCounting = false;
				text.Hide(true);
				GameObject.Find("GameManager").GetComponent<GameManager>().UnpauseGame();
			} else {
				// Each number shows for one second: 3 while more than 2 seconds are left.
				text.Text = ((int)currentCountdownTime + 1).ToString();
			}
		}
	}

	/// <summary>
	/// Back to 3 and hidden, waiting for Activate.
	/// </summary>
	public void StartCountdown () {
		countdownTime = 3.0f;
		currentCountdownTime = countdownTime;
		isCounting = false;
		text.Text = "3";
		text.Hide(true);
	}

	public void Activate () {
		text.Hide(false);
		isCounting = true;
	}
}
