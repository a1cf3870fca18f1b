/*
 * Repeatedly spawns a random prefab at this object's position, choosing the prefab set from the
 * saved theme name and rescheduling itself after a random delay. Start records the start time,
 * switches off the SpawnScript on two other spawner objects and fires the first Spawn. Each later
 * Spawn switches those spawners back on once the elapsed time reaches 10 and then 30 seconds, so
 * more spawn points join as play goes on.
 */
using UnityEngine;
using System;

public class SpawnScript : MonoBehaviour
{
	public GameObject[] obj;
	public GameObject[] obj_desert;
	public GameObject[] obj_forest;
	/// <summary>
	/// Needs at least three entries; indices 1 and 2 are the spawners switched off in Start and
	/// switched on again by Spawn.
	/// </summary>
	public GameObject[] ground_spawn;
	DateTime startTime;
	DateTime timeNow;

	public GameObject[] startTrack;

	/// <summary>
	/// Bounds of the delay between spawns, in seconds; the float Random.Range can return either
	/// bound, so the defaults give delays from 1 to 2 seconds.
	/// </summary>
	public float spawnMin = 1f;
	public float spawnMax = 2f;
	
	void Start()
	{
		startTime = System.DateTime.Now;
		ground_spawn [1].GetComponent<SpawnScript> ().enabled = false;
		ground_spawn [2].GetComponent<SpawnScript> ().enabled = false;
		Spawn();
	}



	void Spawn()
	{
		timeNow = System.DateTime.Now;
		TimeSpan difference = timeNow.Subtract(startTime);
		
		// Theme1 and Theme4 draw from obj_forest, Theme2 and Theme5 from obj, and Theme3 and
		// Theme6 from obj_desert. Any other saved name spawns nothing, but the call at the end
		// still reschedules. The int Random.Range excludes its upper bound, so the index stays
		// inside the array, and an empty array throws.
		if (PlayerPrefs.GetString ("themeName") == "Theme1" || PlayerPrefs.GetString ("themeName") == "Theme4") {
						if (difference.Seconds < 10) {
								Instantiate (obj_forest [UnityEngine.Random.Range (0, obj_forest.Length)], transform.position, Quaternion.identity);
						} else if (difference.Seconds < 30) {
								if (!ground_spawn [1].GetComponent<SpawnScript> ().enabled) {
										ground_spawn [1].GetComponent<SpawnScript> ().enabled = true;								}
								Instantiate (obj_forest [UnityEngine.Random.Range (0, obj_forest.Length)], transform.position, Quaternion.identity);
						} else {
								if (!ground_spawn [2].GetComponent<SpawnScript> ().enabled) {
										ground_spawn [2].GetComponent<SpawnScript> ().enabled = true;								}
								Instantiate (obj_forest [UnityEngine.Random.Range (0, obj_forest.Length)], transform.position, Quaternion.identity);
						}
				}
		if (PlayerPrefs.GetString ("themeName") == "Theme2" || PlayerPrefs.GetString ("themeName") == "Theme5") {
						if (difference.Seconds < 10) {
								Instantiate (obj [UnityEngine.Random.Range (0, obj.Length)], transform.position, Quaternion.identity);
						} else if (difference.Seconds < 30) {
								if (!ground_spawn [1].GetComponent<SpawnScript> ().enabled) {
										ground_spawn [1].GetComponent<SpawnScript> ().enabled = true;								}
								Instantiate (obj [UnityEngine.Random.Range (0, obj.Length)], transform.position, Quaternion.identity);
						} else {
								if (!ground_spawn [2].GetComponent<SpawnScript> ().enabled) {
										ground_spawn [2].GetComponent<SpawnScript> ().enabled = true;								}
								Instantiate (obj [UnityEngine.Random.Range (0, obj.Length)], transform.position, Quaternion.identity);
						}
				}

				if (PlayerPrefs.GetString ("themeName") == "Theme3" || PlayerPrefs.GetString ("themeName") == "Theme6") {
						if (difference.Seconds < 10) {
								Instantiate (obj_desert [UnityEngine.Random.Range (0, obj_desert.Length)], transform.position, Quaternion.identity);
						} else if (difference.Seconds < 30) {
								if (!ground_spawn [1].GetComponent<SpawnScript> ().enabled) {
										ground_spawn [1].GetComponent<SpawnScript> ().enabled = true;								}
								Instantiate (obj_desert [UnityEngine.Random.Range (0, obj_desert.Length)], transform.position, Quaternion.identity);
						} else {
								if (!ground_spawn [2].GetComponent<SpawnScript> ().enabled) {
										ground_spawn [2].GetComponent<SpawnScript> ().enabled = true;
								}
								Instantiate (obj_desert [UnityEngine.Random.Range (0, obj_desert.Length)], transform.position, Quaternion.identity);
						}
				}
		
		// Spawn schedules its own next run, so the single call from Start keeps the loop going.
		Invoke("Spawn", UnityEngine.Random.Range(spawnMin, spawnMax));
		
		
	}
	
	
}
