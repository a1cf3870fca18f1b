/*
 * Runs a theme-picker carousel of six slide objects laid out 9 units apart, from x=-18 to x=27. On
 * the frame the left button goes down, Update casts a ray from the mouse into the 3D scene. If it
 * hits a theme slide, one of three theme names is stored in PlayerPrefs under themeName and scene
 * index 2 is loaded. If it hits the next or prev arrow, and enough time has passed, the slide at
 * one end jumps to the other end while iTween slides the other five by one slot. A mouse release
 * restores both arrow textures, and OnGUI draws the heading.
 */
using UnityEngine;
using System;

public class ChooseTheme : MonoBehaviour {

	/// <summary>
	/// Assigned to GUI.skin in OnGUI before the heading label is drawn.
	/// </summary>
	public GUISkin theSkin;
	public GUIStyle Prev_btn_Style;
	public GUIStyle Next_btn_Style;
	/// <summary>
	/// Normal and hover textures for the in-scene arrow objects tagged prev and next: a click on an
	/// arrow shows its hover texture, and any mouse release puts the normal ones back.
	/// </summary>
	public Texture2D Prev_btn;
	public Texture2D Prev_btn_hover;
	public Texture2D Next_btn;
	public Texture2D Next_btn_hover;
	/// <summary>
	/// Direction flags set by an arrow click; each wrap block tests its flag and clears it, so one
	/// click moves the row by at most one slot.
	/// </summary>
	private bool prevClick=false;
	private bool nextClick;

	/// <summary>
	/// Start and the arrow handlers index slides 0 to 5 directly, so the array needs at least six
	/// entries.
	/// </summary>
	public GameObject[] Slides;
	/// <summary>
	/// Time of the last accepted arrow click, compared in Update so that arrow clicks are accepted
	/// at least two seconds apart.
	/// </summary>
	private DateTime lastClickTime;
	/// <summary>
	/// Set on each click that hits a collider, to measure the gap since lastClickTime.
	/// </summary>
	private DateTime dateNow;

	// Use this for initialization
	void Start () {

		// The slots are 9 units apart, from -18 up to 27, with slide 2 at x=0; the arrow handlers
		// find the end slides by these two end values.
		Slides[0].transform.position=new Vector3(-18,0,0);
		Slides[1].transform.position=new Vector3(-9,0,0);
		Slides[2].transform.position=new Vector3(0,0,0);
		Slides[3].transform.position=new Vector3(9,0,0);
		Slides[4].transform.position=new Vector3(18,0,0);
		Slides[5].transform.position=new Vector3(27,0,0);

		// Music plays only when the stored muteMusic value is 1; a missing key reads as 0 and
		// leaves the camera's audio silent.
		if(PlayerPrefs.GetInt("muteMusic")==1)
		{

			GameObject.FindGameObjectWithTag("MainCamera").audio.Play();

		}

		// Starting the clock here means the arrows ignore clicks for the first two seconds after
		// the scene starts.
		lastClickTime=DateTime.Now;
	}
	
	// Update is called once per frame
	void Update () {

		RaycastHit hit;
		// The ray is rebuilt every frame but cast only on a button-down frame; Physics.Raycast
		// hits 3D colliders only, so the slides and arrows need 3D colliders.
		Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);

