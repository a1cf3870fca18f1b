/*
 * Penalty pickup: on a Player trigger it plays the CoinMinusSound object's audio when muteSound is
 * 1, spawns coinEffect2 at Character, subtracts 5 from the camera's HUDScript score and destroys
 * itself.
 */
using UnityEngine;

public class PowerdownScript : MonoBehaviour {

	private HUDScript hud;
	private GameObject CoinMinus_Sound;

	// Use this for initialization
	void Start () {
	
		CoinMinus_Sound =GameObject.Find("CoinMinusSound");
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		Debug.Log("other.tag2"+other.tag);

		if(other.tag=="Player")
		{
			
			if(PlayerPrefs.GetInt("muteSound")==1)
				{
					CoinMinus_Sound.audio.volume=1;
					CoinMinus_Sound.audio.Play();
				}

			Instantiate(coinEffect2,GameObject.Find("Character").transform.position,Quaternion.identity);
			hud=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HUDScript>();
			hud.DecreaseScore(5);

			Destroy(gameObject);
			
		}
	}


	public Transform coinEffect2;
}
