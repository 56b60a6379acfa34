/*
 * Moves a first-person CharacterController from the input axes, with a sprint limited by stamina,
 * and keeps a noise level (1 walking, 2 running) that other code reads through GetPlayerNoise.
 * Each Update runs the footstep audio check first. It then rebuilds horizontal velocity from the
 * axes, but only while grounded, adds jump and gravity, moves the controller and takes the next
 * grounded state from that move's collision flags, and sets breathing from stamina last. Trigger
 * entries record the surface tag that picks footstep clips and set death to a code chosen by the
 * name of the object entered.
 */
using UnityEngine;
using System.Collections;

public class FPSInputControllerB : MonoBehaviour
{
	public float walkSpeed = 6f;
	public float runSpeed  = 9f;
	public float jumpSpeed = 8f;
	public Vector3 moveDirection = Vector3.zero;
	public float gravity = 20f;
	public float staticDistance = 50f;
	/// <summary>
	/// This class only ever assigns 1 (walking) or 2 (running) here; Sprint rewrites it every
	/// grounded frame.
	/// </summary>
	public int playerNoise = 1;
	public AudioClip gravelSound;
	private float gravCooler = 0.8f;
	
	private float gravTimer;
	
	public Transform enemy;
	private Vector3 offset;
	private float sqrLen;
	private bool heartbeatIsPlaying = false;
	public AudioClip beating;
	
	private Transform myTransform;
	
	public Renderer staticRenderer;
    private float alphaColor ;
    public bool staticEffect = false;
	
    /// <summary>
    /// Stays 0 until OnTriggerEnter sets 1, 2 or 3 from the name of the object entered.
    /// </summary>
    public float death = 0;
	/// <summary>
	/// Starts true so the first frame reads input; after that it comes from the collision flags of
	/// the previous Move.
	/// </summary>
	private bool grounded = true;
	private float speed = 6f;
	private CharacterController chCtrl;
	
	/// <summary>
	/// Seconds of sprint: it drains by 1 per second while shift is held and refills by 1 per second
	/// up to 10.
	/// </summary>
	public float stamina = 10f;
	
	public bool isWalking;
	bool isRunning;
	
	public AudioClip[] defaultFloorWalk;
	public AudioClip[] defaultFloorRun;
	public AudioClip[] gravelFloorWalk;
	
	public AudioClip breathing;
	public AudioSource audioBreathing;
	private float walkAudioTimer;
	private float runAudioTimer;
	
	private float walkAudioSpeed = 0.4f;
	private float runAudioSpeed = 0.4f;
	
	public AudioSource audioWalk;
	
	/// <summary>
	/// Tag of the last trigger entered. Until the first trigger it is null, which PlayFootstepSound
	/// treats like the default surface.
	/// </summary>
	private string walkingSurface;
	
	void Start()
	{
		myTransform = transform;

		if(GameObject.FindGameObjectWithTag("Enemy") != null) {
			enemy = GameObject.FindGameObjectWithTag("Enemy").transform;
		}
		
		
		chCtrl = GetComponent<CharacterController>();
		
		
	}
	
	void Update() {
		
		#region Character Movement
		// This runs before the move, so chCtrl.isGrounded still reflects the previous frame's
		// Move.
		CheckMovement();
		// We are grounded, so recalculate movedirection directly from axes

		if (grounded) {
			// Airborne frames skip this block and keep the last grounded horizontal velocity, so a
			// jump carries its momentum.
			moveDirection = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
			
			// Sprint must run before the multiply so that this frame's walk or run speed is
			// applied.
			Sprint();
			moveDirection *= speed;
		}
		
		if(grounded && Input.GetButton ("Jump")){
		moveDirection.y = jumpSpeed;
		}
		// Gravity builds up frame by frame until a grounded frame rebuilds moveDirection with y =
		// 0; at 60 fps y drops about 0.33 per frame.
		moveDirection.y -= gravity * Time.deltaTime;
		// Move the controller
		CharacterController controller = GetComponent<CharacterController>();
		CollisionFlags flags = controller.Move(moveDirection * Time.deltaTime);
		// The player counts as grounded only if this move collided with something below.
		grounded = (flags & CollisionFlags.CollidedBelow) != 0;
		#endregion
		
		StartBreathingSound();
	}
	
	void GravelSound(){
		if(gravTimer == 0){
		audioWalk.PlayOneShot(gravelSound);
		}
		else{
		return;
		}
	}
	
	private void Walk() {

		speed = walkSpeed;
		playerNoise = 1;
	}
	
	private void Run() {
		speed = runSpeed;
		playerNoise = 2;
	}
	
