/*
 * Sets up and runs a level from the camera. Start reads the saved theme name, gives both
 * background objects the matching texture, and turns on the nine tagged walls of that theme while
 * turning off the other two sets. Start also starts the camera's music when the saved muteMusic
 * value is 1. Update holds the game frozen until the tap-to-start object is clicked, then makes
 * the camera follow the player. After that, clicks on the pause and play objects swap their depth,
 * freeze or resume time, and pause or restart the music.
 */
using UnityEngine;

public class CameraRunnerScript : MonoBehaviour {

	public Transform player;
	/// <summary>
	/// Stays false until the tap-to-start object is clicked, so clicks on pause or play before then
	/// do nothing.
	/// </summary>
	bool taptostart;
	public GUISkin theSkin;
	public Texture2D Play;
	public Texture2D Pause;
	public Texture2D bgTexture_Snow;
	public Texture2D bgTexture_Desert;
	public Texture2D bgTexture_Forest;
	public Texture2D Track_Snow;
	public Texture2D Track_Desert;
	public Texture2D Track_Forest;
	public GameObject bg1;
	public GameObject bg2;
	/// <summary>
	/// The nine fields are only scratch handles, reassigned in every group below; after Start they
	/// hold whichever set was handled last, the "_s" walls.
	/// </summary>
	GameObject trk1;
	GameObject trk2;
	GameObject trk3;
	GameObject trk4;
	GameObject trk5;
	GameObject trk6;
	GameObject trk7;
	GameObject trk8;
	GameObject trk9;
	int muteSound;
	int muteMusic;
	bool buttVisible = true;
	/// <summary>
	/// Starts true, so Update keeps Time.timeScale at 0 from the first frame until the tap-to-start
	/// click clears it.
	/// </summary>
	bool gamePause= true;
	public bool isPlay = true;
	void Start () {

		// Themes come in pairs: 1 and 4 use forest, 2 and 5 snow, 3 and 6 desert. With any other
		// name or no saved name, no block runs and the backgrounds and walls keep their scene
		// state.
		if( PlayerPrefs.GetString("themeName") == "Theme1" || PlayerPrefs.GetString("themeName") == "Theme4")
		{	
			bg1.renderer.material.mainTexture = bgTexture_Forest;
			bg2.renderer.material.mainTexture = bgTexture_Forest;
			// Forest uses the "_f" walls, so those nine are turned on and the "_d" and "_s" sets
			// are turned off.
			trk1= GameObject.FindGameObjectWithTag("wall1_f");
			trk1.SetActive(true);
			trk2= GameObject.FindGameObjectWithTag("wall2_f");
			trk2.SetActive(true);
			trk3= GameObject.FindGameObjectWithTag("wall3_f");
			trk3.SetActive(true);
			trk4= GameObject.FindGameObjectWithTag("wall4_f");
			trk4.SetActive(true);
			trk5= GameObject.FindGameObjectWithTag("wall5_f");
			trk5.SetActive(true);
			trk6= GameObject.FindGameObjectWithTag("wall6_f");
			trk6.SetActive(true);
			trk7= GameObject.FindGameObjectWithTag("wall7_f");
			trk7.SetActive(true);
			trk8= GameObject.FindGameObjectWithTag("wall8_f");
			trk8.SetActive(true);
			trk9= GameObject.FindGameObjectWithTag("wall9_f");
			trk9.SetActive(true);

			trk1= GameObject.FindGameObjectWithTag("wall1_d");
			trk1.SetActive(false);
			trk2= GameObject.FindGameObjectWithTag("wall2_d");
			trk2.SetActive(false);
			trk3= GameObject.FindGameObjectWithTag("wall3_d");
			trk3.SetActive(false);
			trk4= GameObject.FindGameObjectWithTag("wall4_d");
			trk4.SetActive(false);
			trk5= GameObject.FindGameObjectWithTag("wall5_d");
			trk5.SetActive(false);
			trk6= GameObject.FindGameObjectWithTag("wall6_d");
			trk6.SetActive(false);
			trk7= GameObject.FindGameObjectWithTag("wall7_d");
			trk7.SetActive(false);
			trk8= GameObject.FindGameObjectWithTag("wall8_d");
			trk8.SetActive(false);
			trk9= GameObject.FindGameObjectWithTag("wall9_d");
			trk9.SetActive(false);

			trk1= GameObject.FindGameObjectWithTag("wall1_s");
			trk1.SetActive(false);
			trk2= GameObject.FindGameObjectWithTag("wall2_s");
			trk2.SetActive(false);
			trk3= GameObject.FindGameObjectWithTag("wall3_s");
			trk3.SetActive(false);
			trk4= GameObject.FindGameObjectWithTag("wall4_s");
			trk4.SetActive(false);
			trk5= GameObject.FindGameObjectWithTag("wall5_s");
			trk5.SetActive(false);
			trk6= GameObject.FindGameObjectWithTag("wall6_s");
			trk6.SetActive(false);
			trk7= GameObject.FindGameObjectWithTag("wall7_s");
			trk7.SetActive(false);
			trk8= GameObject.FindGameObjectWithTag("wall8_s");
			trk8.SetActive(false);
			trk9= GameObject.FindGameObjectWithTag("wall9_s");
			trk9.SetActive(false);
		}

		if( PlayerPrefs.GetString("themeName") == "Theme2" || PlayerPrefs.GetString("themeName") == "Theme5")
		{	
			// Snow turns on only the "_s" walls and turns off the "_f" and "_d" sets.
			bg1.renderer.material.mainTexture = bgTexture_Snow;
			bg2.renderer.material.mainTexture = bgTexture_Snow;
			
			trk1= GameObject.FindGameObjectWithTag("wall1_f");
			trk1.SetActive(false);
			trk2= GameObject.FindGameObjectWithTag("wall2_f");
			trk2.SetActive(false);
			trk3= GameObject.FindGameObjectWithTag("wall3_f");
			trk3.SetActive(false);
			trk4= GameObject.FindGameObjectWithTag("wall4_f");
			trk4.SetActive(false);
			trk5= GameObject.FindGameObjectWithTag("wall5_f");
			trk5.SetActive(false);
			trk6= GameObject.FindGameObjectWithTag("wall6_f");
			trk6.SetActive(false);
			trk7= GameObject.FindGameObjectWithTag("wall7_f");
			trk7.SetActive(false);
			trk8= GameObject.FindGameObjectWithTag("wall8_f");
			trk8.SetActive(false);
			trk9= GameObject.FindGameObjectWithTag("wall9_f");
			trk9.SetActive(false);

			trk1= GameObject.FindGameObjectWithTag("wall1_d");
			trk1.SetActive(false);
			trk2= GameObject.FindGameObjectWithTag("wall2_d");
			trk2.SetActive(false);
			trk3= GameObject.FindGameObjectWithTag("wall3_d");
			trk3.SetActive(false);
			trk4= GameObject.FindGameObjectWithTag("wall4_d");
			trk4.SetActive(false);
			trk5= GameObject.FindGameObjectWithTag("wall5_d");
			trk5.SetActive(false);
			trk6= GameObject.FindGameObjectWithTag("wall6_d");
			trk6.SetActive(false);
			trk7= GameObject.FindGameObjectWithTag("wall7_d");
			trk7.SetActive(false);
			trk8= GameObject.FindGameObjectWithTag("wall8_d");
			trk8.SetActive(false);
			trk9= GameObject.FindGameObjectWithTag("wall9_d");
			trk9.SetActive(false);

			trk1= GameObject.FindGameObjectWithTag("wall1_s");
			trk1.SetActive(true);
			trk2= GameObject.FindGameObjectWithTag("wall2_s");
			trk2.SetActive(true);
			trk3= GameObject.FindGameObjectWithTag("wall3_s");
			trk3.SetActive(true);
			trk4= GameObject.FindGameObjectWithTag("wall4_s");
			trk4.SetActive(true);
			trk5= GameObject.FindGameObjectWithTag("wall5_s");
			trk5.SetActive(true);
			trk6= GameObject.FindGameObjectWithTag("wall6_s");
			trk6.SetActive(true);
			trk7= GameObject.FindGameObjectWithTag("wall7_s");
			trk7.SetActive(true);
			trk8= GameObject.FindGameObjectWithTag("wall8_s");
			trk8.SetActive(true);
			trk9= GameObject.FindGameObjectWithTag("wall9_s");
			trk9.SetActive(true);
		}
		
		if( PlayerPrefs.GetString("themeName") == "Theme3" || PlayerPrefs.GetString("themeName") == "Theme6")
		{	
			// Desert turns on only the "_d" walls and turns off the "_f" and "_s" sets.
			bg1.renderer.material.mainTexture = bgTexture_Desert;
			bg2.renderer.material.mainTexture = bgTexture_Desert;
			
			trk1= GameObject.FindGameObjectWithTag("wall1_f");
			trk1.SetActive(false);
			trk2= GameObject.FindGameObjectWithTag("wall2_f");
			trk2.SetActive(false);
			trk3= GameObject.FindGameObjectWithTag("wall3_f");
			trk3.SetActive(false);
			trk4= GameObject.FindGameObjectWithTag("wall4_f");
			trk4.SetActive(false);
			trk5= GameObject.FindGameObjectWithTag("wall5_f");
			trk5.SetActive(false);
			trk6= GameObject.FindGameObjectWithTag("wall6_f");
			trk6.SetActive(false);
			trk7= GameObject.FindGameObjectWithTag("wall7_f");
			trk7.SetActive(false);
			trk8= GameObject.FindGameObjectWithTag("wall8_f");
			trk8.SetActive(false);
			trk9= GameObject.FindGameObjectWithTag("wall9_f");
			trk9.SetActive(false);

			trk1= GameObject.FindGameObjectWithTag("wall1_d");
			trk1.SetActive(true);
			trk2= GameObject.FindGameObjectWithTag("wall2_d");
			trk2.SetActive(true);
			trk3= GameObject.FindGameObjectWithTag("wall3_d");
			trk3.SetActive(true);
			trk4= GameObject.FindGameObjectWithTag("wall4_d");
			trk4.SetActive(true);
			trk5= GameObject.FindGameObjectWithTag("wall5_d");
			trk5.SetActive(true);
			trk6= GameObject.FindGameObjectWithTag("wall6_d");
			trk6.SetActive(true);
			trk7= GameObject.FindGameObjectWithTag("wall7_d");
			trk7.SetActive(true);
			trk8= GameObject.FindGameObjectWithTag("wall8_d");
			trk8.SetActive(true);
			trk9= GameObject.FindGameObjectWithTag("wall9_d");
			trk9.SetActive(true);

			trk1= GameObject.FindGameObjectWithTag("wall1_s");
			trk1.SetActive(false);
			trk2= GameObject.FindGameObjectWithTag("wall2_s");
			trk2.SetActive(false);
			trk3= GameObject.FindGameObjectWithTag("wall3_s");
			trk3.SetActive(false);
			trk4= GameObject.FindGameObjectWithTag("wall4_s");
			trk4.SetActive(false);
			trk5= GameObject.FindGameObjectWithTag("wall5_s");
			trk5.SetActive(false);
			trk6= GameObject.FindGameObjectWithTag("wall6_s");
			trk6.SetActive(false);
			trk7= GameObject.FindGameObjectWithTag("wall7_s");
			trk7.SetActive(false);
			trk8= GameObject.FindGameObjectWithTag("wall8_s");
			trk8.SetActive(false);
			trk9= GameObject.FindGameObjectWithTag("wall9_s");
			trk9.SetActive(false);
		}

		// Music plays only when muteMusic is exactly 1; any other value, including an unset key,
		// leaves it silent.
		if( PlayerPrefs.GetInt("muteMusic") == 1 )
		{
			GameObject.FindGameObjectWithTag("MainCamera").audio.Play();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Time.timeScale is set again every frame from gamePause, so the timeScale writes in the
		// click branches below only hold for the rest of this frame.
		if (gamePause)
		{
			Time.timeScale = 0.0f;
		}
		else
		{
			Time.timeScale = 1.0f;
			// The camera stays 6 units ahead of the player at a fixed height and depth; a player
			// at x 10 puts the camera at (16, 0, -10).
			transform.position = new Vector3( player.position.x+6.0f, 0.0f ,-10.0f);
		}
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit;
		// Only the frame the left button goes down counts, and only when the ray from the cursor
		// hits a collider; the tag of that collider picks the branch.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast(ray,out hit))
		{
			if (hit.collider.tag == "taptostart")
			{
				// The tap-to-start object is hidden and the game resumes at once, with the camera
				// moved to the player this same frame rather than waiting for the next Update.
				GameObject.FindGameObjectWithTag("taptostart").SetActive(false);
				Time.timeScale = 1.0f;
				transform.position = new Vector3( player.position.x+6.0f, 0.0f ,-10.0f);
				taptostart = true;
				gamePause = false;
				
			}

			// Pausing puts the play object at depth 1 and the pause object at depth 2, both at
			// play's x and y. The play object is then nearer the camera and gets the next click.
			if(hit.collider.tag == "pause" && taptostart)
			{
				GameObject.FindGameObjectWithTag("play").transform.position = new Vector3(GameObject.FindGameObjectWithTag("play").transform.position.x , GameObject.FindGameObjectWithTag("play").transform.position.y ,1);
				GameObject.FindGameObjectWithTag("pause").transform.position = new Vector3(GameObject.FindGameObjectWithTag("play").transform.position.x , GameObject.FindGameObjectWithTag("play").transform.position.y ,2);
				// gamePause keeps time at 0 in later frames, and the camera's music is paused
				// rather than stopped.
				Time.timeScale = 0f;
				GameObject.FindGameObjectWithTag("MainCamera").audio.Pause();
				gamePause = true;
				
			}
			// Resuming reverses the depths so the pause object is nearer again. This branch cannot
			// also run in the frame of a pause click, because the hit collider has only one tag.
			if( hit.collider.tag == "play" && taptostart)
			{
				GameObject.FindGameObjectWithTag("play").transform.position = new Vector3(GameObject.FindGameObjectWithTag("play").transform.position.x , GameObject.FindGameObjectWithTag("play").transform.position.y ,2);
				GameObject.FindGameObjectWithTag("pause").transform.position = new Vector3(GameObject.FindGameObjectWithTag("play").transform.position.x , GameObject.FindGameObjectWithTag("play").transform.position.y ,1);
				Time.timeScale = 1f;
				gamePause = false;
				// Music comes back only under the same muteMusic check used in Start.
				if( PlayerPrefs.GetInt("muteMusic") == 1 )
				{
					GameObject.FindGameObjectWithTag("MainCamera").audio.Play();
				}
			}
		}
	}
}
