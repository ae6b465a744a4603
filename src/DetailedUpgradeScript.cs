using UnityEngine;

public class DetailedUpgradeScript : MonoBehaviour {

	public int UpgradeIndex;

	/// <summary>
	/// Buys the selected upgrade when the gold covers its cost: the cost is paid and the level rises
	/// by one. With too little gold nothing changes.
	/// </summary>
	public void TryUpgrade()
	{
		GoldenNumbers stats = GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>();
		if (stats.tempGoldFloat >= stats.ArrayOfUpgradeCosts[UpgradeIndex])
		{
			stats.tempGoldFloat -= stats.ArrayOfUpgradeCosts[UpgradeIndex];
			stats.ArrayOfUpgrades[UpgradeIndex]++;
		}
	}
}
