/*
 * Turns touch input into a swipe direction when a caller polls Swipe, which returns "left",
 * "right", "up", "down" or an empty string.
 */
using UnityEngine;

public class SwipeTouch : MonoBehaviour {
	bool isSwipe = false;
	float fingerStartTime  = 0.0f;
	Vector2 fingerStartPos = Vector2.zero;
	float minSwipeDist   = 50.0f;
	float maxSwipeTime =0.5f;
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// The start time and position persist in fields, so this must be polled on the frames where
	/// touches begin and end. All fingers share these fields, so a new touch overwrites the start.
	/// A swipe needs under 0.5 seconds and over 50 pixels, and the larger axis wins, with ties
	/// going vertical. Example: (100,100) to (40,110) in 0.2 s gives 60.8 pixels with dx -60, so
	/// "left".
	/// </summary>
	public string Swipe()
	{
		string  actionSwipe = string.Empty;
		if(Input.touchCount > 0)
		{
			foreach( Touch touch in Input.touches)
			{
				switch(touch.phase)
				{
				case TouchPhase.Began:
					isSwipe = true;
					fingerStartTime = Time.time;
					fingerStartPos = touch.position;
					break;
					
				case TouchPhase.Canceled:
					isSwipe = false;
					break;
				case TouchPhase.Ended:
				
					float gestureTime = Time.time - fingerStartTime;
					float gestureDist = (touch.position - fingerStartPos).magnitude;

					if(isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist)
					{
						 Vector2 direction = touch.position - fingerStartPos;
						Vector2 swipeType = Vector2.zero;
						
						if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y))
						{
							swipeType = Vector2.right * Mathf.Sign (direction.x);
							
							if(swipeType.x == -1f)
							{
								actionSwipe = "left";
							}
							else
							{
								actionSwipe = "right";
							}
						}
						else
						{
							swipeType = Vector2.up * Mathf.Sign (direction.y);
							
							if(swipeType.y == -1f)
							{
								actionSwipe = "down";
							}
							else
							{
								actionSwipe = "up";
							}
						}
					
					}
					break;
				}
			}
		}
		return actionSwipe;
	}
	
}
