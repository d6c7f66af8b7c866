/*
 * Spawns falling copies of a prefab from a fixed pool created in Start, with beginCount of them
 * placed at random points in a box above this transform. Each Update moves active copies down at
 * their own random speed. Copies that enter a lower box are deactivated, and inactive slots whose
 * index is below Item.count are placed at the top again. A repeating coroutine raises Item.count,
 * capped at maxCount, after each random interval, so more pool slots become live over time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ItemCreate : MonoBehaviour
{
	[SerializeField]
	private GameObject item;

	/// <summary>
	/// World-space boxes filled in Start, where transform position and rotation have been applied;
	/// Update tests positions against die.
	/// </summary>
	private Bounds create;
	private Bounds die;

	[SerializeField]
	private int beginCount = 3;
	[SerializeField]
	private int maxCount = 10;
	[SerializeField]
	private float speedMin = 0.8f;
	[SerializeField]
	private float speedMax = 1.5f;
	[SerializeField]
	private float createIntervalRangeMin = 0.8f;
	[SerializeField]
	private float createIntervalRangeMax = 1.2f;
	[SerializeField]
	private Vector3 CreateAreaCenter = new Vector3(0, 10, 0);
	[SerializeField]
	private Vector3 CreateAreaSize = new Vector3(10, 5, 10);
	[SerializeField]
	private Vector3 DieAreaCenter = new Vector3(0, -10, 0);
	[SerializeField]
	private Vector3 DieAreaSize = new Vector3(10, 5, 10);

	/// <summary>
	/// Parallel lists indexed by pool slot, each holding maxCount entries after Start.
	/// </summary>
	private List<GameObject> items = new List<GameObject>();
	private List<bool> itemActives = new List<bool>();
	private List<float> speeds = new List<float>();

	void Start()
	{
		for (int i = 0; i < maxCount; i++)
		{
			GameObject newItem = Instantiate(item);
			newItem.SetActive(false);
			items.Add(newItem);
			itemActives.Add(false);
			speeds.Add(0);
		}

		// beginCount must not exceed maxCount, since CreateAtArea indexes the pool directly.
		for (int i = 0; i < beginCount; i++)
		{
			CreateAtArea(i);
		}

		create = new Bounds(transform.TransformPoint(CreateAreaCenter), transform.TransformDirection(CreateAreaSize));
		die = new Bounds(transform.TransformPoint(DieAreaCenter), transform.TransformDirection(DieAreaSize));

		// Random.Range(0, 101) yields 0 to 100, giving the interval in 1% steps; with 0.8 and 1.2,
		// a roll of 50 gives 1.0 seconds.
		StartCoroutine(WaitForCreate((createIntervalRangeMax - createIntervalRangeMin) * 0.01f * Random.Range(0, 101) + createIntervalRangeMin));
	}

	IEnumerator WaitForCreate(float time)
	{
		yield return new WaitForSeconds(time);
		if (Item.count < maxCount)
		{
			Item.count++;
		}
		// Each wait starts the next one, so the counter keeps rising until it reaches maxCount.
		StartCoroutine(WaitForCreate((createIntervalRangeMax - createIntervalRangeMin) * 0.01f * Random.Range(0, 101) + createIntervalRangeMin));
	}

	void Update()
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (items[i].active)
			{
				if (die.Contains(items[i].transform.position))
				{
					items[i].SetActive(false);
					itemActives[i] = false;
					speeds[i] = 0;
				}
				else
				{
					items[i].transform.position += Vector3.down * speeds[i] * Time.deltaTime;
				}
			}
			else if (!items[i].active && i < Item.count)
			{
				CreateAtArea(i);
			}
		}
	}

	void CreateAtArea(int index)
	{
		if (!items[index].active)
		{
			items[index].SetActive(true);
			itemActives[index] = true;
			// Offsets run from -50% to +50% of the box size; a size of 10 centred at 0 gives -5 to
			// 5.
			float worldX = transform.TransformDirection(CreateAreaSize).x * 0.01f * Random.Range(-50, 51) + transform.TransformPoint(CreateAreaCenter).x;
			float worldY = transform.TransformDirection(CreateAreaSize).y * 0.01f * Random.Range(-50, 51) + transform.TransformPoint(CreateAreaCenter).y;
			float worldZ = transform.TransformDirection(CreateAreaSize).z * 0.01f * Random.Range(-50, 51) + transform.TransformPoint(CreateAreaCenter).z;
			items[index].transform.position = new Vector3(worldX, worldY, worldZ);
			speeds[index] = (speedMax - speedMin) * 0.01f * Random.Range(0, 101) + speedMin;
		}
	}

	void OnDrawGizmosSelected()
	{
		Gizmos.DrawWireCube(transform.TransformPoint(CreateAreaCenter), transform.TransformDirection(CreateAreaSize));
		Gizmos.DrawWireCube(transform.TransformPoint(DieAreaCenter), transform.TransformDirection(DieAreaSize));
	}
}
