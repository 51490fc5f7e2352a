/*
 * Shows a warning sprite at the left or right edge and pulses its alpha while PrivateUpdate is
 * called each frame: it fades in over fadeTime, then fades out over fadeTime, and repeats. Begin
 * places the sprite and restarts the cycle with a fade-in. Stop only moves the sprite off-screen.
 * Start must run before Begin so the sprite reference and timings are set.
 */
using UnityEngine;

public class BossWarningScript : MonoBehaviour
{
	private Vector3 offscreenPos;
	private Vector3 onscreenPosLeft;
	private Vector3 onscreenPosRight;
	
	private float fadeTime;
	private float currentFadeTime;
	
	private float pauseTime;
	private float currentPauseTime;
	
	private PackedSprite sprite;
	
	private Color currentColour;
	
	private bool doFadeIn;
	
	void Start ()
	{
		offscreenPos = new Vector3(-1000, 0, 4);
		onscreenPosLeft = new Vector3(-367.4513f, 0, 4);
		onscreenPosRight = new Vector3(367.4513f, 0, 4);
		currentFadeTime = fadeTime = 0.6f;
		currentPauseTime = pauseTime = 0.2f;
		sprite = GetComponent<PackedSprite>();
		currentColour = new Color(1, 1, 1, 0);
		doFadeIn = false;
	}
	
	public void PrivateUpdate ()
	{
		currentFadeTime -= Time.deltaTime;
		
		if (doFadeIn && currentFadeTime > 0)
		{
			// Alpha rises linearly. With fadeTime 0.6 and 0.15 s left, alpha = 0.45 / 0.6 = 0.75.
			float alpha = (fadeTime - currentFadeTime) / fadeTime;
			
			currentColour.a = alpha;
			sprite.SetColor(currentColour);
		}
		else if (doFadeIn && currentFadeTime <= 0)
		{
			doFadeIn = false;
			// Restarting the timer here hands the next frame to the fade-out branch.
			currentFadeTime = fadeTime;
		}
		else if (!doFadeIn && currentFadeTime > 0)
		{
			// This mirrors the fade-in, so alpha falls from 1 to 0 over the same time.
			float alpha = 1.0f - ((fadeTime - currentFadeTime) / fadeTime);
			
			currentColour.a = alpha;
			sprite.SetColor(currentColour);
		}
		else if (!doFadeIn && currentFadeTime <= 0)
		{
			doFadeIn = true;
			currentFadeTime = fadeTime;
		}
	}
	
	public void Stop()
	{
		transform.localPosition = offscreenPos;
	}
	
	public void Begin(float yPos, bool isLeft)
	{
		if (isLeft)
		{
			onscreenPosLeft.y = yPos;
			transform.localPosition = onscreenPosLeft;
			transform.localEulerAngles = new Vector3(0, 0, 0);
		}
		else
		{
			onscreenPosRight.y = yPos;
			transform.localPosition = onscreenPosRight;
			// A 180-degree turn about y mirrors the sprite so it faces the other way.
			transform.localEulerAngles = new Vector3(0, 180, 0);
		}
		
		currentFadeTime = fadeTime;
		// The reset alpha only reaches the sprite on the next PrivateUpdate.
		currentColour.a = 0;
		
		currentPauseTime = pauseTime;
		
		doFadeIn = true;
	}
}
