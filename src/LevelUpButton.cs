using UnityEngine;

public class LevelUpButton : MonoBehaviour {

	GameObject DetailedPopup;
	
	// Use this for initialization
	void Start () {
		DetailedPopup = GameObject.Find ("UpgradesDetails_popup");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnMouseUp(){

		// Releasing the press asks the details popup to buy the selected upgrade, then restores
		// full opacity.
		DetailedPopup.GetComponent<DetailedUpgradeScript>().TryUpgrade();
		
		GetComponent<SpriteRenderer>().material.color = new Color(1f,1f,1f,1f);


	
	}

	void OnMouseDown(){
		
		// The button is dimmed to 80% alpha while pressed.
		GetComponent<SpriteRenderer>().material.color = new Color(1f,1f,1f,0.8f);
		
		
	}

}
