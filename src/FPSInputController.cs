/*
 * Moves the player's CharacterController from axis input at walk or run speed, with jumping and
 * gravity. It also reacts to how near an object tagged Enemy is. Update first builds the velocity
 * and moves it through the controller, then reads ground contact from the returned collision
 * flags. Next it compares the squared distance to the enemy with staticDistance squared. Inside
 * that radius it fades a static overlay, starts a heartbeat coroutine and sets the AudioSource
 * volume by closeness.
 */
using UnityEngine;
using System.Collections;

public class FPSInputController : MonoBehaviour
{

public float walkSpeed = 6.0f;
public float runSpeed = 9.0f;
public float jumpSpeed = 8.0f;
public AudioClip gravelSound;


	/// <summary>
	/// Kept across frames: while airborne it is not rebuilt, so horizontal velocity carries over
	/// and the vertical part keeps losing gravity * deltaTime each frame.
	/// </summary>
	public	Vector3 moveDirection = Vector3.zero;
	private		bool grounded = true;
	public		float gravity = 20f;
	/// <summary>
	/// Current horizontal speed; it changes only on a Run press or release, so it holds through the
	/// frames in between.
	/// </summary>
	private 		float speed = 6.0f;
	private float gravCooler = 0.8f;
	private float gravTimer ;

	public Transform enemy;
	private Vector3 offset;
	private float sqrLen;
	private bool heartbeatIsPlaying = false;
	public AudioClip beating;
	private Transform myTransform;
	public Renderer	staticRenderer ;
	private float alphaColor ;
	
	public float staticDistance = 50.0f;
	public bool staticEffect = false;
	//end of public variable declaration
	public float death ;


	void Start()
{
	
		
		myTransform = transform;
		GameObject staticObject =  GameObject.Find("StaticObject");
		// Needs an object tagged Enemy at start; its transform is the reference for every
		// proximity effect below.
		enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
		//static camera for enemy proximity
		if (staticObject)
		{
			staticRenderer = staticObject.renderer;
		}
		else
				Debug.LogWarning("No Static" + "Object" + "found..."); 		

}
void Update()
{
		if (grounded)
		{
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			walkORRun();
			moveDirection *= speed;
			
			
			
		}
		
		//Jump!
		if (grounded && Input.GetButton ("Jump"))
		{
			moveDirection.y = jumpSpeed;
		}
		
		//Apply Gravity
		moveDirection.y -= gravity * Time.deltaTime;
		CharacterController cc = GetComponent<CharacterController>();
		CollisionFlags flags = cc.Move (moveDirection * Time.deltaTime);
		// The player counts as grounded for the next frame only if this move touched something
		// below.
		grounded = (flags & CollisionFlags.CollidedBelow) != 0;
		
		// WalkOnGravel.gravBool is a static flag read from another class; here it only logs while
		// W is held.
		if(Input.GetKey(KeyCode.W) && WalkOnGravel.gravBool == true)
		{
			Debug.LogWarning("You are on Gravel");
		}
		
		




	
	offset = myTransform.position - enemy.position;
	sqrLen = offset.sqrMagnitude;
	

	// Squared values avoid a square root; with staticDistance 50 the test is sqrLen < 2500.
	if (sqrLen < staticDistance * staticDistance)
	{
		//allow the alpa color of static effect based on enemy proximity to change
		//the staticEffect must be true. making this false automatically removes the effect
		if (staticEffect)
		{
		// Example: an enemy 25 units away gives sqrLen 625, ratio 0.25 and alpha 0.35; volume
		// below becomes 0.75.
		alphaColor = 0.6f - (sqrLen/(staticDistance * staticDistance));
		staticRenderer.material.color = new Color(1f, 1f, 1f, alphaColor);
		}




			
		// HeartBeats triggered below

		StartCoroutine (playHeartBeat());


		// Heartbeat volume fades with sqrMagnitude
		
		audio.volume = 1 - (sqrLen/(staticDistance * staticDistance));

		}
		

	
}

void GravelSound()
{
	// The gravel clip plays only while gravTimer is exactly 0.
	if (gravTimer == 0)
	{
	audio.PlayOneShot(gravelSound);
	}
}



IEnumerator playHeartBeat()
{
      
         if ( !heartbeatIsPlaying )
         {
         heartbeatIsPlaying = true;
         audio.PlayOneShot( beating );
         yield return new WaitForSeconds( beating.length );
         print( "play heartbeat" );   
         heartbeatIsPlaying = false;
     
       } 
}



void walkORRun()
{
		// Walk Run Logic
		
		if (Input.GetButtonDown("Run") == true)
		{
			speed = runSpeed;
		}
		
		
		if (Input.GetButtonUp("Run") == true)
		{
			speed = walkSpeed;
		}
		
		

}

void OnTriggerEnter(Collider kizaruCollider)

{
	
	// Counts one death each time a collider tagged Enemy enters this object's trigger.
	if (kizaruCollider.tag == "Enemy")
	{
		Debug.Log ("Ahhhhh Death!");
	death += 1;
	
	}
	
}
}
