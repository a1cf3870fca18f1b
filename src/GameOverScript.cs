/*
 * Runs the game-over screen. Start reads the saved Score, keeps or replaces the stored HighScore,
 * and shows both values in GUIText. Clicking retry loads scene 0 and clicking exit quits; any
 * release restores both button textures.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {

	private int score =0;
	private int HighScore=0;
	public GUISkin theSkin;

	public Texture2D Retry;
	public Texture2D Retry_hover;
	public Texture2D Exit;
	public Texture2D Exit_hover;

	public GUIText Score;
	public GUIText highScore ;

	private bool Retry_click;
	private bool Exit_click;

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("muteMusic")==1)
		{

			GameObject.FindGameObjectWithTag("MainCamera").audio.Play();

		}

		score=PlayerPrefs.GetInt("Score");

		// The strict comparison keeps the stored best only when it beats the new score. A tie or a
		// new best writes the new score back; with 40 stored and a score of 40, 40 is written
		// again.
		if(PlayerPrefs.GetInt("HighScore") > score)
			{
				
				HighScore =PlayerPrefs.GetInt("HighScore");
			}
		else
			{
				PlayerPrefs.SetInt("HighScore",score);
				HighScore=score;
			}

		// The font scales with screen width: 1280 × 0.03 = 38.4, truncated to size 38.
		Score.fontSize=(int)(Screen.width * 0.03f);
		Score.text="Score: "+score;
		
		highScore.fontSize=(int)(Screen.width * 0.03f);
		highScore.text="High Score: "+HighScore;
	
	}
	
	// Update is called once per frame
	void Update () {

		RaycastHit hit;
		Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
		
		if(Input.GetMouseButtonDown (0))
		{
			if(Physics.Raycast (ray,out hit))
			{				

				if(hit.collider.tag=="retry")
				{

					GameObject.FindGameObjectWithTag("retry").renderer.material.mainTexture=Retry_hover;
					Application.LoadLevel(0);
					DontDestroyOnLoad(GameObject.Find("myMusic"));

				}

				if(hit.collider.tag=="exit")
				{

					GameObject.FindGameObjectWithTag("exit").renderer.material.mainTexture=Exit_hover;
					Application.Quit();
				}
				
			}
		}

		if(Input.GetMouseButtonUp (0))
		{

			GameObject.FindGameObjectWithTag("exit").renderer.material.mainTexture=Exit;
			GameObject.FindGameObjectWithTag("retry").renderer.material.mainTexture=Retry;

		}

	
	}

	void OnGUI(){

	}

}
