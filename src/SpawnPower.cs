/*
 * Instantiates a random obj_power prefab at its own position, then calls Spawn again after a
 * random delay between spawnMin and spawnMax seconds, repeating.
 */
using UnityEngine;

public class SpawnPower : MonoBehaviour {

	public GameObject[] obj_power;
	public float spawnMin =1f;
	public float spawnMax =2.5f;
	// Use this for initialization
	void Start () {

		Spawn();
	}
	
	void Spawn()
	{
		Instantiate(obj_power[Random.Range(0,obj_power.Length)],transform.position,Quaternion.identity);


		Invoke("Spawn",Random.Range(spawnMin,spawnMax));
	}
}
