/*
 * Tints this object's legacy particle animation with one colour picked at random from a fixed
 * palette when it starts. Start reads the animator's colour array, fills it with that colour and
 * writes it back.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour {
	// Use this for initialization
	void Start () {
		ParticleAnimator pa = GetComponent<ParticleAnimator>();
		Color[] newColours = pa.colorAnimation;
		Color particleColour = RandomColour ();
		// Indices 0 to 4 are overwritten, so the colour array must hold at least five entries, and
		// every stage of the animation ends up the same colour.
		for (int i = 0; i < 5; ++i) {
			newColours[i] = particleColour;		
		}
		pa.colorAnimation = newColours;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	Color RandomColour () {
		// The integer overload of Random.Range excludes the upper bound, so value is 0 to 6 and
		// each of the seven listed colours is equally likely.
		int value = Random.Range(0,7);
		switch (value) {
			case 0:
				return new Color(0.82f, 0.0f, 0.0f, 1.0f);
			case 1:
				return new Color(0.597f, 0.0f, 0.0f, 1.0f);
			case 2:
				return new Color(0.488f, 0.0f, 0.0f, 1.0f);
			case 3:
				return new Color(0.433f, 0.136f, 0.136f, 1.0f);
			case 4:
				return new Color(0.556f, 0.781f, 0.23f, 1.0f);
			case 5:
				return new Color(0.683f, 0.765f, 0.125f, 1.0f);
			case 6:
				return new Color(0.886f, 0.542f, 0.101f, 1.0f);
			default:
				return new Color(0.82f, 0.0f, 0.0f, 1.0f);
		}

	}

}
