/*
 * Scrolls two background pieces left at scrollSpeed units per second and leapfrogs each one ahead
 * of the other once it falls 22 units left of the camera, so they tile endlessly; the ceiling
 * stays at the camera's x.
 */
using UnityEngine;

public class BGScroll : MonoBehaviour 
{
	public GameObject bgScroll1;
	public GameObject bgScroll2;
	public GameObject ceiling1;
	public float scrollSpeed;
	public Transform cameraX;

	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		float leftCameraX = cameraX.transform.position.x - 22;
		float centerCameraX = cameraX.transform.position.x;
		Vector3 a = bgScroll1.transform.position;
		Vector3 b = bgScroll2.transform.position;
		Vector3 c = ceiling1.transform.position;
		a.x -= scrollSpeed * Time.deltaTime;
		b.x -= scrollSpeed * Time.deltaTime;
		c.x -= scrollSpeed * Time.deltaTime;
		// A is placed after the already moved b, and b after the possibly just placed a, so the
		// two stay 22 apart; at camera x 30, a at 7.9 and b at 29.9 give a at 51.9.
		if(a.x < leftCameraX)
			a.x = b.x + 22;
		if(b.x < leftCameraX)
			b.x = a.x + 22;
		bgScroll1.transform.position = a;
		bgScroll2.transform.position = b;
		c.x = centerCameraX;
		ceiling1.transform.position = c;
	}
}
