/*
 * Slides a panel over 0.3 seconds, using DOTween, to one of three points sharing y -0.08 and z -20
 * with x at 0, -2 or 2; UpgradeBtn moves the list and details popups with these.
 */
using UnityEngine;
using DG.Tweening;

public class UIpositions : MonoBehaviour {

	public enum Element
	{
		UpgradesList,
		UpgradesDetails
	};

	public Element element;

	void Start () {
        switch (element){
            case Element.UpgradesList: break;
            case Element.UpgradesDetails: break;

        }
	}
	

	void Update () {
	
	}

    public void goMid()
    {
        transform.DOMove(new Vector3(0,-0.08f,-20), 0.3f,false);
    }

    public void goLeft()
    {
        transform.DOMove(new Vector3(-2, -0.08f, -20), 0.3f, false);
    }

    public void goRight()
    {
        transform.DOMove(new Vector3(2, -0.08f, -20), 0.3f, false);
    }
}
