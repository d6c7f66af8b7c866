/*
 * A pooled pickup that rerolls one of six types every time it is enabled and shows only that
 * type's model. When clicked, it applies the type's effect, decrements the shared count and
 * deactivates itself. OnEnable runs RandomType and then SetType, so each reuse gets a fresh look.
 * OnMouseUpAsButton writes coins into publicThing, or a duration into the static speed timers of
 * monster_up or player_Up.
 */
using UnityEngine;

/// <summary>
/// Guarantees a collider exists for Start to switch into trigger mode.
/// </summary>
[RequireComponent (typeof(SphereCollider))]
public class Item : MonoBehaviour {
	
	#region Val

	/// <summary>
	/// How many pool slots may fall: ItemCreate raises it over time, and this class decrements it
	/// only on click, so an item disabled any other way stays counted.
	/// </summary>
	public static int count = 0;

	/// <summary>
	/// Serialized for the Inspector, but OnEnable overwrites it before any use, so a value set
	/// there never reaches gameplay.
	/// </summary>
	[SerializeField]
	private ItemType itemType;

	//道具外型
	[SerializeField]
	private GameObject blockKillGameObject;
	[SerializeField]
	private GameObject coinGameObject;
	[SerializeField]
	private GameObject monsterSpeedDownGameObject;
	[SerializeField]
	private GameObject monsterSpeedUpGameObject;
	[SerializeField]
	private GameObject playerSpeedDownGameObject;
	[SerializeField]
	private GameObject playerSpeedUpGameObject;

	//道具效果
	[SerializeField]
	private int coin = 100;
	/// <summary>
	/// On click, each duration goes into the matching speed timer, and the opposite timer of the
	/// same class is set to -1 at the same moment.
	/// </summary>
	[SerializeField]
	private float monsterSpeedDownTime = 5;
	[SerializeField]
	private float monsterSpeedUpTime = 5;
	[SerializeField]
	private float playerSpeedDownTime = 5;
	[SerializeField]
	private float playerSpeedUpTime = 5;


	#endregion

	#region Function

	private void Start () {
		GetComponent<Collider> ().isTrigger = true;
	}

	/// <summary>
	/// Runs on every activation, including the first. A pooled item deactivated by a click
	/// therefore comes back with a new random type and the matching model.
	/// </summary>
	private void OnEnable(){
		RandomType();
		SetType (itemType);
	}

	/// <summary>
	/// randomType.
	/// </summary>
	private void RandomType(){
		// The integer Random.Range excludes its max, so rolls 0 to 5 map one-to-one onto the six
		// types and default is never taken; for example, a roll of 3 gives MonsterSpeedUp.
		switch (Random.Range (0,6)) {
		case 0:
			itemType = ItemType.BlockKill;
			break;
		case 1:
			itemType = ItemType.Coin;
			break;
		case 2:
			itemType = ItemType.MonsterSpeedDown;
			break;
		case 3:
			itemType = ItemType.MonsterSpeedUp;
			break;
		case 4:
			itemType = ItemType.PlayerSpeedDown;
			break;
		case 5:
			itemType = ItemType.PlayerSpeedUp;
			break;
		default :
			break;
		}
	}

