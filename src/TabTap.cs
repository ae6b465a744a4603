using UnityEngine;

public class TabTap : MonoBehaviour {

	// The upgrade this tab opens; the tab of upgrade i is DragContainer's child i.
	public int Index;

	/// <summary>
	/// Shows the tab, its sprite and its collider, only while its upgrade is available, that is at
	/// level 1 or more.
	/// </summary>
	public void RefreshTab()
	{
		bool available = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().ArrayOfUpgrades[Index] >= 1;
		GetComponent<SpriteRenderer>().enabled = available;
		GetComponent<BoxCollider2D>().enabled = available;
	}

	void OnMouseUp()
	{
		GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().OpenDetails(Index);
	}
}
