/*
 * blink dims the sprite to alpha 0.3 and blinkBack restores it, each step taking 0.09 seconds. The
 * first blinkBack raises counter to 1 and chains into blink again. The second reaches 2, brightens
 * once more and resets counter, giving two blinks per call.
 */
using UnityEngine;
using DG.Tweening;

public class bomjBlink : MonoBehaviour {

    int counter = 0;
	void Start () {
	
	}
	
	void Update () {
	
	}

    public void blink()
    {
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1,1,1,0.3f),0.09f).OnComplete(blinkBack);
    }

    public void blinkBack()
    {
        counter++;
        if (counter < 2)
        {
            gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.09f).OnComplete(blink);
        }
        else
        {
            gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.09f);
            counter = 0;
        }
    }
}
