using UnityEngine;
using DG.Tweening;

public class Fade : MonoBehaviour {

	// The black cover starts transparent.
	void Start () {
		GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0);
	}

	/// <summary>
	/// Fades the black cover in over 1 s; once it is opaque, the white splash starts the ending.
	/// </summary>
	public void FadePlease()
	{
		GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 1f).OnComplete(startEnding);
	}

	void startEnding()
	{
		GameObject.Find("WhiteSplash").GetComponent<WhiteSplash>().MakeSplash();
	}
}
