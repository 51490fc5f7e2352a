/*
 * Plays the end-of-game sequence: each PrivateUpdate slides a screen darkener left to x 0 and
 * moves this zombie from startPosition toward endPosition at 2200 units per second, playing its
 * sound once. On arrival it snaps to endPosition and starts the speech bubble's "Bring In Forward"
 * transition once. When that transition ends, the text is filled for the end condition given to
 * SetEndCondition. Reset returns everything to the start for another run.
 */
using UnityEngine;

public class EndGameZombieController : MonoBehaviour 
{
	public Vector3 startPosition;
	public Vector3 endPosition;
	
	public UIPanel speechBubble;
	public SpriteText endGameText1;
	public SpriteText endGameText2;
	
	public PackedSprite ScreenDarkener;
	
	bool timeUp;
	bool transitionStarted;
	
	Vector3 singleLineText1Pos;
	Vector3 doubleLineText1Pos;
	Vector3 doubleLineText2Pos;
	
	bool soundHasPlayed;
	
	void Start () 
	{
		// Registered once in Start; the text is only set when this bubble transition ends.
		speechBubble.GetTransition("Bring In Forward").AddTransitionEndDelegate(SpeechTransitionFinished);
		
		transitionStarted = false;
		
		endGameText1.Hide(true);
		endGameText2.Hide(true);
		
		singleLineText1Pos = new Vector3(-59.5f, 0f, -0.1f);
		doubleLineText1Pos = new Vector3(-59.5f, 41f, -0.1f);
		doubleLineText2Pos = new Vector3(-38.5f, -50f, -0.1f);
		
		soundHasPlayed = false;
	}
	
	public void PrivateUpdate()
	{
		if (ScreenDarkener.transform.localPosition.x > 0)
		{
			ScreenDarkener.transform.Translate(new Vector3(-1.0f, 0,0) * 9000 * Time.deltaTime);
		}
		else
		{
			ScreenDarkener.transform.localPosition = new Vector3(0,0,3.1f);
		}
		
		// Movement continues while x is right of endPosition or y is below it, so the path must
		// run toward smaller x or larger y; otherwise the zombie snaps to the end at once.
		if (transform.localPosition.x > endPosition.x || transform.localPosition.y < endPosition.y)
		{
			Vector3 heading = (endPosition - startPosition).normalized;
			
			transform.Translate(heading * 2200 * Time.deltaTime);
			
			if (!soundHasPlayed)
			{
				soundHasPlayed = true;
				GetComponent<AudioSource>().Play();
			}
		}
		else
		{
			transform.localPosition = endPosition;
			
			if (!transitionStarted)
			{
				speechBubble.StartTransition("Bring In Forward");
				transitionStarted = true;
				
			}
		
		}
	}
	
	public void SetEndCondition(bool a_timeUp)
	{
		timeUp = a_timeUp;	
	}
	
	public void Reset()
	{
		transform.localPosition = startPosition;
		
		endGameText1.Hide(true);
		endGameText2.Hide(true);
		
		transitionStarted = false;
		
		speechBubble.transform.localScale = new Vector3(0,0,0);
		
		soundHasPlayed = false;
	}
	
	void SpeechTransitionFinished (EZTransition transition)
	{
		// Time up uses one line at its own offset and empties the second; otherwise both lines are
		// shown at their two-line offsets.
		if (timeUp)
		{
			endGameText1.transform.localPosition = singleLineText1Pos;
			endGameText1.Text = "TIME'S UP SUKKA.";
			endGameText2.Text = string.Empty;
		}
		else
		{
			endGameText1.transform.localPosition = doubleLineText1Pos;
			endGameText2.transform.localPosition = doubleLineText2Pos;
			endGameText1.Text = "GAME OVER MAN,";
			endGameText2.Text = "GAME OVER.";
		}
		
		endGameText1.Hide(false);
		endGameText2.Hide(false);
	}
	
	
}
