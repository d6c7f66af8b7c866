/*
 * Runs a pause and options panel. Start wires seven buttons to one click handler. turn holds three
 * two-state toggles: panel text, music and effects. Each frame Update copies the music and effects
 * toggles into PlayerPrefs, then applies PlayerPrefs to audio volumes and to which of each pair of
 * text objects is shown. Button 0 pauses the game and grows the panel; button 1 shrinks it and
 * resumes the game once its scale falls below 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopButten : MonoBehaviour {
	public AudioClip[] sound;
	public bool scales;//物件放大判斷
	public bool scalesM;//物件縮小判斷
	public float timeS;//物件放大縮小計量
	public Button[] button;//控制面板按鈕集
	public GameObject option;//控制面板集
	public GameObject[] textBut;//按鈕集
	public int[] turn;//判斷按鈕狀態
	public GameObject[] audios;//聲音集
	public AudioSource[] audioSource;//聲音物件集
	void Start () {
		// The toggles start from the saved settings, and a missing key reads as 0.
		turn [1] = PlayerPrefs.GetInt ("BackgroundAudio");
		turn [2] = PlayerPrefs.GetInt ("EffectAudioOff");
		scales = false;
		// button needs at least seven entries.
		for(int i =0;i< 7;i++){
			EventTriggerListener.Get(button[i].gameObject).onClick = OnButtonClick;
		}
	}

	void Update () {
		//判斷聲音是否開啟
		if(PlayerPrefs.GetInt("EffectAudioOff") == 0){
			textBut[5].SetActive(false);
			textBut[4].SetActive(true);
			// audioSource 0 is the music, 1 to 16 are effects and 17 plays the click sound, so the
			// array needs at least 18 entries.
			for(int s = 1; s< 17; s++){
				audioSource[s].volume = 1;
			}

		}
		//判斷聲音是否關閉
		if (PlayerPrefs.GetInt ("EffectAudioOff") == 1) {
			textBut[4].SetActive(false);
			textBut[5].SetActive(true);
			for(int s = 1; s< 17; s++){
				audioSource[s].volume = 0;
			}
		}
		//判斷背景音樂是否開啟
		if(PlayerPrefs.GetInt("BackgroundAudio") == 1){
			textBut[2].SetActive(false);
			textBut[3].SetActive(true);
			audioSource [0].volume = 0;
		}
		//判斷背景音樂是否關閉
		if(PlayerPrefs.GetInt("BackgroundAudio") == 0){
			textBut[3].SetActive(false);
			textBut[2].SetActive(true);
			audioSource[0].volume = 1;
		}
		//判斷面版
		if(turn[0] == 0){
			textBut[1].SetActive(false);
			textBut[0].SetActive(true);
		}
		if(turn[0] == 1){
			textBut[0].SetActive(false);
			textBut[1].SetActive(true);
		}
		// Clicks change turn, and these lines store it in PlayerPrefs, so the checks above take
		// effect on the next frame.
		if(turn[1] == 0){
			PlayerPrefs.SetInt("BackgroundAudio",0);
		}
		if(turn[1] == 1){
			PlayerPrefs.SetInt("BackgroundAudio",1);
		}
		if(turn[2] == 0){
			PlayerPrefs.SetInt("EffectAudioOff",0);
		}
		if(turn[2] == 1){
			PlayerPrefs.SetInt("EffectAudioOff",1);
		}
		//顯示面版放大
		if (scales == true) {
				// Time.fixedDeltaTime is not scaled, so the panel still animates while timeScale
				// is 0; with 0.02 it grows 0.06 per frame, about 17 frames to reach 1.
				timeS += 0.1f* Time.fixedDeltaTime*30;
				if(option.transform.localScale.x <1){
				option.transform.localScale = new Vector3(timeS,timeS,timeS);
				}
				if(option.transform.localScale.x >1){
				option.transform.localScale = new Vector3(1,1,1);
				}
		}
		//顯示面版縮小
		if (scalesM == true) {
			timeS -= 0.1f* Time.fixedDeltaTime*30;
			if(option.transform.localScale.x >0){
				option.transform.localScale = new Vector3(timeS,timeS,timeS);
			}
			// Once the panel has shrunk away, the paused overlay is hidden and time resumes.
			if(option.transform.localScale.x <0){
				option.transform.localScale = new Vector3(0,0,0);
				audios[1].SetActive(false);
				Time.timeScale = 1;
			}
		}
	}
	//按鈕觸發聲音與功能
	private void OnButtonClick(GameObject go){
		//聲音檢測是否為關閉狀態
		if(PlayerPrefs.GetInt("EffectAudioOff") == 0){
			//聲音進行播放
			audioSource[17].gameObject.GetComponent<AudioSource>().clip = sound[0];
			audioSource[17].gameObject.GetComponent<AudioSource>().Play();
		}
		//按鈕功能
		if (go == button [0].gameObject) {
			// Pauses the game and starts the panel growing from scale 0.
			Time.timeScale = 0;
			audios[1].SetActive(true);
			scales = true;
			scalesM = false;
			timeS = 0;
		}
		if (go == button [1].gameObject) {
			scales = false;
			scalesM = true;
			timeS = 1;
		}
		if (go == button [2].gameObject) {
			Time.timeScale = 1;
		}
		
		if (go == button [3].gameObject) {
			Time.timeScale = 1;
		}
		
		if (go == button [4].gameObject) {
			// Each click flips the toggle between 0 and 1.
			turn[0]++;
			if(turn[0] == 2){
				turn[0] = 0;
			}
		}
		if (go == button [5].gameObject) {
			turn[1]++;
			if(turn[1] == 2){
				turn[1] = 0;
			}
		}
		if (go == button [6].gameObject) {
			turn[2]++;
			if(turn[2] == 2){
				turn[2] = 0;
			}
		}
	}
}
