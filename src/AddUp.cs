/*
 * Shows and sells four upgrades whose levels are stored in PlayerPrefs as fractions that rise by
 * 0.01 per purchase, up to 0.2. Every frame, Update redraws the level, price and effect labels
 * from PlayerPrefs and copies MoneyAll into money. The four purchase methods spend from that copy
 * and write the new balance, level and price back. Starting prices and levels come from the
 * first-run values that MainUI writes.
 */
using UnityEngine;
using UnityEngine.UI;

public class AddUp : MonoBehaviour {

	/// <summary>
	/// Copy of MoneyAll, refreshed each frame by Update; the purchase methods check and deduct from
	/// this copy, so a purchase relies on Update having run since the last balance change.
	/// </summary>
	public int money;

	/// <summary>
	/// Indices 0 to 3 show the next price of the drop, money, time and attack upgrades, or Max.
	/// </summary>
	public Text[] text;
	/// <summary>
	/// Needs at least six entries: 0 to 3 describe the four upgrades, and 4 and 5 show bonuses that
	/// are also derived from addAttack.
	/// </summary>
	public Text[] exp;
	public Text[] LevelTex;
	public Text[] LevelTex2;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// The level is the stored fraction times 100, rounded so that float drift from repeated
		// 0.01 additions still gives a whole number, e.g. 0.07 shows LV 7.
		LevelTex [0].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addDrops") * 100).ToString ();
		LevelTex2 [0].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addDrops") * 100).ToString ();

		LevelTex [1].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addMoney") * 100).ToString ();
		LevelTex2 [1].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addMoney") * 100).ToString ();

		LevelTex [2].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addTime") * 100).ToString ();
		LevelTex2 [2].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addTime") * 100).ToString ();

		LevelTex [3].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addAttack") * 100).ToString ();
		LevelTex2 [3].text = "LV " + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addAttack") * 100).ToString ();

		if (PlayerPrefs.GetInt ("MoneyAll") < 0) {
			PlayerPrefs.SetInt ("MoneyAll", 0);
		}

		// Caps the money upgrade at 0.2 (LV 20); the other three are held back only by the checks
		// in the purchase methods.
		if (PlayerPrefs.GetFloat ("addMoney") >0.2) {
			PlayerPrefs.SetFloat ("addMoney", 0.2f);
		}


		money = PlayerPrefs.GetInt ("MoneyAll");


		// Below the 0.2 cap the label shows the stored price; at or above it, the label shows Max.
		if (PlayerPrefs.GetFloat ("addDrops") < 0.2) {
			
			text [0].text = PlayerPrefs.GetInt ("addDropMoney").ToString ();

		}
		if (PlayerPrefs.GetFloat ("addDrops") >= 0.2) {
			
			text [0].text = "Max";

		}

		if (PlayerPrefs.GetFloat ("addMoney") < 0.2) {

			text [1].text = PlayerPrefs.GetInt ("addMoneyMoney").ToString ();
		}
		if (PlayerPrefs.GetFloat ("addMoney") >= 0.2) {
			
			text [1].text = "Max";

		}

		if (PlayerPrefs.GetFloat ("addTime") < 0.2) {
			
			text [2].text = PlayerPrefs.GetInt ("addTimeMoney").ToString ();
		}

		if (PlayerPrefs.GetFloat ("addTime") >= 0.2) {

			text [2].text = "Max";
		}

		if (PlayerPrefs.GetFloat ("addAttack") < 0.2) {
			text [3].text = PlayerPrefs.GetInt ("addAttackMoney").ToString ();

		}

		if (PlayerPrefs.GetFloat ("addAttack") >= 0.2) {
			text [3].text = "Max";

		}

		// Under 1% the raw percentage is printed without rounding, so a zero level reads 0; from
		// 1% on it is rounded to a whole number.
		if (PlayerPrefs.GetFloat ("addDrops") * 100 < 1) {
			
			exp [0].text = "加快柱子" + (PlayerPrefs.GetFloat ("addDrops") * 100).ToString () + "%(+1%)下降速度";

		}
		if (PlayerPrefs.GetFloat ("addDrops") * 100 >= 1) {
			
			exp [0].text = "加快柱子" + Mathf.RoundToInt (PlayerPrefs.GetFloat ("addDrops") * 100).ToString () + "%(+1%)下降速度";

		}

		
		// Each effect value is base plus base times level, truncated by the int cast: addMoney
		// 0.05 gives 105, and addTime 0.1 gives 16 (16.5 cut down).
		exp [1].text = "增加" +((int)( 100 + 100 * PlayerPrefs.GetFloat ("addMoney"))).ToString () + "元(+1%)"; 
		exp [2].text = "增加遊戲時間" + ((int)(15+(15 * PlayerPrefs.GetFloat ("addTime")))).ToString () + "秒(+1%)"; 
		// exp[3], exp[4] and exp[5] all scale with addAttack; at 0.1 they read 5, 55 and 550.
		exp [3].text = "怪物停止動作" +((int)( 5 + (5 * PlayerPrefs.GetFloat ("addAttack")))).ToString () + "秒(+1%)"; 

