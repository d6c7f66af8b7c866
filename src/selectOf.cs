/*
 * Menu button handlers: home, playagain and playStart store 2, 0 or 4 under "loading" and then
 * load the scene named Loading, while the sound handlers play a click or toggle the two audio
 * settings.
 */
using UnityEngine;
using UnityEngine.UI;

public class selectOf : MonoBehaviour
{
	public AudioClip[]sound;
	public AudioSource[] audioSource;
	public int EMusicOff;
 
	public int BMusicOff;

	// Use this for initialization
	void Start ()
	{
		EMusicOff = PlayerPrefs.GetInt ("EffectAudioOff");
		BMusicOff=PlayerPrefs.GetInt("BackgroundAudio");
	}
		
	// Update is called once per frame
	void Update ()
	{
	}
	public void home()
	{
		PlayerPrefs.SetInt("loading",2);
		AsyncOperation async = Application.LoadLevelAsync ("Loading");
	}
	public void playagain()
	{
		PlayerPrefs.SetInt("loading",0);
		AsyncOperation async = Application.LoadLevelAsync ("Loading");
	}


//	继续main
	public void playStart()
	{
		PlayerPrefs.SetInt("loading",4);
		AsyncOperation async = Application.LoadLevelAsync ("Loading");
	}

	public void buttonMusic()
	{
		if(PlayerPrefs.GetInt("EffectAudioOff")==0)
		{
			audioSource[0].gameObject.GetComponent<AudioSource> ().clip = sound[0];
			audioSource [0].gameObject.GetComponent<AudioSource> ().Play ();
		}
	}
	/// <summary>
	/// Toggles the value cached in Start, not a fresh read: 0 becomes 1 and any other value is
	/// decremented, so 1 becomes 0, then the result is saved.
	/// </summary>
	public void MusicOff()//背景音樂
	{
		if (BMusicOff ==0) {
			BMusicOff++;
		} else {
			BMusicOff--;
		}
		PlayerPrefs.SetInt ("BackgroundAudio", BMusicOff);

	}
	public void EffectMusicOff()//音效
	{
		if (EMusicOff ==0) {
			EMusicOff++;
		} else {
			EMusicOff--;
		}
		PlayerPrefs.SetInt("EffectAudioOff",EMusicOff);
	}
}
