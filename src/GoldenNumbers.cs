/*
 * Keeps a gold balance that grows each frame by an income rate and by taps, and shows both the
 * balance and the income as seven sprite digits each. Start loads saved state from PlayerPrefs and
 * looks up the fourteen digit objects by name. Update then advances a staged unlock sequence,
 * saves the state, adds income, redraws the balance, rebuilds the income from upgrade levels and
 * redraws it. DigSome is the tap entry point and shares tempGoldFloat and GoldPerSecond with
 * Update, so a tap reward scales with the income from the most recent Update.
 */
using UnityEngine;
using DG.Tweening;

public class GoldenNumbers : MonoBehaviour {

	//Variables
	public GameObject NumFieldTapped;

	public int TotalGold;
	/// <summary>
	/// tempGoldFloat holds the fractional balance so that per-frame income below one is not lost;
	/// TotalGold is only its floored copy for display.
	/// </summary>
	public float tempGoldFloat;
	public int GoldPerSecond;
	/// <summary>
	/// Indexes 0 to 9 pick the digit sprite; NumNull sits at index 10 in the arrays built in Update
	/// and draws a blank place.
	/// </summary>
	public Sprite Num0,Num1,Num2,Num3,Num4,Num5,Num6,Num7,Num8,Num9,NumNull;
	int firstRun;
	public Sprite DigNum0,DigNum1,DigNum2,DigNum3,DigNum4,DigNum5,DigNum6,DigNum7,DigNum8,DigNum9;
	int Razryad0,Razryad1,Razryad2,Razryad3,Razryad4,Razryad5,Razryad6;
	int DigRazryad0,DigRazryad1,DigRazryad2,DigRazryad3,DigRazryad4,DigRazryad5,DigRazryad6;
	/// <summary>
	/// Each entry is a level: 0 is locked, 1 is unlocked but earns nothing, and every level above 1
	/// adds the matching ArrayOfDigRates entry to GoldPerSecond.
	/// </summary>
	public int[] ArrayOfUpgrades = new int[18];
	public int[] ArrayOfDigRates = new int[18];
	GameObject DigDigit0,DigDigit1,DigDigit2,DigDigit3,DigDigit4,DigDigit5,DigDigit6;
	public int[] ArrayOfUpgradeCosts = new int[18];
	/// <summary>
	/// 667 and 668 are the two opening steps; after the first upgrade the stage becomes 0, then 1,
	/// 2, 3 and 4 as each group of upgrades opens.
	/// </summary>
	public int StagePrograess  = 667;
	GameObject Digit0,Digit1,Digit2,Digit3,Digit4,Digit5,Digit6;
	public bool Test;

	
	// Use this for initialization
	void Start () {

		if(!Test){
			// With this floor and the one on upgrade 0 below, a fresh save starts with one gold
			// and upgrade 0 already unlocked.
			tempGoldFloat =  Mathf.Max(1,PlayerPrefs.GetFloat("tempGoldFloat")); 
			// GetInt returns 0 for a missing key, so the first launch takes the starting stage 667
			// instead of a saved stage.
			if(PlayerPrefs.GetInt("FirstRun")==0){
				PlayerPrefs.SetInt("FirstRun",1);
				StagePrograess=667;
			}else{
				StagePrograess = PlayerPrefs.GetInt("StagePrograess");
			}
			for(int i=1; i<=17; i++){
				ArrayOfUpgrades[i] = PlayerPrefs.GetInt("Upgrade"+i.ToString());

			}
			ArrayOfUpgrades[0] = Mathf.Max(1,PlayerPrefs.GetInt("Upgrade"+0.ToString()));
		}else{
			// Test mode starts from zero gold with only upgrade 0 unlocked, and it neither reads
			// nor sets the stage.
			tempGoldFloat=0;
			ArrayOfUpgrades[0] =1;
			for(int i=1; i<=17; i++){
				ArrayOfUpgrades[i] = 0;
				
			}
		}






		// GameObject.Find returns null for a missing name, so each of these objects must exist in
		// the scene or Start throws.
		Digit0 = GameObject.Find("Digit0").gameObject;	
		Digit1 = GameObject.Find("Digit1").gameObject;	
		Digit2 = GameObject.Find("Digit2").gameObject;	
		Digit3 = GameObject.Find("Digit3").gameObject;	
		Digit4 = GameObject.Find("Digit4").gameObject;	
		Digit5 = GameObject.Find("Digit5").gameObject;	
		Digit6 = GameObject.Find("Digit6").gameObject;	

		DigDigit0 = GameObject.Find("Dig0").gameObject;	
		DigDigit1 = GameObject.Find("Dig1").gameObject;	
		DigDigit2 = GameObject.Find("Dig2").gameObject;	
		DigDigit3 = GameObject.Find("Dig3").gameObject;	
		DigDigit4 = GameObject.Find("Dig4").gameObject;	
		DigDigit5 = GameObject.Find("Dig5").gameObject;	
		DigDigit6 = GameObject.Find("Dig6").gameObject;	



	}
	