		exp [4].text = "增加金幣" + ((int)(50+(50 * PlayerPrefs.GetFloat ("addAttack")))).ToString () + "元(+1%)"; 


		exp [5].text = "分數增加" + ((int)(500+(500 * PlayerPrefs.GetFloat ("addAttack")))).ToString () + "分(+1%)"; 
	}

	/// <summary>
	/// Buys one money level. It needs a positive stored balance, a level below 0.2 and enough money
	/// for the price; it then deducts the price, saves the balance, adds 0.01 to the level and
	/// raises the next price by 50. E.g. balance 120 and price 50 leave 70, LV 1 and a next price
	/// of 100. If any check fails, nothing changes.
	/// </summary>
	public void addMoney(){

		if (PlayerPrefs.GetInt ("MoneyAll") > 0) {
			if (PlayerPrefs.GetFloat ("addMoney") < 0.2) {
				if (money - PlayerPrefs.GetInt ("addMoneyMoney") >= 0) {

					money -= PlayerPrefs.GetInt ("addMoneyMoney");
					PlayerPrefs.SetInt ("MoneyAll", money);
					PlayerPrefs.SetFloat ("addMoney", PlayerPrefs.GetFloat ("addMoney") + 0.01f);
					PlayerPrefs.SetInt ("addMoneyMoney", PlayerPrefs.GetInt ("addMoneyMoney") + 50);
				}
				
			}
		}
	}

	/// <summary>
	/// Same purchase steps as addMoney, using addDrops and addDropMoney.
	/// </summary>
	public void addDrop(){
		if (PlayerPrefs.GetInt ("MoneyAll") > 0) {
			if (PlayerPrefs.GetFloat ("addDrops") < 0.2f) {

				if (money - PlayerPrefs.GetInt ("addDropMoney") >= 0) {

					money -= PlayerPrefs.GetInt ("addDropMoney");
					PlayerPrefs.SetInt ("MoneyAll", money);
					PlayerPrefs.SetFloat ("addDrops", PlayerPrefs.GetFloat ("addDrops") + 0.01f);
					PlayerPrefs.SetInt ("addDropMoney", PlayerPrefs.GetInt ("addDropMoney") + 50);

				}
			}
		}
	}


	/// <summary>
	/// Same purchase steps, using addTime and addTimeMoney.
	/// </summary>
	public void addTime(){
		if (PlayerPrefs.GetInt ("MoneyAll") > 0) {
			if (PlayerPrefs.GetFloat ("addTime") < 0.2) {
				if (money - PlayerPrefs.GetInt ("addTimeMoney") >= 0) {

					money -= PlayerPrefs.GetInt ("addTimeMoney");
					PlayerPrefs.SetInt ("MoneyAll", money);
					PlayerPrefs.SetFloat ("addTime", PlayerPrefs.GetFloat ("addTime") + 0.01f);
					PlayerPrefs.SetInt ("addTimeMoney", PlayerPrefs.GetInt ("addTimeMoney") + 50);

				}
			}
		}
	}


	/// <summary>
	/// Same purchase steps, using addAttack and addAttackMoney.
	/// </summary>
	public void addAttck(){

		if (PlayerPrefs.GetInt ("MoneyAll") > 0) {
			if (PlayerPrefs.GetFloat ("addAttack") < 0.2) {
				if (money - PlayerPrefs.GetInt ("addAttackMoney") >= 0) {

					money -= PlayerPrefs.GetInt ("addAttackMoney");
					PlayerPrefs.SetInt ("MoneyAll", money);
					PlayerPrefs.SetFloat ("addAttack", PlayerPrefs.GetFloat ("addAttack") + 0.01f);
					PlayerPrefs.SetInt ("addAttackMoney", PlayerPrefs.GetInt ("addAttackMoney") + 50);

				}
			}
		}
	}
}
