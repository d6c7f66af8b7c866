/// <summary>
/// Six item kinds, numbered from zero in declared order, speed changes first.
/// </summary>
public enum ItemType {
	MonsterSpeedUp,
	MonsterSpeedDown,
	PlayerSpeedUp,
	PlayerSpeedDown,
	Coin,
	BlockKill,
}
