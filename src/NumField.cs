using UnityEngine;

public class NumField : MonoBehaviour {

	/// <summary>
	/// Writes the tap reward on the floating number's text.
	/// </summary>
	public void ShowNumber(int Number)
	{
		GetComponent<TextMesh>().text = Number.ToString();
	}
}
