/*
 * Bonus pickup: on a Player trigger it plays the audio of the object tagged coinplus when
 * muteSound is 1, spawns coinEffect at the Player, adds 10 to the main camera's HUDScript score
 * and destroys itself. The sound object is looked up once in Start.
 */
using UnityEngine;

public class PowerupScript : MonoBehaviour {

	private HUDScript hud;
	private GameObject CoinPlus_Sound;
	// Use this for initialization
	void Start () {

		CoinPlus_Sound=	GameObject.FindGameObjectWithTag("coinplus");
	}

	void OnTriggerEnter2D(Collider2D other){

		Debug.Log("other.tag"+other.tag);

			if(other.tag=="Player")
			{

			if(PlayerPrefs.GetInt("muteSound")==1)
			{


				CoinPlus_Sound.audio.volume=1;
				CoinPlus_Sound.audio.Play();
			}

				GameObject player=GameObject.FindGameObjectWithTag("Player");

				Instantiate(coinEffect,player.transform.position,Quaternion.identity);

         		hud=GameObject.FindGameObjectWithTag("MainCamera").GetComponent<HUDScript>();

				hud.IncreaseScore(10);

				Destroy(this.gameObject);

			}
		
		}


	public Transform coinEffect;
}
