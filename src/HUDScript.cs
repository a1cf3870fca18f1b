/*
 * Keeps a score that rises by one per second of play; pickups add or subtract whole amounts
 * through the public methods. OnDisable saves the truncated total to PlayerPrefs under Score.
 */
using UnityEngine;

public class HUDScript : MonoBehaviour {

	float playerScore=0;
	public GUISkin theSkin;

	// Update is called once per frame
	void Update () {

		playerScore +=Time.deltaTime;
	
	}

	public void IncreaseScore(int amount)
	{
		playerScore +=amount;
	}

	public void DecreaseScore(int amount)
	{
		
		playerScore -=amount;
	}

	void OnDisable() 
	{
		PlayerPrefs.SetInt("Score",(int)playerScore);
	}


	void OnGUI(){

		GUI.skin=theSkin;

		GUI.Label (new Rect(10,10,500,120),"<color=brown><size=40>Score: "+(int)playerScore+"</size></color>");

	
	}

}
