/*
 * Drives a Text label every frame according to types: 0 shows NewScore, 1 the key "New", 4 HScore
 * and 5 Money, while 3 inserts NewScore into a five-place table once 1.6 s have passed. The table
 * lives in PlayerPrefs as HScore to HScore5 with matching Picture and Nickname keys; inserting
 * shifts lower places down one slot and writes the place, 1 to 5, into the rank field of the
 * EnterHSName component on rank. When that rank becomes positive, high is shown once.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
	public int types;
	public GameObject high;
	public GameObject rank;
	public bool namea;
	EnterHSName Rankname;
	public float timea;
	public int[] ha;
	public string[] na;
	private bool rankok;
	public float timesset;

	// Use this for initialization
	void Start ()
	{     
		timea = 0;
		timesset = 0;
		rankok = false;

	}
	// Update is called once per frame
	void Update ()
	{
		// namea delays the table update by 1.6 s; once set it stays set, so the update is
		// attempted on every later frame.
		if (!namea) {
			timea += Time.deltaTime;
			if (timea > 1.6f) {
				namea = true;

				timea = 0;
			}

		}

		Rankname = rank.gameObject.GetComponent<EnterHSName> ();
		if (!rankok) {
			if (Rankname.rank > 0) {
				high.SetActive (true);
				rankok = true;
			}
		}
		// Default text; types 3 keeps it, and the other listed types overwrite it below.
		this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HScore").ToString ();
		print (PlayerPrefs.GetInt ("HScore"));
		print (PlayerPrefs.GetInt ("HScore2"));
		print (PlayerPrefs.GetInt ("HScore3"));
		print (PlayerPrefs.GetInt ("HScore4"));
		print (PlayerPrefs.GetInt ("HScore5"));
		print (PlayerPrefs.GetInt ("Picture"));
		print (PlayerPrefs.GetInt ("Picture2"));
		print (PlayerPrefs.GetInt ("Picture3"));
		print (PlayerPrefs.GetInt ("Picture4"));
		print (PlayerPrefs.GetInt ("Picture5"));

		if (types == 0)//int-string
		{
			this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("NewScore").ToString ();
		}
		if (types == 1) {
			
            this.GetComponent<Text> ().text = PlayerPrefs.GetInt("New").ToString ();
		}

		//抄榜的程式碼
		if(namea&&types == 3)
		{
		    Rankname = rank.gameObject.GetComponent<EnterHSName> ();
			int newScore = PlayerPrefs.GetInt ("NewScore");
			int a1 = PlayerPrefs.GetInt ("HScore");//第一名
			int b2 = PlayerPrefs.GetInt ("HScore2");//第二名
			int c3 = PlayerPrefs.GetInt ("HScore3");//第三名
			int d4 = PlayerPrefs.GetInt ("HScore4");//第四名
			int e5 = PlayerPrefs.GetInt ("HScore5");//第五名
			// Nested strict comparisons find the place: each level is entered only if the score
			// beats that slot, and the inner check decides whether it goes higher or stops there.
			// Because they are strict, once the score is written into its slot the next frame
			// finds it equal and changes nothing, and a score tying an existing entry takes
			// neither branch at that level.
			if (newScore > e5) 
			{
				if (newScore > d4) 
				{
					//判斷照片給不同的五項分數
					if (newScore > c3) 
					{
						if (newScore > b2) 
						{
							//判斷新的分數大於分數
							if (newScore > a1) 
							{
								//呼叫腳本
								Rankname = rank.gameObject.GetComponent<EnterHSName> ();
								//不同排名切換照片做變換
								Rankname.rank = 1;

								//分數換位置
								ha[3] = PlayerPrefs.GetInt ("Picture4");
								// First place moves pictures and nicknames 1 to 4 into slots 2 to
								// 5 through ha and na, which therefore need at least four
								// elements; the old fifth entry is dropped.
								ha[2] = PlayerPrefs.GetInt ("Picture3");
								ha[1] = PlayerPrefs.GetInt ("Picture2");
								ha[0] = PlayerPrefs.GetInt ("Picture");
								PlayerPrefs.SetInt ("Picture5", ha[3]);
							    PlayerPrefs.SetInt ("Picture4", ha[2]);
								PlayerPrefs.SetInt ("Picture3", ha[1]);
								PlayerPrefs.SetInt ("Picture2", ha[0]);
								//呼叫名子
								na [3] = PlayerPrefs.GetString ("Nickname4");
								na[2] = PlayerPrefs.GetString ("Nickname3");
								na[1] = PlayerPrefs.GetString ("Nickname2");
								na[0] = PlayerPrefs.GetString ("Nickname");
								//換行
								PlayerPrefs.SetString ("Nickname5",na[3]);
								PlayerPrefs.SetString ("Nickname4",na[2]);
								PlayerPrefs.SetString ("Nickname3",na[1]);
								PlayerPrefs.SetString ("Nickname2",na[0]);

								//拿第五名的分數換第四名的分數，下面依此類推						
								PlayerPrefs.SetInt ("HScore5", d4);
								PlayerPrefs.SetInt ("HScore4", c3);
								PlayerPrefs.SetInt ("HScore3", b2);
								PlayerPrefs.SetInt ("HScore2", a1);
								PlayerPrefs.SetInt ("HScore", newScore);

							}

							// Second place copies slots 2 to 4 down to 3 to 5 and leaves the first
							// slot alone.
							if (newScore < a1) 
							{
				
								Rankname = rank.gameObject.GetComponent<EnterHSName> ();
								Rankname.rank = 2;

								ha[3] = PlayerPrefs.GetInt ("Picture4");
								ha[2] = PlayerPrefs.GetInt ("Picture3");
								ha[1] = PlayerPrefs.GetInt ("Picture2");
								PlayerPrefs.SetInt ("Picture5", ha[3]);
								PlayerPrefs.SetInt ("Picture4", ha[2]);
								PlayerPrefs.SetInt ("Picture3", ha[1]);

								na [3] = PlayerPrefs.GetString ("Nickname4");
								na[2] = PlayerPrefs.GetString ("Nickname3");
								na[1] = PlayerPrefs.GetString ("Nickname2");

								PlayerPrefs.SetString ("Nickname5",na[3]);
								PlayerPrefs.SetString ("Nickname4",na[2]);
								PlayerPrefs.SetString ("Nickname3",na[1]);

								PlayerPrefs.SetInt ("HScore5", d4);
								PlayerPrefs.SetInt ("HScore4", c3);
								PlayerPrefs.SetInt ("HScore3", b2);
								PlayerPrefs.SetInt ("HScore2", newScore);
							} 

						}
						if (newScore < b2) 
						{
							Rankname = rank.gameObject.GetComponent<EnterHSName> ();
							Rankname.rank = 3;
							ha[3] = PlayerPrefs.GetInt ("Picture4");
							ha[2] = PlayerPrefs.GetInt ("Picture3");
							PlayerPrefs.SetInt ("Picture5", ha[3]);
							PlayerPrefs.SetInt ("Picture4", ha[2]);
							na [3] = PlayerPrefs.GetString ("Nickname4");
							na[2] = PlayerPrefs.GetString ("Nickname3");

							PlayerPrefs.SetString ("Nickname5",na[3]);
							PlayerPrefs.SetString ("Nickname4",na[2]);

							PlayerPrefs.SetInt ("HScore5", d4);
							PlayerPrefs.SetInt ("HScore4", c3);
							PlayerPrefs.SetInt ("HScore3", newScore);

						} 

					} 
					// Fourth place shifts only slot 4 into slot 5, using locals instead of the
					// arrays.
					if (newScore < c3) 
					{
						Rankname = rank.gameObject.GetComponent<EnterHSName> ();
						Rankname.rank = 4;
						int ha = PlayerPrefs.GetInt ("Picture4");
						PlayerPrefs.SetInt ("Picture5", ha);
						string na = PlayerPrefs.GetString ("Nickname4");
						PlayerPrefs.SetString ("Nickname5",na);
						PlayerPrefs.SetInt ("HScore5", d4);
						PlayerPrefs.SetInt ("HScore4", newScore);

					} 

				} 
				// Fifth place writes only HScore5.
				if (newScore < d4) 
				{
					Rankname = rank.gameObject.GetComponent<EnterHSName> ();
					Rankname.rank = 5;

					PlayerPrefs.SetInt ("HScore5", newScore);
				} 
			}

		}
		//抄榜的程式碼

		if (types == 4) 
		{
			this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("HScore").ToString ();
		}


		if (types == 5)//int-string
		{
			this.GetComponent<Text> ().text = PlayerPrefs.GetInt ("Money").ToString ();
		}

    }
}
