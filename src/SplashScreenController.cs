/*
 * Runs a timed splash sequence on a five second countdown. At 2.5 seconds it brings in the second
 * panel, at zero it plays the second sound, and it loads the Menu level once that sound finishes.
 * ScreenPressed moves the countdown forward to skip a stage.
 */
using UnityEngine;

public class SplashScreenController : MonoBehaviour {
	public UIPanelManager manager;
	private float countDown;
	private float zendenorSwitchTime;
	private bool hasSwitched;
	public AudioSource slice1;
	public AudioSource slice2;
	bool slice2Started;

	// Use this for initialization
	void Start () {
		countDown = 5.0f;
		zendenorSwitchTime = 2.5f;
		hasSwitched = false;
		slice2Started = false;
	}
	
	// Update is called once per frame
	void Update () {
		countDown -= Time.deltaTime;
		// hasSwitched makes the panel switch and the first slice sound happen only once.
		if (!hasSwitched && countDown <= zendenorSwitchTime) {
			hasSwitched = true;
			if (manager.CurrentPanel.name == "Zendenor Splash Panel") {
				slice1.Play ();
			}
			manager.BringIn("Zombie Juice Splash Panel");
		}
		
		// slice2Started stops the sound from being replayed, and it keeps the level load waiting
		// until that sound has started.
		if (countDown <= 0.0f && !slice2.isPlaying && !slice2Started) {
			slice2.Play ();
			slice2Started = true;
		}

		if (slice2Started && !slice2.isPlaying) {
			Application.LoadLevel ("Menu");
		}
	}

	public void ScreenPressed() {
		if (manager.CurrentPanel.name == "Zendenor Splash Panel") {
			// Jumping to the switch time triggers the panel change on the next Update, while zero
			// also starts the final sound.
			countDown = zendenorSwitchTime;
		} else {
			countDown = 0.0f;
		}
	}
}
