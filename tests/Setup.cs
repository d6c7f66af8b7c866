/*
 * Base class for scene tests: the constructor resets the engine and zeroes static scores, counters
 * and speed timers so every test starts from the same state, and helpers create components on new
 * objects, step frames and trigger clicks.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		publicThing.Score = publicThing.Floor = publicThing.Level = publicThing.Load = publicThing.Turn = 0;
		Player.speedUpTime = Player.speedDownTime = monster_up.speedUpTime = monster_up.speedDownTime = 0;
		player_Up.speedUpTime = player_Up.speedDownTime = 0;
		Item.count = 0;
	}

	protected static T Make<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	protected static void Frames(int count, float seconds = 0.1f)
	{
		for (int i = 0; i < count; i++) Engine.Frame(seconds);
	}

	protected static void Click(Component button)
	{
		button.GetComponent<EventTriggerListener>().OnPointerClick(null);
	}
}
