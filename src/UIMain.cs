/*
 * Connects nine buttons and two sliders to a single click handler, which picks its action by
 * comparing the clicked object. Start shows objs[2] and registers the handler. A click then logs,
 * shows objs[1] and loads scene S4 asynchronously, or sets the animator's run and back flags.
 */
using UnityEngine;

public class UIMain : MonoBehaviour {

	public UnityEngine.UI.Button[] button;
	public UnityEngine.UI.Slider[] Slider;
	public GameObject[] objs;
	public Animator anim;
	public void Start () {
		objs [2].SetActive (true);
		// The inspector arrays must hold at least nine buttons and two sliders, or indexing
		// throws.
		for (int a=0; a< 9; a++) {
			EventTriggerListener.Get(button[a].gameObject).onClick = OnButtonClick;
			
		}
		for (int a=0; a< 2; a++) {
			EventTriggerListener.Get(Slider[a].gameObject).onClick = OnButtonClick;
			
		}

	}

	void Update () {
	}

	void OnButtonClick(GameObject go)
	{

		if (go == this.button[0].gameObject)
		{
			Debug.Log("DoSomeThings1");
			
		}
		else if(go == this.button[1].gameObject)
		{
			objs[1].SetActive(true);
			Application.LoadLevelAsync("S4");
		}
		
		else if(go == this.button[2].gameObject)
		{
			Debug.Log("2");
			// Buttons 2 and 4 set back and run to opposite values, so only one of the two flags is
			// on at a time.
			anim.SetBool ("back", false);
			anim.SetBool ("run", true);

		}
		
		else if(go == this.button[3].gameObject)
		{
			Debug.Log("3");
		}
		else if(go == this.button[4].gameObject)
		{
			Debug.Log("X");
			anim.SetBool ("back", true);
			anim.SetBool ("run", false);
		}
		else if(go == this.button[5].gameObject)
		{
			Debug.Log(""+button[5]);
		}
		else if(go == this.button[6].gameObject)
		{
			Debug.Log("DoSomeThings2");
		}
		
		else if(go == this.button[7].gameObject)
		{
			Debug.Log("DoSomeThings2");
		}
		
		else if(go == this.button[8].gameObject)
		{
			Debug.Log("DoSomeThings2");
		}
		else {}


		// This check runs after the button chain, so a slider click first fails all nine button
		// comparisons.
		if (go == this.Slider[0].gameObject)
		{
			Debug.Log(""+Slider[0].value);
			
		}
		else if(go == this.Slider[1].gameObject)
		{
			Debug.Log(""+Slider[1].value);
		}

	}

}
