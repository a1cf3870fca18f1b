/*
 * Drives an auto-running character. FixedUpdate tests a circle of radius 0.2 at grounCheck against
 * the whatIsGround layers and passes the result and the vertical speed to the Animator. Update
 * adds the upward jumpForce on a touch start on Android or on Space elsewhere, and allows one
 * extra jump in the air. Landing resets that allowance.
 */
using UnityEngine;

public class RobotControllerScript : MonoBehaviour {

	
	public float maxSpeed= 10f;
	bool facingRight=true;
	Animator anim;
	bool grounded=false;
	public Transform grounCheck;
	float groundRadius=0.2f;
	public float jumpForce=400;
	public LayerMask whatIsGround;
	private bool doubleJump;

	// Use this for initialization
	void Start () {

		anim=GetComponent<Animator>();
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {

		grounded=Physics2D.OverlapCircle(grounCheck.position,groundRadius,whatIsGround);

		anim.SetBool("Ground",grounded);

		if(grounded){doubleJump=false;}
	
		anim.SetFloat("vSpeed",rigidbody2D.velocity.y);

		if(grounded)
		{
			// With move fixed at 1, the character runs right at maxSpeed while grounded; in the
			// air its horizontal velocity is left unchanged.
			float move=1;

			anim.SetFloat("Speed",Mathf.Abs(move));
			
			rigidbody2D.velocity=new Vector2(move*maxSpeed, rigidbody2D.velocity.y);
			
			if(move>0 && !facingRight)
				Flip();
			else
				if(move<0 && facingRight)
					Flip();

		}
	}
	
	
	void Update(){

		if(Application.platform == RuntimePlatform.Android)
		{
			if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
			{

			// A jump is allowed while grounded or while doubleJump is false, and an air jump sets
			// doubleJump. Trace: a ground jump, then one air jump, then further presses do nothing
			// until FixedUpdate detects ground again.
			if(grounded==true || !doubleJump==true)
			{
				
				
				anim.SetBool("Ground",false);
				
				
				RaycastHit hit;
				Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
				
				if(Input.GetMouseButtonDown (0))
				{
					if(Physics.Raycast (ray,out hit))
					{
						
						Debug.Log("Collider = "+hit.collider.tag);
						
					}
				}
				
				rigidbody2D.AddForce(new Vector2(0,jumpForce));
				
				if(doubleJump==false && grounded==false)
				{
					
					
					doubleJump=true;
					
				}
				

			}
						
			}
		}
		else
		{
			if(grounded==true || !doubleJump==true)
			{
				if(Input.GetKeyDown(KeyCode.Space) )
				{
					
					
					anim.SetBool("Ground",false);
					
				
					RaycastHit hit;
					Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
					
					if(Input.GetMouseButtonDown (0))
					{
						if(Physics.Raycast (ray,out hit))
						{
						
							Debug.Log("Collider = "+hit.collider.tag);
							
						}
					}
					
					rigidbody2D.AddForce(new Vector2(0,jumpForce));
						
						if(doubleJump==false && grounded==false)
						{

						
						doubleJump=true;
						
					}
			
				}
			}
		}
	}

	/// <summary>
	/// Mirrors the character by negating localScale.x, so facingRight must be toggled in step with
	/// the scale.
	/// </summary>
	void Flip()
	{
		facingRight=!facingRight;
		Vector3 theScale=transform.localScale;

		theScale.x*=-1;
		transform.localScale=theScale;

	}

}
