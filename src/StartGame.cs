/*
 * Runs the main menu: it seeds saved settings on first launch, sets the music and sound checkboxes
 * from them, and handles clicks by raycasting from the mouse into the scene. Clicks on tagged
 * objects toggle and save a checkbox, load scene 1, or move the three buttons aside and ease a
 * settings or developer panel into place, and cancel brings the buttons back. The three click
 * flags decide which panel animation Update runs each frame, and the hide flags set there stop
 * button clicks while a panel is open.
 */
using UnityEngine;

public class StartGame : MonoBehaviour {

	public Texture2D StartGame_btn;
	public Texture2D StartGame_hover;
	public Texture2D Setting_btn;
	public Texture2D Setting_hover;
	public Texture2D Developer_btn;
	public Texture2D Developer_hover;
	public Texture2D chkImage;
	public Texture2D unchkImage;
	public GUISkin theSkin;
	public GUIStyle StartGame_btn_Style;
	public GUIStyle Setting_btn_Style;
	public GUIStyle Developer_btn_Style;
	public Transform Setting_Box;
	public Transform Developer_Box;
	
	private bool settingBtn_click;
	private bool developerBtn_click;
	private bool cancelBtn_click;
	public int ifFirstTime = 1;

	private bool hide_settingBtn;
	private bool hide_startBtn;
	private bool hide_developerBtn;
	/// <summary>
	/// Saved on/off values read in Start; 1 means checked and, for music, playing.
	/// </summary>
	public int muteMusic;
	public int muteSound;
	// Use this for initialization
	void Start () {
		// Every checkbox click stores "no" here, so these defaults are written only until the
		// player first changes a setting. Until then both settings start at 1, and HighScore is
		// written back with its current value, or with 0 when it reads as 0.
		if(PlayerPrefs.GetString("ifFirstTime") == "no")
		{
			
		}
		
		else
		{
			PlayerPrefs.SetInt("muteMusic", 1);
			PlayerPrefs.SetInt("muteSound", 1);
			if(PlayerPrefs.GetInt("HighScore") != 0)
			{
				PlayerPrefs.SetInt("HighScore", PlayerPrefs.GetInt("HighScore"));
			}
			
			else
			{
				
				PlayerPrefs.SetInt("HighScore", 0);
			}
		}
		
		muteSound = PlayerPrefs.GetInt ("muteSound");
		
		if(muteSound == 0  )
		{
			GameObject.FindGameObjectWithTag("check_sound").renderer.material.mainTexture = unchkImage;
			
		}
		else
		{
			GameObject.FindGameObjectWithTag("check_sound").renderer.material.mainTexture = chkImage;
			
			
		}
		
		
		muteMusic = PlayerPrefs.GetInt ("muteMusic");
		if(muteMusic == 0  )
		{
			GameObject.FindGameObjectWithTag("check_music").renderer.material.mainTexture = unchkImage;
		
		}
		else
		{
			GameObject.FindGameObjectWithTag("check_music").renderer.material.mainTexture = chkImage;
			GameObject.Find("myMusic").audio.Play ();
			
		}
		
		
		// Home layout: the three buttons stacked at x 0, y 2, 0 and -2.
		GameObject.FindGameObjectWithTag("start").transform.position = new Vector3(0,2,-1.5f);
		GameObject.FindGameObjectWithTag("setting").transform.position = new Vector3(0,0,-1.5f);
		GameObject.FindGameObjectWithTag("developer").transform.position = new Vector3(0,-2,-1.5f);
	}

	// Update is called once per frame