	// Update is called once per frame
	void Update () {

		PlayerPrefs.SetInt("StagePrograess",StagePrograess);
		// Stage 0 and the opening stages 667 and 668 fall outside this range.
		if(StagePrograess>0 && StagePrograess<500){

			GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().Show();
		}
		//Checking if reached the goal ;
		if(StagePrograess==667){

			// Reaching 20 gold moves the tutorial on and swaps the first hint for the second.
			if(tempGoldFloat >=20){
				StagePrograess =668;

				GameObject.Find("FirstWords1").GetComponent<FirstWordSript1>().Hide();
				GameObject.Find("FirstArrow").GetComponent<FirstWordSript1>().Hide();
				GameObject.Find("FirstWords2").GetComponent<FirstWordSript2>().Show();
				GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().Show();
				
			}
		}
		
		
		if(StagePrograess==668){
			
			// Buying a level of upgrade 0 lifts it above 1, which unlocks upgrade 1 and sets the
			// stage to 0.
			if(ArrayOfUpgrades[0]>1){
				GameObject.Find("UpgradeButton").GetComponent<UpgradeBtn>().FirstWordsTwist();
				GameObject.Find("FirstWords3").GetComponent<FirstWordSript3>().Show();
				ArrayOfUpgrades[1]=1;
				StagePrograess =0;
				
			}
		}
		
		// State is written every frame, and the stage changes made below this point are written on
		// the next frame.
		PlayerPrefs.SetFloat("tempGoldFloat",tempGoldFloat); 
		PlayerPrefs.SetInt("StagePrograess",StagePrograess);
		
		
		for(int i=0; i<=17; i++){

			PlayerPrefs.SetInt("Upgrade"+i.ToString(),ArrayOfUpgrades[i]);
			
		}

		// Each stage waits until the last upgrade of the current group has been bought once, then
		// unlocks the next group at level 1; for example, stage 1 waits for upgrade 5 and opens 6
		// to 11.
		if(StagePrograess==0 && ArrayOfUpgrades[1]>1){
			
			ArrayOfUpgrades[2] = 1;
			ArrayOfUpgrades[3] = 1;
			ArrayOfUpgrades[4] = 1;
			ArrayOfUpgrades[5] = 1;
			StagePrograess = 1;
		}
		if(StagePrograess==1 && ArrayOfUpgrades[5]>1){
			StagePrograess = 2;
			ArrayOfUpgrades[6] = 1;
			ArrayOfUpgrades[7] = 1;
			ArrayOfUpgrades[8] = 1;
			ArrayOfUpgrades[9] = 1;
			ArrayOfUpgrades[10] = 1;
			ArrayOfUpgrades[11] = 1;
		}
		if(StagePrograess==2 && ArrayOfUpgrades[11]>1){
			StagePrograess = 3;
			ArrayOfUpgrades[12] = 1;
			ArrayOfUpgrades[13] = 1;
			ArrayOfUpgrades[14] = 1;
			ArrayOfUpgrades[15] = 1;
			ArrayOfUpgrades[16] = 1;
			ArrayOfUpgrades[17] = 1;
		}
		if(StagePrograess==3 && ArrayOfUpgrades[17]>1){
			StagePrograess = 4;
			// No step matches stage 4, so the fade is requested only once.
			GameObject.Find("Black").GetComponent<Fade>().FadePlease();
		}

		
		// Adds the income for the time the last frame took, at any frame rate.
		// This uses last frame's GoldPerSecond because it is recalculated further down. For
		// example, 120 per second adds 2 per frame at 60 frames per second.
		tempGoldFloat = tempGoldFloat + (GoldPerSecond*Time.deltaTime); 

		
		// The clamp keeps the balance within seven decimal places, matching the seven digit
		// objects.
		if(tempGoldFloat>=9999999){
			tempGoldFloat=9999999;
		}
		TotalGold = Mathf.FloorToInt(tempGoldFloat);
		
		
		int RestOfGold = TotalGold;
		
		int[] DigitIndexes = new int[7];
		Sprite[] DigitSprites = new Sprite[]{Num0,Num1,Num2,Num3,Num4,Num5,Num6,Num7,Num8,Num9,NumNull};
		// Works from the highest place down, taking each digit by integer division by 10 to the
		// power of the place. A zero becomes index 10 (blank) unless a higher place already holds
		// a digit from 1 to 9, and the units place always shows a digit. For 305, places 6 to 3
		// are blank, place 2 is 3, place 1 stays 0 because place 2 is 3, and place 0 is 5.
		for (int Place= 6; Place >=0; Place--) {
			DigitIndexes[Place] = RestOfGold / Mathf.FloorToInt(Mathf.Pow (10.0f, Place));
			RestOfGold -= DigitIndexes[Place] * Mathf.FloorToInt(Mathf.Pow (10.0f, Place));
			if (DigitIndexes[Place]==0 && Place !=0) {
				DigitIndexes[Place] = 10; 
				for (int HigherPlace = Place+1; HigherPlace <=6; HigherPlace++) {
					if (DigitIndexes[HigherPlace] !=0 && DigitIndexes[HigherPlace] != 10 ) {
						DigitIndexes[Place] = 0;
					}
				}
				
				
			}
			
			
		}
	
		Digit0.GetComponent<SpriteRenderer>().sprite = DigitSprites[DigitIndexes[0]];
		Digit1.GetComponent<SpriteRenderer>().sprite = DigitSprites[DigitIndexes[1]];
		Digit2.GetComponent<SpriteRenderer>().sprite = DigitSprites[DigitIndexes[2]];
		Digit3.GetComponent<SpriteRenderer>().sprite = DigitSprites[DigitIndexes[3]];
		Digit4.GetComponent<SpriteRenderer>().sprite = DigitSprites[DigitIndexes[4]];
		Digit5.GetComponent<SpriteRenderer>().sprite = DigitSprites[DigitIndexes[5]];
		Digit6.GetComponent<SpriteRenderer>().sprite = DigitSprites[DigitIndexes[6]];
		// GoldPerSecond is rebuilt from scratch each frame, so it follows upgrade changes at once.
		GoldPerSecond = 0;


		

		for(int i=ArrayOfUpgrades.Length-1; i>=0; i--){

			// Each upgrade adds its level minus one times its rate, and locked levels are floored
			// at zero; upgrade 0 at level 3 with a rate of 2 adds 4 per second.
			GoldPerSecond += Mathf.Max(0,ArrayOfUpgrades[i]-1) * ArrayOfDigRates[i];
		}


		int RestOfGoldPerSecond = GoldPerSecond;
		
		int[] DigDigitIndexes = new int[7];
		Sprite[] DigDigitSprites = new Sprite[]{DigNum0,DigNum1,DigNum2,DigNum3,DigNum4,DigNum5,DigNum6,DigNum7,DigNum8,DigNum9,NumNull};
		for (int Place= 6; Place >=0; Place--) {
			DigDigitIndexes[Place] = RestOfGoldPerSecond / Mathf.FloorToInt(Mathf.Pow (10.0f, Place));
			RestOfGoldPerSecond -= DigDigitIndexes[Place] * Mathf.FloorToInt(Mathf.Pow (10.0f, Place));
			// Unlike the balance, the units place has no exemption here, so an income of 0 shows
			// all seven places blank.
			if (DigDigitIndexes[Place]==0) {
				DigDigitIndexes[Place] = 10; 
				for (int HigherPlace = Place+1; HigherPlace <=6; HigherPlace++) {
					if (DigDigitIndexes[HigherPlace] !=0 && DigDigitIndexes[HigherPlace] != 10 ) {
						DigDigitIndexes[Place] = 0;
					}
				}
				
				
			}
			
			
		}
		
		DigDigit0.GetComponent<SpriteRenderer>().sprite = DigDigitSprites[DigDigitIndexes[0]];
		DigDigit1.GetComponent<SpriteRenderer>().sprite = DigDigitSprites[DigDigitIndexes[1]];
		DigDigit2.GetComponent<SpriteRenderer>().sprite = DigDigitSprites[DigDigitIndexes[2]];
		DigDigit3.GetComponent<SpriteRenderer>().sprite = DigDigitSprites[DigDigitIndexes[3]];
		DigDigit4.GetComponent<SpriteRenderer>().sprite = DigDigitSprites[DigDigitIndexes[4]];
		DigDigit5.GetComponent<SpriteRenderer>().sprite = DigDigitSprites[DigDigitIndexes[5]];
		DigDigit6.GetComponent<SpriteRenderer>().sprite = DigDigitSprites[DigDigitIndexes[6]];
		
	}

