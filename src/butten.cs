using UnityEngine;

public class butten : MonoBehaviour {
	public int type;
    // Use this for initialization
	
    void Start () {
		if(type == 3)
			Application.LoadLevelAsync("S4");
    }
	
    // Update is called once per frame
    void Update () {
        
    }
    /// <summary>
    /// Only types 0 and 1 load a scene here; type 3 loads in Start.
    /// </summary>
    void OnClick()
    {
		if(type == 0)
        Application.LoadLevelAsync("Loading");
		if(type == 1)
			Application.LoadLevelAsync("001");
    }
    
}
