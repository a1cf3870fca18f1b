/*
 * Handles anything that enters this trigger. The Player plays this object's AudioSource when
 * muteSound is 1, and then scene index 3 loads after half a second. Any other collider is
 * destroyed, through its parent object if it has one.
 */
using UnityEngine;
using System.Collections;

public class DestroyerScript : MonoBehaviour {

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="Player")
		{	

		if(PlayerPrefs.GetInt("muteSound")==1)
		{
			AudioSource collision_ding=(AudioSource) gameObject.GetComponent(typeof(AudioSource));

			collision_ding.Play();
		}


		StartCoroutine(WaitAndMove(0.5f));

		}
		else{

		if(other.gameObject.transform.parent!=null)
		
				{
					   Destroy(other.gameObject.transform.parent.gameObject);

				}
		else
				{
						Destroy(other.gameObject);
				}

	}

	}


	IEnumerator WaitAndMove(float delay)
	{
		yield return new WaitForSeconds(delay);

		Application.LoadLevel(3);
	}
}
