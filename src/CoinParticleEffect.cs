using UnityEngine;

/// <summary>
/// Coin pickup visual: it spawns the effect where the coin was and then removes the coin.
/// </summary>
public class CoinParticleEffect : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{

		//Triggers can't block movement so OnCollisionEnter doesn't work

		if(other.tag=="Player")
		{
	
		Instantiate(coinEffect,transform.position,transform.rotation);
		// The effect is instantiated before Destroy, so it keeps this object's position and
		// rotation.
		Destroy(gameObject);

		}

	}

	public Transform coinEffect;
}