	private void Sprint() {
		// From full stamina, holding shift sprints for 10 seconds. On the frame stamina reaches 0,
		// speed and noise fall back to walking, and later frames take the Walk branch. With
		// stamina at 10 and shift up, neither branch runs and the last speed and noise are kept.
		if (Input.GetKey(KeyCode.LeftShift)) {
			if (stamina > 0) {
				stamina -= 1f * Time.deltaTime;
				Run();
				playerNoise = 2;
				
				if (stamina <= 0) {
					speed = walkSpeed;
					playerNoise = 1;
				}
			}
			else {
				Walk();
			}
		}
		else if (stamina < 10){
			Walk();
			stamina += 1f * Time.deltaTime;
			
			// Clamps the refill so one large deltaTime cannot push stamina past the maximum.
			if (stamina > 10) {
				stamina = 10;
			}
		}

	}
	
	
	void OnTriggerEnter(Collider kizaruCollider){
		Debug.Log("Colliding with " + kizaruCollider.gameObject.tag);
		walkingSurface = kizaruCollider.gameObject.tag;
		
		
		// These names are compared exactly, clone suffix included. Wangel1(Clone) also matches the
		// check below, which runs later, so it ends at 3.
		if(kizaruCollider.gameObject.name == "Wangel" || kizaruCollider.gameObject.name == "Wangel(Clone)" || kizaruCollider.gameObject.name == "CliffDeathCube" || kizaruCollider.gameObject.name == "Wangel1(Clone)"){
			death = 1;
		}
		
		//Dude, you'd be dead if you got hit by sluggy (2)
		if(kizaruCollider.gameObject.name =="Sluggy(Clone)"){
			
			death = 2;
			
			Debug.Log("death is 2");
		}
		
		if(kizaruCollider.gameObject.name =="Wangel1(Clone)"){
			death = 3;
			
		}
	}
	
	void OnTriggerExit(Collider collidedObject) {
		// Only leaving a Gravel-tagged trigger resets the surface; leaving any other trigger keeps
		// its tag.
		if(collidedObject.gameObject.tag == "Gravel"){
		walkingSurface = "default";
		}
	}
	
	public int GetPlayerNoise(){
		return playerNoise;
	}
	
	private void CheckMovement() {

		if (chCtrl.isGrounded) {
			// Movement key check
			if (Input.GetAxis("Horizontal") == 1 || Input.GetAxis("Horizontal") == -1
			|| Input.GetAxis("Vertical") > 0) {
				// Checks if player is pressing shift
				if (Input.GetKey("left shift") || Input.GetKey("right shift")) { 
					// Not walking, but running
					isWalking = false;
					isRunning = true;
					// play running audio using surface check
					PlayFootstepSound(walkingSurface);
				}
				else {
					// Walking, but not running					
					isWalking = true;
					isRunning = false;
					// play walking audio using surface check
					PlayFootstepSound(walkingSurface);
				}
			}
			else {
				// Not walking or running
				isWalking = false;
				isRunning = false;
			}
			
			
			// Pace of footstep sounds. Can be tweaked as needed
			walkAudioTimer += Time.deltaTime;
			runAudioTimer += Time.deltaTime;
		}
		else {
			// Reset/Resync footstep sounds when in air
			walkAudioTimer = 0;
			runAudioTimer = 0;
		}
	}
	private IEnumerator PlayWalkingSound() {
		// Called every moving frame; the isPlaying check lets a step clip finish before another
		// starts. Random.Range on ints excludes the upper bound, so the index stays within the
		// array.
		if (!audioWalk.isPlaying) {
			audioWalk.clip = defaultFloorWalk[Random.Range(0, defaultFloorWalk.Length)];
			audioWalk.Play();
			yield return new WaitForSeconds(audioWalk.clip.length);
			audioWalk.Stop();
		}		
	}
	private IEnumerator PlayWalkingGravelSound() {
		if (!audioWalk.isPlaying) {
			audioWalk.clip = gravelFloorWalk[Random.Range(0, gravelFloorWalk.Length)];
			audioWalk.Play();
			yield return new WaitForSeconds(audioWalk.clip.length);
			audioWalk.Stop();
		}		
	}
	private IEnumerator PlayRunningSound() {
		if (!audioWalk.isPlaying) {
			audioWalk.clip = defaultFloorRun[Random.Range(0, defaultFloorRun.Length)];
			audioWalk.Play();
			yield return new WaitForSeconds(audioWalk.clip.length);
			audioWalk.Stop();
		}		
	}
	
	private void PlayFootstepSound(string floortype) {
		
		// GetKeyUp is true only on the frame W is released, which cuts off the current step clip.
		if(Input.GetKeyUp("w")){
			audioWalk.Stop();
		}
		else{
			switch (floortype) { 
					case "Gravel":
						// Gravel surfaces use the gravel walk clips whether walking or running.
						if (isWalking) {
							StartCoroutine("PlayWalkingGravelSound");
						}
						else {
							StartCoroutine("PlayWalkingGravelSound");
						}
						break;
					default:
						// The default case covers "default", null and any other tag; running clips
						// play only when not walking and speed isn't walkSpeed.
						if (isWalking || speed == walkSpeed) {
							StartCoroutine("PlayWalkingSound");
							Debug.Log("Sound finished playing");
						}
						else {
							StartCoroutine("PlayRunningSound");
						}
						break;
			}
		}
	}
	
	void StartBreathingSound () {
		
		// Volume rises as stamina falls: stamina 4 gives 0.5 and stamina 0 gives 1, and at 8 or
		// above the breathing stops.
		if (stamina < 8) {
			audioBreathing.clip = breathing;
			audioBreathing.volume = 1 - (stamina / 8);
			
			if (!audioBreathing.isPlaying) {
				audioBreathing.Play();
			}
		}
		else {
			audioBreathing.Stop();
		}
	}
}
