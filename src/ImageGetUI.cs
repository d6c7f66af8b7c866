/*
 * Shows a grid of twelve collectible images. Each frame, every button whose S1GetImage flag is 1
 * gets its unlocked sprite, and locked buttons keep whatever sprite they already have. Each of the
 * twelve picture methods checks one flag and, if it is set, hides Images[0] and shows Images[1].
 * Every method toggles the same two objects, whichever picture was chosen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageGetUI : MonoBehaviour {

	/// <summary>
	/// Unlocked sprites in button order; needs at least twelve, matched by index to btn.
	/// </summary>
	public Sprite[] sprites;

	public GameObject[] Images;

	/// <summary>
	/// Needs at least twelve buttons; index k pairs with the two-digit flag for k, e.g. btn[10]
	/// with S1GetImage10.
	/// </summary>
	public Button[] btn;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// A flag of 1 marks the image as unlocked; once swapped, the sprite is not switched back
		// here even if the flag is later cleared.
		if (PlayerPrefs.GetInt ("S1GetImage00") == 1) {

			btn [0].image.sprite = sprites [0];
		}

		if (PlayerPrefs.GetInt ("S1GetImage01") == 1) {
	
			btn [1].image.sprite = sprites [1];
		}

		if (PlayerPrefs.GetInt ("S1GetImage02") == 1) {
			
			btn [2].image.sprite = sprites [2];
		}

		if (PlayerPrefs.GetInt ("S1GetImage03") == 1) {
			
			btn [3].image.sprite = sprites [3];
		}

		if (PlayerPrefs.GetInt ("S1GetImage04") == 1) {
			
			btn [4].image.sprite = sprites [4];
		}

		if (PlayerPrefs.GetInt ("S1GetImage05") == 1) {
			
			btn [5].image.sprite = sprites [5];
		}

		if (PlayerPrefs.GetInt ("S1GetImage06") == 1) {
			
			btn [6].image.sprite = sprites [6];
		}

		if (PlayerPrefs.GetInt ("S1GetImage07") == 1) {
			
			btn [7].image.sprite = sprites [7];
		}


		if (PlayerPrefs.GetInt ("S1GetImage08") == 1) {
			
			btn [8].image.sprite = sprites [8];
		}


		if (PlayerPrefs.GetInt ("S1GetImage09") == 1) {
			
			btn [9].image.sprite = sprites [9];
		}

		if (PlayerPrefs.GetInt ("S1GetImage10") == 1) {
			
			btn [10].image.sprite = sprites [10];
		}

		if (PlayerPrefs.GetInt ("S1GetImage11") == 1) {
			
			btn [11].image.sprite = sprites [11];
		}
	
	}

	/// <summary>
	/// Method numbers run one ahead of flag numbers: picture01 checks S1GetImage00 and picture12
	/// checks S1GetImage11. A locked image leaves both objects unchanged.
	/// </summary>
	public void picture01(){

		if(PlayerPrefs.GetInt("S1GetImage00") == 1){
			Images [0].SetActive (false);

			Images [1].SetActive (true);
		}
		
	}

	public void picture02(){
		
		if(PlayerPrefs.GetInt("S1GetImage01") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

	public void picture03(){
		
		if(PlayerPrefs.GetInt("S1GetImage02") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}


	public void picture04(){
		
		if(PlayerPrefs.GetInt("S1GetImage03") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

	public void picture05(){
		
		if(PlayerPrefs.GetInt("S1GetImage04") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}


	public void picture06(){
		
		if(PlayerPrefs.GetInt("S1GetImage05") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}


	public void picture07(){
		
		if(PlayerPrefs.GetInt("S1GetImage06") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

	public void picture08(){
		
		if(PlayerPrefs.GetInt("S1GetImage07") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

	public void picture09(){
		
		if(PlayerPrefs.GetInt("S1GetImage08") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

	public void picture10(){
		
		if(PlayerPrefs.GetInt("S1GetImage09") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

	public void picture11(){
		
		if(PlayerPrefs.GetInt("S1GetImage10") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

	public void picture12(){
		
		if(PlayerPrefs.GetInt("S1GetImage11") == 1){
			Images [0].SetActive (false);
			
			Images [1].SetActive (true);
		}
		
	}

}