	public void DigSome(){
		Vector3 SpawnPosition;
		int Reward;
		GameObject NumberClone;
		// The floating number spawns at the pointer, jittered by up to 0.1 world units on x and y,
		// and 2 units lower on z than this object.
		SpawnPosition = new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x+Random.Range(-0.1f,0.1f),Camera.main.ScreenToWorldPoint(Input.mousePosition).y+Random.Range(-0.1f,0.1f),transform.position.z-2);
		// The integer Random.Range excludes its upper bound, so the second term adds 1 or 2, and
		// with no income a tap still earns 1 or 2.
		Reward = Mathf.FloorToInt(Random.Range(GoldPerSecond/3f,GoldPerSecond/6f)) + Random.Range(1,3);
		tempGoldFloat = tempGoldFloat + Reward;
		if(tempGoldFloat>=9999999){
			tempGoldFloat=9999999;
		}

		NumberClone = (GameObject) Instantiate(NumFieldTapped,SpawnPosition,transform.rotation);

		NumberClone.GetComponent<NumField>().ShowNumber(Reward);

		NumberClone.GetComponent<Rigidbody2D>().velocity = new Vector3(Random.Range(-0.3f,0.3f),Random.Range(0.6f,0.3f),0);
		 
		Destroy(NumberClone, 1.5f);
	}

}
