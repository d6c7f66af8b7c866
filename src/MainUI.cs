/*
 * Runs the main menu. On the first run it seeds the leaderboard, upgrade, unlock and balance keys
 * in PlayerPrefs; after that, every frame it redraws the leaderboard, balance and audio toggles
 * from those keys. The two audio settings live in the fields i and e, which are loaded in Start
 * and written back every Update. The button methods therefore only flip the fields, and the change
 * reaches PlayerPrefs, and BgMain, on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainUI : MonoBehaviour {

	public int i;    //背景音效
	public int e;    //效果音效
	private int[] scoreA;
	public GameObject[] text;

	public GameObject[] sprites;
	public Text[] names;
	public Text[] score;
	public Image[] Rankpicture;
	public Sprite[] textures;

	// Use this for initialization
	void Start () {

	
		i = PlayerPrefs.GetInt ("BackgroundAudio");
		e = PlayerPrefs.GetInt ("EffectAudioOff");
	}

	// Update is called once per frame
	void Update () {

		// playFirst becomes 1 at the end of this block, so the block runs only once; clearing that
		// key repeats the full reset.
		if (PlayerPrefs.GetInt ("playFirst") != 1) {
			
			PlayerPrefs.SetInt ("HScore5", 0);
			
			PlayerPrefs.SetInt ("HScore4", 0);
			
			PlayerPrefs.SetInt ("HScore3", 0);
			
			PlayerPrefs.SetInt ("HScore2", 0);
			
			PlayerPrefs.SetInt ("HScore", 0);
			
			
			
			PlayerPrefs.SetString ("Nickname", null);

			PlayerPrefs.SetString ("Nickname2", null);
			

			PlayerPrefs.SetString ("Nickname3", null);
			

			PlayerPrefs.SetString ("Nickname4", null);
			

			PlayerPrefs.SetString ("Nickname5", null);

			// -1 marks an empty rank slot with no picture, and the avatar drawing below skips it.
			PlayerPrefs.SetInt ("Picture5", -1);
			
			PlayerPrefs.SetInt ("Picture4", -1);
			
			PlayerPrefs.SetInt ("Picture3", -1);
			
			PlayerPrefs.SetInt ("Picture2", -1);
			
			PlayerPrefs.SetInt ("Picture", -1);
			
			PlayerPrefs.SetInt ("playFirst", 1);

			// Starting price of 50 and level 0 for each upgrade that AddUp sells.
			PlayerPrefs.SetInt ("addMoneyMoney", 50);
			
			PlayerPrefs.SetInt ("addAttackMoney", 50);
			
			PlayerPrefs.SetInt ("addDropMoney", 50);
			
			PlayerPrefs.SetInt ("addTimeMoney", 50);

			PlayerPrefs.SetFloat ("addMoney", 0f);
			
			PlayerPrefs.SetFloat ("addDrops", 0f);
			
			PlayerPrefs.SetFloat ("addAttack", 0f);
			
			PlayerPrefs.SetFloat ("addTime", 0f);
			

			// Marks images 00 to 07 as locked for ImageGetUI.
			PlayerPrefs.SetInt ("S1GetImage00", 0);
			
			PlayerPrefs.SetInt ("S1GetImage01", 0);
			
			PlayerPrefs.SetInt ("S1GetImage02", 0);
			
			PlayerPrefs.SetInt ("S1GetImage03", 0);
			
			PlayerPrefs.SetInt ("S1GetImage04", 0);
			
			PlayerPrefs.SetInt ("S1GetImage05", 0);
			
			PlayerPrefs.SetInt ("S1GetImage06", 0);
			
			PlayerPrefs.SetInt ("S1GetImage07", 0);


			PlayerPrefs.SetInt ("MoneyAll", 0);

		}

		// Writes the toggle fields back every frame, so while this menu is active it overwrites
		// any other write to these two keys.
		PlayerPrefs.SetInt ("BackgroundAudio", i);
		
		PlayerPrefs.SetInt ("EffectAudioOff", e);

		//排行榜頭像

		if (PlayerPrefs.GetInt ("Picture") != -1) {
			
			// Only the top three ranks show an avatar; the stored picture index, 0 to 5 from
			// EnterHSName, must fit within textures.
			sprites [0].SetActive (true);
			Rankpicture [0].sprite = textures [PlayerPrefs.GetInt ("Picture")];
		}
		
		if (PlayerPrefs.GetInt ("Picture2") != -1) {
			
			sprites [1].SetActive (true);
			
			Rankpicture [1].sprite = textures [PlayerPrefs.GetInt ("Picture2")];
		}
		
		if (PlayerPrefs.GetInt ("Picture3") != -1) {
			
			sprites [2].SetActive (true);

			Rankpicture [2].sprite = textures [PlayerPrefs.GetInt ("Picture3")];
		}

		//排行榜
		
		names [0].text = PlayerPrefs.GetString ("Nickname");

		names [1].text = PlayerPrefs.GetString ("Nickname2");
		
		names [2].text = PlayerPrefs.GetString ("Nickname3");

		names [3].text = PlayerPrefs.GetString ("Nickname4");
		
		names [4].text = PlayerPrefs.GetString ("Nickname5");

		score [0].text = PlayerPrefs.GetInt ("HScore").ToString ();

		score [1].text = PlayerPrefs.GetInt ("HScore2").ToString ();
		
		score [2].text = PlayerPrefs.GetInt ("HScore3").ToString ();
		
		score [3].text = PlayerPrefs.GetInt ("HScore4").ToString ();

		score [4].text = PlayerPrefs.GetInt ("HScore5").ToString ();

		//分數排行榜
		names [5].text = PlayerPrefs.GetString ("Nickname");
		
		names [6].text = PlayerPrefs.GetString ("Nickname2");
		
		names [7].text = PlayerPrefs.GetString ("Nickname3");

		// names[8] shows the total balance rather than a name.
		names [8].text = PlayerPrefs.GetInt ("MoneyAll").ToString ();

		//audio

				if (PlayerPrefs.GetInt ("BackgroundAudio") == 0) {
			
					// Each setting shows one of two objects: text[2] or text[3] for background
					// audio, and text[4] or text[5] for effects.
					text [2].SetActive (true);
					text [3].SetActive (false);
				}
		
		
				if (PlayerPrefs.GetInt ("BackgroundAudio") == 1) {
			
					text [3].SetActive (true);
					text [2].SetActive (false);
				}
		
				if (PlayerPrefs.GetInt ("EffectAudioOff") == 0) {
					
					text [4].SetActive (true);
					text [5].SetActive (false);
				}
				
				
				if (PlayerPrefs.GetInt ("EffectAudioOff") == 1) {
					
					text [5].SetActive (true);
					text [4].SetActive (false);
				}
	}

	public void buttondown(){
		
		// Cycles between 0 and 1: 0 is on and 1 is off, since BgMain sets volume 1 for 0 and
		// volume 0 for 1.
		i++;
		if (i == 2) {
			
			i = 0;
			
		}
		
		
		
	}
	
	public void Ebuttondown(){
		
		
		// Same 0/1 cycle for the effect audio setting.
		e++;
		if (e == 2) {
			
			e = 0;
			
		}
	}

}
