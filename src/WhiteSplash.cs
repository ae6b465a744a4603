/*
 * A white overlay starts transparent. MakeSplash fades it to opaque in 0.1 seconds, then makeBack
 * swaps the scene to its final look while the screen is covered: it enables the Planet and
 * final-word sprites, hides Planet0, FinalWords0 and DotsAnim, starts both Glowing particle
 * systems and shakes the camera for 20 seconds.
 */
using UnityEngine;
using DG.Tweening;


public class WhiteSplash : MonoBehaviour {

	void Start () {
        GetComponent<SpriteRenderer>().material.color = new Color(1,1,1,0);
	}
	
	void Update () {
	
	}

    public void MakeSplash()
    {
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.1f).OnComplete(makeBack);
    }

    void makeBack()
    {
        Camera.main.DOShakePosition(20f, 0.01f, 100, 80);
        GameObject.Find("Planet").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Planet0").gameObject.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("FinalWords0").gameObject.GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("DotsAnim").gameObject.SetActive(false);
        GameObject.Find("FinalWords").gameObject.GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Glowing").gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("Glowing2").gameObject.GetComponent<ParticleSystem>().Play();
        GameObject.Find("FinalWords2").gameObject.GetComponent<SpriteRenderer>().enabled = true;

        // After a one-second hold, the overlay fades to alpha 0 over 5 seconds while its tint
        // moves toward (1, 0.5, 0.5).
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 0.5f, 0.5f, 0), 5f).SetDelay(1f);
    }
}
