/*
 * Toggles the upgrades popups through three string states: "Regular", "UpgradesList" and
 * "UpgradesDetails". A click goes from Regular to UpgradesList, from UpgradesList back to Regular,
 * and from UpgradesDetails back to UpgradesList. Each transition moves the two popups through
 * UIpositions and, when the list shows, refreshes each TabTap under "DragContainer". While
 * startOfGame is true, presses only play the sound. Show clears that flag, enables the collider
 * and fades the button in, and OpenDetails is the only way into UpgradesDetails.
 */
using UnityEngine;
using DG.Tweening;

public class UpgradeBtn : MonoBehaviour {

    public string State;
    public Sprite upgrSprite;
    public Sprite backSprite;
    GameObject upgr_list;
    GameObject details_list;
    public bool startOfGame = true;
	void Start () {
        // Input stays locked only while StagePrograess equals 667; any other value, as after a
        // restart, unlocks the button from the first frame and fades it in.
        if (GameObject.Find("CurrentStats").GetComponent<GoldenNumbers>().StagePrograess != 667)
        {
            startOfGame = false;
            Show();
        }
        State = "Regular";
        upgr_list = GameObject.Find("UpgradesList_popup").gameObject;
        details_list = GameObject.Find("UpgradesDetails_popup").gameObject;

        // Both the button and its first child begin transparent; Show's fades wait one second
        // before raising alpha to 1, so when Show runs above they end opaque.
        GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0f);
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0f);

    }
	

	void Update () {
	
	}


    public void OpenDetails(int IndexOfDetailedUpgrade){
        // The index is set before the panels move, so the details popup holds the chosen upgrade
        // as it slides in.
        details_list.GetComponent<DetailedUpgradeScript>().UpgradeIndex = IndexOfDetailedUpgrade;
        State = "UpgradesDetails";
        upgr_list.GetComponent<UIpositions>().goLeft();
        details_list.GetComponent<UIpositions>().goMid();

    }

	/// <summary>
	/// Resets the DragContainer's local y to 0.78, keeping x and z, then refreshes its children.
	/// The loop starts at 1, so child 0 is never refreshed.
	/// </summary>
	public void FormList()
	{
		GameObject.Find("DragContainer").transform.localPosition = new Vector3 (GameObject.Find("DragContainer").transform.localPosition.x, 0.78f, GameObject.Find("DragContainer").transform.localPosition.z);
		for (int i = 1; i < GameObject.Find ("DragContainer").transform.childCount; i++) {
			GameObject.Find ("DragContainer").transform.GetChild (i).GetComponent<TabTap>().RefreshTab();
		}
	}

    void OnMouseUp()
    {
        // Restores the full opacity set lower in OnMouseDown, then advances the state.
        if (!startOfGame)
        {
            transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 1f);
            GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 1f);

            switch (State)
            {
                case "Regular":
                    State = "UpgradesList";
					gameObject.GetComponent<SpriteRenderer> ().sprite = backSprite;
                    upgr_list.GetComponent<UIpositions>().goMid();
					FormList();
                    break;
                case "UpgradesList":
                    State = "Regular";
					gameObject.GetComponent<SpriteRenderer> ().sprite = upgrSprite;
                    upgr_list.GetComponent<UIpositions>().goRight();
                    details_list.GetComponent<UIpositions>().goRight();
                    break;
                case "UpgradesDetails":
                    State = "UpgradesList";
                    details_list.GetComponent<UIpositions>().goRight();
                    upgr_list.GetComponent<UIpositions>().goMid();
			        // Refreshes the tabs like FormList but leaves DragContainer's position
			        // unchanged, so returning from details keeps the list where it was.
			        for (int i = 1; i < GameObject.Find ("DragContainer").transform.childCount; i++) {
				        GameObject.Find ("DragContainer").transform.GetChild (i).GetComponent<TabTap>().RefreshTab();
			        }
                    break;
            }
        }
    }

    void OnMouseDown()
    {
        // The sound plays even while input is locked; only the dimming waits on startOfGame.
        GetComponent<AudioSource>().Play();
        if (!startOfGame)
        {
            transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0.5f);
            GetComponent<SpriteRenderer>().material.color = new Color(1, 1, 1, 0.8f);
        }
    }

    /// <summary>
    /// Applies the click transition twice, with no startOfGame check. From Regular it passes
    /// through UpgradesList and ends in Regular with upgrSprite. From UpgradesList it ends in
    /// UpgradesList. From UpgradesDetails it ends in Regular.
    /// </summary>
    public void FirstWordsTwist(){
        switch (State)
        {
            case "Regular":
                State = "UpgradesList";
                gameObject.GetComponent<SpriteRenderer>().sprite = backSprite;
                upgr_list.GetComponent<UIpositions>().goMid();
				FormList();
                break;
            case "UpgradesList":
                State = "Regular";
                gameObject.GetComponent<SpriteRenderer>().sprite = upgrSprite;
                upgr_list.GetComponent<UIpositions>().goRight();
                details_list.GetComponent<UIpositions>().goRight();
                break;
            case "UpgradesDetails":
                State = "UpgradesList";
                details_list.GetComponent<UIpositions>().goRight();
                upgr_list.GetComponent<UIpositions>().goMid();
                for (int i = 1; i < GameObject.Find ("DragContainer").transform.childCount; i++) {
					GameObject.Find ("DragContainer").transform.GetChild (i).GetComponent<TabTap>().RefreshTab();
                }
                break;
        }

        switch (State)
        {
            case "Regular":
                State = "UpgradesList";
                gameObject.GetComponent<SpriteRenderer>().sprite = backSprite;
                upgr_list.GetComponent<UIpositions>().goMid();
				FormList();
                break;
            case "UpgradesList":
                State = "Regular";
                gameObject.GetComponent<SpriteRenderer>().sprite = upgrSprite;
                upgr_list.GetComponent<UIpositions>().goRight();
                details_list.GetComponent<UIpositions>().goRight();
                break;
            case "UpgradesDetails":
                State = "UpgradesList";
                details_list.GetComponent<UIpositions>().goRight();
                upgr_list.GetComponent<UIpositions>().goMid();
                for (int i = 1; i < GameObject.Find ("DragContainer").transform.childCount; i++) {
					GameObject.Find ("DragContainer").transform.GetChild (i).GetComponent<TabTap>().RefreshTab();
                }
                break;
        }
    }

    /// <summary>
    /// Unlocks input and enables the collider at once; the visual fade-in starts one second later
    /// and lasts 0.5 seconds.
    /// </summary>
    public void Show()
    {
        startOfGame = false;
        GetComponent<BoxCollider2D>().enabled = true;
        gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.5f).SetDelay(1f);
        transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>().material.DOColor(new Color(1, 1, 1, 1), 0.5f).SetDelay(1f);
    }
}
