/*
 * Private handlers that pause or resume via Time.timeScale, toggle the vibrate flag, and push
 * volumes kept in publicThing onto tagged AudioSources.
 */
using UnityEngine;

public class GUIMethlod : MonoBehaviour {

	#region Method

	/// <summary>
	/// A scale of 0 halts time-scaled motion and physics until Play restores 1.
	/// </summary>
	private void Pause(){
		Time.timeScale = 0;
	}

	private void Play(){
		Time.timeScale = 1;
	}

	private void VibrateEnable(){
		publicThing.EnableVibrate = true;
	}

	private void VibrateDisable(){
		publicThing.EnableVibrate = false;
	}

	/// <summary>
	/// Reading also reapplies the stored volume to the AudioSource of every object tagged Sound.
	/// The float overload stores the new value first and then applies it the same way.
	/// </summary>
	private float GetSoundVolume()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Sound"))
			go.GetComponent<AudioSource>().volume = publicThing.SoundVolume;
		return publicThing.SoundVolume;
	}
	
	private void GetSoundVolume(float volume)
	{
		publicThing.SoundVolume = volume;
		
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Sound"))
			go.GetComponent<AudioSource>().volume = publicThing.SoundVolume;
	}

	/// <summary>
	/// Same pattern as the Sound pair, applied to objects tagged BGM.
	/// </summary>
	private float GetBGMVolume()
	{
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("BGM"))
			go.GetComponent<AudioSource>().volume = publicThing.BGMVolume;
		return publicThing.BGMVolume;
	}
	
	private void GetBGMVolume(float volume)
	{
		publicThing.BGMVolume = volume;
		
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("BGM"))
			go.GetComponent<AudioSource>().volume = publicThing.BGMVolume;
	}

   #endregion

}