	void Update () {
		var ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		RaycastHit hit;
		
		
		// Only a left click that hits a collider is handled, and each tag check below runs on its
		// own.
		if (Input.GetMouseButtonDown(0) && Physics.Raycast (ray, out hit)) {

			if(hit.collider.tag == "check_music")
			{
				// The current texture serves as the checkbox state, so the saved value and the
				// texture must always be changed together.
				if(GameObject.FindGameObjectWithTag("check_music").renderer.material.mainTexture == unchkImage)
				{
					GameObject.FindGameObjectWithTag("check_music").renderer.material.mainTexture = chkImage;
					PlayerPrefs.SetInt("muteMusic", 1);
					PlayerPrefs.SetString("ifFirstTime", "no");
					
					GameObject.Find("myMusic").audio.Play ();
					
					
				}
				
				else
				{
					GameObject.FindGameObjectWithTag("check_music").renderer.material.mainTexture = unchkImage;
					PlayerPrefs.SetInt("muteMusic",0);
					PlayerPrefs.SetString("ifFirstTime", "no");
					
					GameObject.Find("myMusic").audio.Stop ();
					
				}
			}
			
			
			if(hit.collider.tag == "check_sound")
			
			{
				if(GameObject.FindGameObjectWithTag("check_sound").renderer.material.mainTexture == unchkImage)
				{
					GameObject.FindGameObjectWithTag("check_sound").renderer.material.mainTexture = chkImage;
					PlayerPrefs.SetString("ifFirstTime", "no");
					PlayerPrefs.SetInt("muteSound", 1);
					
				}
				
				else
				{
					GameObject.FindGameObjectWithTag("check_sound").renderer.material.mainTexture = unchkImage;
					PlayerPrefs.SetString("ifFirstTime", "no");
					PlayerPrefs.SetInt("muteSound", 0);
				}
			}

			
			
			
			
			if(hit.collider.tag == "cancel")
			{
				GameObject.FindGameObjectWithTag("start").transform.position = new Vector3(0,2,-1.5f);
				GameObject.FindGameObjectWithTag("setting").transform.position = new Vector3(0,0,-1.5f);
				GameObject.FindGameObjectWithTag("developer").transform.position = new Vector3(0,-2,-1.5f);
				
				cancelBtn_click = true;
				settingBtn_click = false;
				developerBtn_click = false;
			}
			
			// The hide flags are set in the panel blocks further down, so while a panel is open
			// the three buttons ignore clicks.
			if(!hide_startBtn)
			if(hit.collider.tag == "start")
			{
				GameObject.FindGameObjectWithTag("start").renderer.material.mainTexture = StartGame_hover;
				Application.LoadLevel(1);
				

			}
			
			
			if(!hide_settingBtn)
			if(hit.collider.tag == "setting")
			{
				// Moves the buttons out to x 14 while a panel is shown.
				GameObject.FindGameObjectWithTag("start").transform.position = new Vector3(14,0.25f,-1.5f);
				GameObject.FindGameObjectWithTag("setting").transform.position = new Vector3(14,0,-1.5f);
				GameObject.FindGameObjectWithTag("developer").transform.position = new Vector3(14,-0.25f,-1.5f);
				
				settingBtn_click = true;
				cancelBtn_click = false;
				developerBtn_click = false;
			}
			
			
			if(!hide_developerBtn)
			if(hit.collider.tag == "developer")
			{
				GameObject.FindGameObjectWithTag("start").transform.position = new Vector3(14,0.25f,-1.5f);
				GameObject.FindGameObjectWithTag("setting").transform.position = new Vector3(14,0,-1.5f);
				GameObject.FindGameObjectWithTag("developer").transform.position = new Vector3(14,-0.25f,-1.5f);
				
				developerBtn_click = true;
				cancelBtn_click = false;
				settingBtn_click = false;
			}
			
			
			
		}
		
		if(settingBtn_click == true)
		{
			
			// Lerp by deltaTime times 4 moves the panel a fraction of the remaining distance each
			// frame, about 0.067 at 60 frames per second, so it eases in and never stops updating
			// while the flag stays set.
			Setting_Box.position = Vector3.Lerp(Setting_Box.position, new Vector3(0f,0f,-2f), Time.deltaTime* 4.0f);
			hide_settingBtn = true; hide_startBtn = true;hide_developerBtn = true;
			
		}
		
		if(developerBtn_click == true)
		{
			Developer_Box.position = Vector3.Lerp(Developer_Box.position, new Vector3(0f,0f,-2f), Time.deltaTime* 4.0f);
			hide_settingBtn = true; hide_startBtn = true;hide_developerBtn = true;
			
		}
		
		if(cancelBtn_click == true)
		{
			// cancelBtn_click stays true until another button is clicked, so both panels keep
			// easing back toward (0, 9) and (-14, 0) at the slower rate of 3.
			Setting_Box.position = Vector3.Lerp(Setting_Box.position, new Vector3(0f,9f,-2f), Time.deltaTime* 3.0f);
			Developer_Box.position = Vector3.Lerp(Developer_Box.position, new Vector3(-14f,0f,-2f), Time.deltaTime* 3.0f);
			hide_settingBtn = false; hide_startBtn = false;hide_developerBtn = false;
		}
		
		
		
	}

	void OnGUI()
	{
	}
}
