/*
 * Responds to clicks on this object according to the integer stateB: playing Animator states,
 * starting child particle systems, or calling DigSome on the GoldenNumbers component of
 * "CurrentStats". In state 2 the Animator speed follows rot_speed every frame. A click tweens
 * rot_speed up to 2 over 0.5 seconds, then resumeRotation eases it back to 1 over one second, with
 * tweenOnUpdateCallBack storing each intermediate value.
 */
using UnityEngine;

public class TapHand : MonoBehaviour {

    public int stateB;
    public float rot_speed;
	void Start () {
        rot_speed = 1;
	}
	
	/// <summary>
	/// Only state 2 drives Animator speed, so rot_speed changes have no visible effect in other
	/// states.
	/// </summary>
	void Update () {
        if (stateB == 2)
        {
            gameObject.GetComponent<Animator>().speed = rot_speed;
        }
	}

    public void resumeRotation()
    {
        // Starts from the current rot_speed, not from 2, so the return to 1 is smooth wherever the
        // first tween ended.
        iTween.ValueTo(gameObject, iTween.Hash("from", rot_speed, "to", 1f, "time", 1f, "onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeInSine));
    }

	void OnMouseDown()
	{
        if (stateB == 1)
        {
            gameObject.GetComponent<Animator>().Play("lapa_tap");
        }
        if (stateB == 2)
        {
            iTween.ValueTo(gameObject, iTween.Hash("from", rot_speed, "to", 2f, "time", 0.5f, "onupdatetarget", gameObject, "onupdate", "tweenOnUpdateCallBack", "easetype", iTween.EaseType.easeOutSine, "onComplete","resumeRotation", "onCompleteTarget",gameObject));
            // Expects a ParticleSystem on child index 1; state 4 uses child index 4.
            transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();
        }
        if (stateB == 3)
        {
            transform.GetChild(1).gameObject.GetComponent<ParticleSystem>().Play();
        }
        if (stateB == 4)
        {
            gameObject.GetComponent<Animator>().Play("antennas_tap");
            transform.GetChild(4).gameObject.GetComponent<ParticleSystem>().Play();
        }
        if (stateB == 0)
        {
            gameObject.GetComponent<Animator>().Play("StationShiveringHigh");
            GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().DigSome();
        }
	}


    void tweenOnUpdateCallBack(float newValue) 
    {
        rot_speed = newValue;
    }

}