		if(Input.GetMouseButtonDown (0))
		{
			if(Physics.Raycast (ray,out hit))
			{
	
				// Six slides map to three themes: Theme4 stores the same name as Theme1, Theme5 as
				// Theme2 and Theme6 as Theme3, so each theme appears twice in the wrapping row.
				if (hit.collider.tag=="Theme1" || hit.collider.tag=="Theme4")
				{

					if(Input.GetMouseButtonDown (0))
					{

						// The choice is passed on only through PlayerPrefs under themeName, then
						// scene index 2 in the build order is loaded.
						PlayerPrefs.SetString("themeName","Theme1");
						Application.LoadLevel(2);
					}
				
				}

				if (hit.collider.tag=="Theme2" || hit.collider.tag=="Theme5")
				{
					
					if(Input.GetMouseButtonDown (0))
					{
						
						PlayerPrefs.SetString("themeName","Theme2");
						Application.LoadLevel(2);
					}
					
				}

				if (hit.collider.tag=="Theme3" || hit.collider.tag=="Theme6")
				{
					
					if(Input.GetMouseButtonDown (0))
					{
						
						PlayerPrefs.SetString("themeName","Theme3");
						Application.LoadLevel(2);
					}
					
				}

				// Measured only on frames where a click hit some collider, so the arrow tests
				// below see the time since the last accepted arrow click.
				dateNow=DateTime.Now;
				TimeSpan elapsedTime=dateNow.Subtract(lastClickTime);

				// The (int) cast truncates the seconds, so the test passes only after two whole
				// seconds: 1.9 s gives 1 and the click is ignored, while 2.0 s gives 2 and it is
				// accepted. A rejected click leaves lastClickTime unchanged.
				if(hit.collider.tag=="next" && (int)elapsedTime.TotalSeconds>1)
				{
					// Reset before the move, so the next accepted arrow click must come at least
					// two seconds after this one.
					lastClickTime=DateTime.Now;

				if(Input.GetMouseButtonDown (0))
				{
					// The hover texture stays on until the release handler at the end of Update
					// restores Next_btn.
					GameObject.FindGameObjectWithTag("next").renderer.material.mainTexture=Next_btn_hover;
					// Setting nextClick arms the six wrap blocks below; only the block whose slide
					// sits in the left end slot acts on it.
					nextClick=true;
					prevClick=false;

					// One step to the next slide: the slide at -18 jumps to 27 and the other five
					// move 9 units left. Example: from the start layout, slide 0 goes to 27 and
					// slide 1 moves to -18. Rounding lets a slide that a tween left slightly off
					// its slot still match.
					if(Mathf.Round(Slides[0].transform.position.x)==-18 && nextClick==true)
					{

						// Set directly, without a tween, so the wrapped slide appears at once in
						// the right end slot while the others animate toward their new places.
						Slides[0].transform.position=new Vector3(27,0,0);

						// MoveBy moves relative to the current position, so repeated steps add up;
						// each tween waits 0.1 s and uses a bouncing ease.
						iTween.MoveBy(Slides[1],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1,"oncomplete","functionwhenfinished"
						                                    ));

						iTween.MoveBy(Slides[2],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

						iTween.MoveBy(Slides[3],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

						iTween.MoveBy(Slides[4],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

						iTween.MoveBy(Slides[5],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

						// Clearing the flag stops the later blocks in this same click from moving
						// the row a second time.
						nextClick=false;
					}

					// The remaining blocks repeat the same wrap for whichever other slide is at
					// -18, moving the other five by -9.
					if(Mathf.Round(Slides[1].transform.position.x)==-18 && nextClick==true)
					{

						Slides[1].transform.position=new Vector3(27,0,0);

						iTween.MoveBy(Slides[0],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

					
						nextClick=false;
					}

					if(Mathf.Round(Slides[2].transform.position.x)==-18 && nextClick==true)
					{
						
						Slides[2].transform.position=new Vector3(27,0,0);

						iTween.MoveBy(Slides[1],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

						iTween.MoveBy(Slides[0],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						nextClick=false;
					}

					if(Mathf.Round(Slides[3].transform.position.x)==-18 && nextClick==true)
					{
						
						Slides[3].transform.position=new Vector3(27,0,0);

						iTween.MoveBy(Slides[1],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[0],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						nextClick=false;
					}

					if(Mathf.Round(Slides[4].transform.position.x)==-18 && nextClick==true)
					{
						
						Slides[4].transform.position=new Vector3(27,0,0);

						iTween.MoveBy(Slides[1],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[0],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						nextClick=false;
					}

					if(Mathf.Round(Slides[5].transform.position.x)==-18 && nextClick==true)
					{
						
						Slides[5].transform.position=new Vector3(27,0,0);

						iTween.MoveBy(Slides[1],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[0],iTween.Hash("x",-9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						nextClick=false;
					}

				}
				}

				// Mirrors the next handler with the same two-second throttle, but shifts the row
				// right by one slot.
				if(hit.collider.tag=="prev" && (int)elapsedTime.TotalSeconds>1)
				{
					lastClickTime=DateTime.Now;
				if(Input.GetMouseButtonDown (0))
				{
					// Shows the prev hover texture until the release handler restores Prev_btn.
					GameObject.FindGameObjectWithTag("prev").renderer.material.mainTexture=Prev_btn_hover;
					prevClick=true;
					nextClick=false;

					// One step back: the slide at 27 jumps to -18 and the other five move 9 units
					// right. Example: from the start layout, slide 5 goes to -18 and slide 0 moves
					// to -9; a later next step, once the tweens finish, brings the row back to the
					// start layout.
					if(Mathf.Round(Slides[0].transform.position.x)==27 && prevClick==true)
					{
						
						Slides[0].transform.position=new Vector3(-18,0,0);
						
						iTween.MoveBy(Slides[1],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

						// Cleared so that only one slide wraps per prev click.
						prevClick=false;
					}
					
					if(Mathf.Round(Slides[1].transform.position.x)==27 && prevClick==true)
					{
						
						Slides[1].transform.position=new Vector3(-18,0,0);

						iTween.MoveBy(Slides[0],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						prevClick=false;
					}
					
					if(Mathf.Round(Slides[2].transform.position.x)==27 && prevClick==true)
					{
						
						Slides[2].transform.position=new Vector3(-18,0,0);
						
						iTween.MoveBy(Slides[1],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[0],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						prevClick=false;
					}
					
					if(Mathf.Round(Slides[3].transform.position.x)==27 && prevClick==true)
					{
						
						Slides[3].transform.position=new Vector3(-18,0,0);
						
						iTween.MoveBy(Slides[1],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[0],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						prevClick=false;
					}
					
					if(Mathf.Round(Slides[4].transform.position.x)==27 && prevClick==true)
					{
						
						Slides[4].transform.position=new Vector3(-18,0,0);
						
						iTween.MoveBy(Slides[1],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[0],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[5],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						prevClick=false;
					}
					
					if(Mathf.Round(Slides[5].transform.position.x)==27 && prevClick==true)
					{
						
						Slides[5].transform.position=new Vector3(-18,0,0);
						
						iTween.MoveBy(Slides[1],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[2],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[3],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						iTween.MoveBy(Slides[4],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));

						iTween.MoveBy(Slides[0],iTween.Hash("x",9,"easeType","easeOutBounce","none", "pingPong","delay",0.1
						                                    ));
						
						prevClick=false;
					}
					
				}
				}
			}
		}


		// Any left-button release, on an arrow or elsewhere, restores both arrow textures. Both
		// objects are found by tag each time, so objects tagged next and prev must exist in the
		// scene.
		if(Input.GetMouseButtonUp (0))
			{
						GameObject.FindGameObjectWithTag("next").renderer.material.mainTexture=Next_btn;
			}

		if(Input.GetMouseButtonUp (0))
			{
						GameObject.FindGameObjectWithTag("prev").renderer.material.mainTexture=Prev_btn;
			}
	}

	void OnGUI()
	{
		GUI.skin=theSkin;

		// The label box starts 180 pixels left of the screen centre and is a fixed 500 by 80; its
		// colour and size come from rich-text tags in the string.
		GUI.Label(new Rect((Screen.width/2)-180,40,500,80),"<color=brown><size=65>Choose Theme</size></color>");
	}
}
