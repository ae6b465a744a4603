using UnityEngine;
using DG.Tweening;

public class FirstWordSript1 : MonoBehaviour {

	/// <summary>
	/// Fades the first tutorial words out over 0.5 s.
	/// </summary>
	public void Hide()
	{
		GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 0), 0.5f);
	}
}
