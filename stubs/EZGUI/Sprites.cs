// Small working replacement for the EZ GUI library's sprites and texts: hiding, colour, and
// animations that play once over their length and then call the anim-complete delegate.
using UnityEngine;

public class SpriteBase : MonoBehaviour
{
	public delegate void AnimCompleteDelegate(SpriteBase sprite);

	/// <summary>Length of each animation in seconds.</summary>
	public float animLength = 0.5f;

	public Color color = new Color(1f, 1f, 1f, 1f);

	bool hidden;
	UVAnimation curAnim;
	bool playing;
	bool paused;
	float playedTime;
	AnimCompleteDelegate animCompleteDelegate;

	public void Hide(bool tf)
	{
		hidden = tf;
	}

	public bool IsHidden()
	{
		return hidden;
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	/// <summary>Starts the animation unless it is the one already playing.</summary>
	public void DoAnim(int index)
	{
		if (playing && curAnim.index == index)
		{
			return;
		}
		curAnim = new UVAnimation { index = index };
		playing = true;
		paused = false;
		playedTime = 0f;
	}

	public bool IsAnimating()
	{
		return playing && !paused;
	}

	public void PauseAnim()
	{
		paused = true;
	}

	public void UnpauseAnim()
	{
		paused = false;
	}

	public void StopAnim()
	{
		playing = false;
	}

	public UVAnimation GetCurAnim()
	{
		return curAnim;
	}

	public void SetAnimCompleteDelegate(AnimCompleteDelegate del)
	{
		animCompleteDelegate = del;
	}

	void Update()
	{
		if (IsAnimating())
		{
			playedTime += Time.deltaTime;
			if (playedTime >= animLength)
			{
				playing = false;
				if (animCompleteDelegate != null)
				{
					animCompleteDelegate(this);
				}
			}
		}
	}
}

public class UVAnimation
{
	public int index;
}

public class PackedSprite : SpriteBase
{
}

public class SpriteText : SpriteBase
{
	public string Text = "";
	public float characterSize = 48f;

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}
}
