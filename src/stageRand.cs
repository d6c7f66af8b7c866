/*
 * rand picks one index at random and leaves only that stage object active.
 */
using UnityEngine;

public class stageRand : MonoBehaviour {

	public GameObject[] stage;

	public void rand () {
		int n = Random.Range (0, stage.Length);
		for (int i = 0; i < stage.Length; i++) {
			stage [i].SetActive (i == n);
		}
	}
}