	/// <summary>
	/// 設定Type.
	/// </summary>
	/// <param name="type">Type.</param>
	private void SetType(ItemType type){
		// Switches on the itemType field rather than the parameter; OnEnable passes that same
		// field, so the two agree. Each case enables exactly one model and disables the other
		// five, skipping any unassigned reference. The default case hides all six.
		switch (itemType) {
		case ItemType.BlockKill:
			if (blockKillGameObject)
				blockKillGameObject.SetActive (true);
			if(coinGameObject)
				coinGameObject.SetActive(false);
			if(monsterSpeedDownGameObject)
				monsterSpeedDownGameObject.SetActive(false);
			if(monsterSpeedUpGameObject)
				monsterSpeedUpGameObject.SetActive(false);
			if(playerSpeedDownGameObject)
				playerSpeedDownGameObject.SetActive(false);
			if(playerSpeedUpGameObject)
				playerSpeedUpGameObject.SetActive(false);
			break;
		case ItemType.Coin:
			if (blockKillGameObject)
				blockKillGameObject.SetActive (false);
			if(coinGameObject)
				coinGameObject.SetActive(true);
			if(monsterSpeedDownGameObject)
				monsterSpeedDownGameObject.SetActive(false);
			if(monsterSpeedUpGameObject)
				monsterSpeedUpGameObject.SetActive(false);
			if(playerSpeedDownGameObject)
				playerSpeedDownGameObject.SetActive(false);
			if(playerSpeedUpGameObject)
				playerSpeedUpGameObject.SetActive(false);
			break;
		case ItemType.MonsterSpeedDown:
			if (blockKillGameObject)
				blockKillGameObject.SetActive (false);
			if(coinGameObject)
				coinGameObject.SetActive(false);
			if(monsterSpeedDownGameObject)
				monsterSpeedDownGameObject.SetActive(true);
			if(monsterSpeedUpGameObject)
				monsterSpeedUpGameObject.SetActive(false);
			if(playerSpeedDownGameObject)
				playerSpeedDownGameObject.SetActive(false);
			if(playerSpeedUpGameObject)
				playerSpeedUpGameObject.SetActive(false);
			break;
		case ItemType.MonsterSpeedUp:
			if (blockKillGameObject)
				blockKillGameObject.SetActive (false);
			if(coinGameObject)
				coinGameObject.SetActive(false);
			if(monsterSpeedDownGameObject)
				monsterSpeedDownGameObject.SetActive(false);
			if(monsterSpeedUpGameObject)
				monsterSpeedUpGameObject.SetActive(true);
			if(playerSpeedDownGameObject)
				playerSpeedDownGameObject.SetActive(false);
			if(playerSpeedUpGameObject)
				playerSpeedUpGameObject.SetActive(false);
			break;
		case ItemType.PlayerSpeedDown:
			if (blockKillGameObject)
				blockKillGameObject.SetActive (false);
			if(coinGameObject)
				coinGameObject.SetActive(false);
			if(monsterSpeedDownGameObject)
				monsterSpeedDownGameObject.SetActive(false);
			if(monsterSpeedUpGameObject)
				monsterSpeedUpGameObject.SetActive(false);
			if(playerSpeedDownGameObject)
				playerSpeedDownGameObject.SetActive(true);
			if(playerSpeedUpGameObject)
				playerSpeedUpGameObject.SetActive(false);
			break;
		case ItemType.PlayerSpeedUp:
			if (blockKillGameObject)
				blockKillGameObject.SetActive (false);
			if(coinGameObject)
				coinGameObject.SetActive(false);
			if(monsterSpeedDownGameObject)
				monsterSpeedDownGameObject.SetActive(false);
			if(monsterSpeedUpGameObject)
				monsterSpeedUpGameObject.SetActive(false);
			if(playerSpeedDownGameObject)
				playerSpeedDownGameObject.SetActive(false);
			if(playerSpeedUpGameObject)
				playerSpeedUpGameObject.SetActive(true);
			break;
		default:
			if (blockKillGameObject)
				blockKillGameObject.SetActive (false);
			if(coinGameObject)
				coinGameObject.SetActive(false);
			if(monsterSpeedDownGameObject)
				monsterSpeedDownGameObject.SetActive(false);
			if(monsterSpeedUpGameObject)
				monsterSpeedUpGameObject.SetActive(false);
			if(playerSpeedDownGameObject)
				playerSpeedDownGameObject.SetActive(false);
			if(playerSpeedUpGameObject)
				playerSpeedUpGameObject.SetActive(false);
			break;
		}
	}

	private void Update () {
	}

	/// <summary>
	/// Unity calls this when the mouse is pressed and released over this collider.
	/// </summary>
	private void OnMouseUpAsButton(){
		switch (itemType) {
		// BlockKill applies no effect here, but it still decrements count and deactivates the item
		// below.
		case ItemType.BlockKill:
			break;
		case ItemType.Coin:
			// Example: with coin at 100, a click raises publicThing.Coin from 250 to 350.
			publicThing.Coin += coin;
			break;
		case ItemType.MonsterSpeedDown:
			monster_up.speedUpTime = -1f;
			monster_up.speedDownTime = monsterSpeedDownTime;
			break;
		case ItemType.MonsterSpeedUp:
			monster_up.speedUpTime = monsterSpeedUpTime;
			monster_up.speedDownTime = -1f;
			break;
		case ItemType.PlayerSpeedDown:
			player_Up.speedUpTime = -1f;
			player_Up.speedDownTime = playerSpeedDownTime;
			break;
		case ItemType.PlayerSpeedUp:
			player_Up.speedUpTime = playerSpeedUpTime;
			player_Up.speedDownTime = -1f;
			break;
		default :
			break;
		}
		count--;
		// Deactivated rather than destroyed, so ItemCreate drops it again later with a rerolled type.
		gameObject.SetActive (false);
	}

	#endregion
}
