using UnityEngine;

/// <summary>
/// Patrols a looping iTween path until the player's noise brings them within hearing range, then
/// stops following the path and walks straight at the current target.
/// </summary>
public class AIChase : MonoBehaviour
{
	public Transform target;
	public int moveSpeed = 4;
	public int stuporSpeed = 4;
	public int rotationSpeed = 4;
	public string pathName;
	
	public float crouchDistance = 3f;
	public float walkDistance = 10f;
	public float runDistance = 20f;
	
	private float distanceToTarget;
	
	private Transform myTransform;
	private Vector3 offset;
	private float sqrLen;
	private FPSInputControllerB playerScript;
	
	public int playerSound;
	
	public bool SummonRadio;
	
	public float radioNoiseTimer = 6f;
	private bool radioSpawned;
	
	public GameObject PlayerNear;
	
	public PlayerManager PickupRadio; // to find pickupradio;
	
	// Use this for initialization
	
	void Start() {
		
		// Start throws if there is no object named "PlayerBn" or no object tagged "Player".
		PickupRadio = GameObject.Find("PlayerBn").GetComponent<PlayerManager>();
		myTransform = transform;
		PlayerNear  = GameObject.FindGameObjectWithTag("Player");
		
		GameObject obj = GameObject.FindGameObjectWithTag("Player");
		
		playerScript = obj.GetComponent<FPSInputControllerB>();
		
		
		target = obj.transform;
		
		// Loops linearly along the named path at stuporSpeed and turns to face along it.
		iTween.MoveTo(gameObject, iTween.Hash("path", iTweenPath.GetPath(pathName), "speed", stuporSpeed, "orientToPath", true, "lookTime", 0.2f, "easetype",
		            iTween.EaseType.linear,
		            "looptype", iTween.LoopType.loop));
		
		GetComponent<Animation>().Play("sluggy_walk");
	}
	
	
	void Update () {
		
		if(!radioSpawned){
		GetComponent<Animation>().Play("sluggy_walk");
		// Resumes the path every frame. The chase block below pauses it again for as long as the
		// target stays in range. Pause and Resume name this object, so other enemies' paths are
		// left as they are.
		iTween.Resume(gameObject);
		}
		// The distance is taken before DetectRadio can switch targets, so a new target only
		// affects the range check on the next frame. Rotation uses it straight away.
		offset = target.position - myTransform.position;
		sqrLen = offset.sqrMagnitude;
		
		//super inefficient method tbh but we'll see
		DetectPlayer();
		DetectRadio();
		
		
		//Should check if the sqrmagnitude are within a distance of the noises level wise.
		if (sqrLen < distanceToTarget * distanceToTarget)
		{
			// Squared lengths avoid a square root. At walk noise the range is 10, so the chase
			// starts when sqrLen < 100.
			iTween.Pause(gameObject);
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(target.position - myTransform.position), rotationSpeed * Time.deltaTime);
			GetComponent<Animation>()["sluggy_walk"].speed = 1.8f;
			GetComponent<Animation>().Play("sluggy_walk");
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		}
	}
	
	//function to detect noise
	private void DetectPlayer(){
		// Noise 0, 1 and 2 map to the crouch, walk and run ranges. Any other value keeps the
		// previous range.
		playerSound = playerScript.GetPlayerNoise();
		if(playerSound == 0)
		{
			distanceToTarget = crouchDistance;
		}
		
		if(playerSound == 1){
			distanceToTarget = walkDistance;
		}
		
		if(playerSound ==2){
			distanceToTarget = runDistance;
		}
	}
	
	/// <summary>
	/// While a "Radio(Clone)" exists and the timer is above zero, the target is the object tagged
	/// "RadioItem". The timer counts down in seconds from 6.
	/// </summary>
	private void DetectRadio(){
		bool newTarget = false;
		 if(GameObject.Find("Radio(Clone)") != null) {
	       if(radioNoiseTimer > 0){
				radioNoiseTimer -= 1 * Time.deltaTime;
				
				
				newTarget = true;
					if(newTarget){
						target =  GameObject.FindGameObjectWithTag("RadioItem").transform;
					}
			}
				
				if(GameObject.Find("Radio(Clone)") != null){
				// newTarget is only true on a frame where the countdown ran, so the switch back to
				// the player happens on the frame the timer crosses zero.
				if(newTarget && radioNoiseTimer <= 0){
					Debug.Log("radioshouldbeoff");
					newTarget = false;
					if(!newTarget){
						target = GameObject.FindGameObjectWithTag("Player").transform;
					}
				}
				}
				// The timer resets to 6 only after the radio has been picked up and the countdown
				// has finished.
				if(PickupRadio.radioPickedUp && radioNoiseTimer <= 0 && !newTarget){
					radioNoiseTimer = 6f;
				}
	     }
	}
}
