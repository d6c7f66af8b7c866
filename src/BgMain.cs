using UnityEngine;

public class BgMain : MonoBehaviour {

	public AudioSource audios;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// 0 plays music at full volume, 1 mutes it, and any other value leaves the volume as it
		// was.
		if (PlayerPrefs.GetInt ("BackgroundAudio") == 0) {
			
			audios.volume = 1;

		}

		if (PlayerPrefs.GetInt ("BackgroundAudio") == 1) {
			
			audios.volume = 0;
		}
	}
}
