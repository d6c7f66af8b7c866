/*
 * Holds game-wide state in static fields behind plain get and set properties, so any script reads
 * and writes the same values without an instance and they persist across scene loads. Load picks
 * the scene chanceLevel opens, and Turn carries swipe codes from buildingMain's MobileInput to its
 * Update. Score, Floor and Level are changed by the player and block scripts. No setter checks its
 * value.
 */
using UnityEngine;

public class publicThing : MonoBehaviour {
	private static int score;
	private static int coin;
	private static int shop_coin;
	private static int floor;	
	private static int level;	
	private static int load;

	private static bool enableVibrate;
	private static float soundVolume;
	private static float bgmVolume;

	private static int turn;

	public static int Score {
		set {
			score = value;
		}
		get {
			return score;
		}
	}
	public static int Coin {
		set {
			coin = value;
		}
		get {
			return coin;
		}
	}
	public static int Shop_coin {
		set {
			shop_coin = value;
		}
		get {
			return shop_coin;
		}
	}
	public static int Floor {
		set {
			floor = value;
		}
		get {
			return floor;
		}
	}
	public static int Level {
		set {
			level = value;
		}
		get {
			return level;
		}
	}
	public static int Load {
		set {
			load = value;
		}
		get {
			return load;
		}
	}
			public static bool EnableVibrate {
				set {
					enableVibrate = value;
				}
				get {
					return enableVibrate;
				}
			}
			public static float SoundVolume {
				set {
					soundVolume = value;
				}
				get {
					return soundVolume;
				}
			}
			public static float BGMVolume {
				set {
					bgmVolume = value;
				}
				get {
					return bgmVolume;
				}
			}
			public static int Turn {
				set {
					turn = value;
				}
				get {
					return turn;
				}
			}
}
