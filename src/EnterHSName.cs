/*
 * Lets a player pick one of six avatar pictures and save it, with the typed nickname, under the
 * leaderboard keys for rank. Buttons 0 to 5 only set picture. Button 6 stores picture and the
 * Nickname object's Text under keys suffixed with rank, or unsuffixed for rank 1, which MainUI
 * reads to draw the board.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnterHSName : MonoBehaviour {

	// Use this for initialization

	public GameObject Nickname;

	public Image rankimg;
	public Sprite[] texture;

	public Button[] button;
	public int rank;
	public int picture;
	void Start () {

		// Requires at least seven buttons; all of them route to the same handler, which tells them
		// apart by GameObject.
		for (int i = 0; i < 7; i++) {   
			
			EventTriggerListener.Get(button[i].gameObject).onClick = OnButtonClick;
		}


	

	}
	
	// Update is called once per frame
	void Update () {
	
		// rank must be a valid index into texture.
		rankimg.sprite = texture [rank];
	}

	void OnButtonClick(GameObject go){
		if (go == button [0].gameObject) {
			picture = 0;
		
		}
		if (go == button [1].gameObject) {
			picture = 1;

		}

		if (go == button [2].gameObject) {
			picture = 2;
			

		}
		if (go == button [3].gameObject) {
			picture = 3;
			

		}

		if (go == button [4].gameObject) {
			picture = 4;
			
		}

		if (go == button [5].gameObject) {
			picture = 5;
			
		}

		if (go == button [6].gameObject) {
			if (rank == 5) {

			
		
				
				PlayerPrefs.SetInt ("Picture5", picture);
				PlayerPrefs.SetString ("Nickname5", Nickname.GetComponent<Text> ().text);

			}

			if (rank == 4) {

			
				
				PlayerPrefs.SetInt ("Picture4", picture);
				PlayerPrefs.SetString ("Nickname4", Nickname.GetComponent<Text> ().text);



		}

		if (rank == 3) {

			
				
				PlayerPrefs.SetInt ("Picture3", picture);
			PlayerPrefs.SetString ("Nickname3", Nickname.GetComponent<Text> ().text);

		}

		if (rank == 2) {

		
			PlayerPrefs.SetInt ("Picture2", picture);


			PlayerPrefs.SetString ("Nickname2", Nickname.GetComponent<Text> ().text);

		}
		if (rank == 1) {

	
			
				PlayerPrefs.SetInt ("Picture", picture);
				
				PlayerPrefs.SetString ("Nickname", Nickname.GetComponent<Text> ().text);
			

			}
		}
		
	}
}
