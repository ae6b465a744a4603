using UnityEngine;
using DG.Tweening;

public class FirstWordSript2 : MonoBehaviour {

	// The words start transparent, so they are invisible until Show fades them in.
	void Start () {
		GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0);
	}

	/// <summary>
	/// Fades the tutorial words in over 0.5 s.
	/// </summary>
	public void Show()
	{
		GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.5f);
	}
}
