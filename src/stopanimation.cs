using UnityEngine;

public class stopanimation : MonoBehaviour {

	// Use this for initialization
	public GameObject[] cameraZ;
	float times ;
	public int types;//0开始界面 1发射后
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(types == 0)
		{
			// For type 0, about 3 seconds after start, cameraZ[0] is replaced by cameraZ[1].
			if(times<3)
			times +=Time.deltaTime;
			
			 if(times>3)
		     {
				times +=Time.deltaTime;
				cameraZ[0].SetActive(false);
				cameraZ[1].SetActive(true);
			}
		}
			if(types ==1)
			{
				// Type 1 keeps this object 20 units above cameraZ[2] in y.
				this.transform.position = new Vector3(this.transform.position.x,cameraZ[2].transform.position.y+20,this.transform.position.z);
			}
	}
}
