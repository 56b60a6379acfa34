/*
 * Runs the player's interactions each frame from a ray through the screen centre: throwing a held
 * radio, picking up items, reading signs or photos, charging the torch and enemy-proximity
 * effects. Update calls these in order. LateUpdate refreshes sqrDist, the squared distance to the
 * MirotroEnemy, which the next frame's proximity checks read. Flags set by the interaction code
 * decide what OnGUI draws, and AssignText turns the first set flag into the bottom text. Releasing
 * a charge held over 3 seconds overloads the torch light, and an overloaded torch aimed at the
 * enemy within 10 units kills it.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// The audio property used for the charge, blast and power-down sounds is this required
/// AudioSource.
/// </summary>
[RequireComponent(typeof(AudioSource))]

public class PlayerManager : MonoBehaviour
{
	private RaycastHit hit;
	public GameObject heldRadio;
	public float chargeSpeed = 1.0f;   
	/// <summary>
	/// Seconds the left mouse button has been held with charges left; it is reset to 0 on release.
	/// </summary>
	public float chargeLevel = 0.0f;    
	public float staticDistance = 50.0f;
	public Camera playerCamera = null;
	public AudioClip chargeSound;
	public AudioClip blastSound; //When light level is above 3, play blastSound.
	public AudioClip powerDown;
	public AudioClip blownLight;
	private bool creepyIsPlaying = false;
	public AudioSource creepSoundSource;
	public AudioClip creepSound;

	//------Public GUIStyles
	public GUIStyle		style_middleBottom = new GUIStyle();
	public GUIStyle		style_TorchCounter = new GUIStyle();
	
	public LightBehavior torchLight;
	public torchEffect lightEffect;
	
	public GameObject kizaruEnemy ;
	private EnemyScript enemyScript;

	private pickupClue				item;
	
	public Texture radioGUIText;				
	private Rect					pickupRect ;
	public Texture signexamineGUIText;
	public Texture pickupGUIText;
	public Texture examinePhoto;
	public Texture examinePhotoTwo;
	private Rect	photoRect;
	private Rect	photoTwoRect;
	private Rect					examineRect;

	private Rect					textRect;
	private Rect					torchChargeRect;
	//A reference to the throwable radio
	public Rigidbody				radioObject ;

	
	
	private Vector3					offset;
	private float					sqrLen;
	private float				alphaColor ;//changes alpha color of the static effect
	public 	bool 				staticEffect ;
	public 	Renderer			staticRenderer ;


  
	
	public Font JuiceFont;
	public bool keyGot;
	private bool signOneBool;
	private bool signTwoBool;
	private bool signThreeBool;
	private bool signFourBool;
	private bool signFiveBool;
	private bool signSixBool;
	private bool SignAfterGateBool;
	private bool photoOneBool;
	private bool photoTwoBool;
	private bool examineBool;
	public bool pickupBool;
	private bool noLightbulbsLeft;
	/// <summary>
	/// Set by pickups and photos; DestroyObject removes whatever this refers to when its 3 seconds
	/// end.
	/// </summary>
	private GameObject objectToBeDestroyed;

	
	public bool radioPickedUp;
	private string displayText = string.Empty;
	Ray ray;
	/// <summary>
	/// Compared with squared thresholds; the outer limit of 2000 is about 44.7 units.
	/// </summary>
	public float sqrDist; //Short form of square distance
	/// <summary>
	/// Spent by PlayBlastSound after an overload and raised by one per torch pickup.
	/// </summary>
	public int torchCharges = 3;
	
	public float	drumDelay ;
	public float	creepySoundVolume ;
	public float	creepySoundPitch ;
	private Vector3 lastPosition ;
	public float playerHealth = 0f;
	
	
	void Start()
	{
	
	// Needs a direct child named Main Camera; the radio is thrown from its position and along its
	// forward direction.
	playerCamera = transform.Find("Main Camera").camera;

	// The enemy may be absent at this point; MirotroEnemyCheck looks for it again in every
	// LateUpdate.
	if(GameObject.FindGameObjectWithTag("MirotroEnemy") != null)
	{
		kizaruEnemy = GameObject.FindGameObjectWithTag("MirotroEnemy");
		enemyScript = kizaruEnemy.GetComponent<EnemyScript>();

	}
	torchLight = GetComponentInChildren<LightBehavior>();

	item = GetComponent<pickupClue>();
	// Rects are built once from the screen size at start, so these textures must be assigned.
	// Example: a 1080-high screen and a 100-high texture put the prompt at y = 980 / 1.25 = 784.
	pickupRect = new Rect((Screen.width - pickupGUIText.width) / 2, (Screen.height - pickupGUIText.height) / 1.25f , pickupGUIText.width, pickupGUIText.height);
	examineRect = new Rect ((Screen.width - signexamineGUIText.width) / 2, (Screen.height - signexamineGUIText.height) / 1.25f, signexamineGUIText.width, signexamineGUIText.height);

	// On a 1920x1080 screen: x 120, y 900, width about 1745, height 67.5.
	textRect = new Rect(Screen.width/16f,Screen.height/1.2f,Screen.width/1.1f,Screen.height/16f);
	torchChargeRect = new Rect((Screen.width - pickupGUIText.width) / 32f, (Screen.height - pickupGUIText.height) / 1.10f, 100, 100);
	
	
	photoRect = new Rect((Screen.width - examinePhoto.width) / 2, (Screen.height - examinePhoto.height) / 2 , examinePhoto.width, examinePhoto.height);
	photoTwoRect = new Rect((Screen.width - examinePhotoTwo.width) / 2, (Screen.height - examinePhotoTwo.height) / 2 , examinePhotoTwo.width, examinePhotoTwo.height);
	
	
	
	style_middleBottom.font = JuiceFont;
	style_middleBottom.fontSize = 24;
	style_middleBottom.alignment = TextAnchor.UpperCenter;
	style_middleBottom.wordWrap = true;
	style_middleBottom.normal.textColor = Color.white;
		
	SetupTorchCounter ();
	
	
	
	}

	
 	void Update()
	{
 		// Viewport (0.5, 0.5) is the screen centre; both raycasts in this class use this ray.
 		ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.5F, 0));
 		Debug.DrawRay(ray.origin, ray.direction*10, Color.cyan);
		
		ThrowRadio();
		DisplayText();//Area where it allows you to select GUI Text
		chargeTorch();//For charging torch and changing light strength
		
		MirotroSeesYou();
		
		// Needs a hit within 10 units during the 4-second overload window; the overlay then turns
		// fully transparent.
		if(Physics.Raycast(ray, out hit, 10) && hit.collider.gameObject.tag == "MirotroEnemy" && torchLight.GetOverloadStatus() == true)
		{
			enemyScript.KillObject();
			staticRenderer.material.color = new Color(0f, 0f, 0f, 0f);
		}
		
	}
	
	
	void LateUpdate()
	{
		MirotroEnemyCheck();

		if(kizaruEnemy != null)
		{
			// This squared distance feeds MirotroSeesYou and DrumDelay on the next frame. It
			// keeps its last value once the enemy is gone.
			sqrDist = (kizaruEnemy.transform.position - transform.position).sqrMagnitude;
			
		}
		
	}

	void ThrowRadio()
	{
		if(Input.GetMouseButton(1))
		{
			Debug.Log("pressing radio fire");
			// radioPickedUp goes false after one throw, so holding the button throws only once per
			// pickup.
			if(radioPickedUp == true)
			{
			Debug.Log("throwing radio");
			Rigidbody	radioClone = (Rigidbody)Object.Instantiate(
			radioObject,
			playerCamera.transform.position,
			Quaternion.identity);
			
			// Pushes the clone once along the camera's facing, then the held copy is hidden.
			radioClone.AddForce(playerCamera.transform.forward * 750f);
			
			
			
			radioPickedUp = false;
			heldRadio.SetActive(false);
			
			}
		}
	}

	void chargeTorch()
 	{
 		if(Input.GetMouseButton(0))
		{
			if(torchCharges > 0)
 			{
				lightEffect.chargeLight();
 				Debug.Log("A key or mouse click has been detected");
				chargeLevel += Time.deltaTime;//charges up the flashlight
		  		// The isPlaying check keeps the charge sound from restarting on every held frame.
		  		if(!audio.isPlaying) 
				{
					audio.PlayOneShot(chargeSound);
					audio.volume = 0.2f;
	  				if (chargeLevel < 3.5f)
					{
					Debug.Log ("ChargeSound!");
					}
				}
 			}
			else
			{
				// Shows the out-of-charges line through AssignText; each run clears the flag 5
				// seconds after it started.
				StartCoroutine("NoBulbText");
			}
		}

		if (Input.GetMouseButtonUp(0) && torchCharges > 0)
		{
			//This is an if/else condition for the power down sfx in the torch
			float bufferChargeLevel = chargeLevel;
	  		chargeLevel = 0;
	  		audio.Stop();
			
			// A charge over 3 seconds gives the blast sound and a 4-second overload, and spends
			// one charge when PlayBlastSound ends.
			if(bufferChargeLevel > 3)
			{
				StartCoroutine ("PlayBlastSound");

				lightEffect.chargeReset();
				StartCoroutine(torchLight.OverLoadTime());
			
			}
			
			
			else if (bufferChargeLevel <= 3)
			{
			audio.clip = powerDown;
			// Starts the power-down clip that many seconds before its end, so a short charge plays
			// only the tail; e.g. a 3-second clip after 1.2 seconds held starts at 1.8.
			audio.time = audio.clip.length - bufferChargeLevel;
			audio.Play();
			lightEffect.chargeReset();
			}

		}
		
 	}
	
	
	void OnGUI()
	{
		// The charge count is drawn every frame, even at zero.
		GUI.Label (torchChargeRect, "" + torchCharges, style_TorchCounter);

		// AssignText both fills displayText and says whether there is anything to draw.
		if(AssignText())
		{
		GUI.Label(textRect, displayText, style_middleBottom);
		}

		if(examineBool == true)
		{
			GUI.Label(examineRect, signexamineGUIText);
		}
		
		if(pickupBool == true)
		{
			GUI.Label(pickupRect, pickupGUIText);
		}
		
		if(photoOneBool == true)
		{
			GUI.Label(photoRect, examinePhoto);
		}
		
		if(photoTwoBool == true)
		{
			GUI.Label(photoTwoRect, examinePhotoTwo);
		}
		
	}
	
	void DisplayText()//this is for the Text that appears on the bottom of the scree that come from signs etc.
	
	{
		
		//the text disappears if the player moves away
		if (signOneBool == true || signTwoBool == true || signThreeBool == true || signFourBool == true || signFiveBool == true || signSixBool == true || SignAfterGateBool == true || photoOneBool == true || photoTwoBool == true)
		{
			
			// Releasing Action closes any open text and resumes time that was paused by the
			// photos. It returns at once, so the same release does not open the text again.
			if(Input.GetButtonUp("Action") == true)
			{
				signOneBool = false;
				signTwoBool = false;
				signThreeBool = false;
				signFourBool = false;
				signFiveBool = false;
				signSixBool = false;
				SignAfterGateBool = false;
				photoOneBool = false;
				photoTwoBool = false;
				Time.timeScale = 1;
				return;
				
			}
			
			// lastPosition holds the examined sign's position, so this is the player's squared
			// distance from the sign; 30 is about 5.5 units. Photo flags are not cleared here, so
			// only Action closes a photo.
			float positionChange = (lastPosition - transform.position).sqrMagnitude;
			
			if(positionChange > 30)
			{
				signOneBool = false;
				signTwoBool = false;
				signThreeBool = false;
				signFourBool = false;
				signFiveBool = false;
				signSixBool = false;
				SignAfterGateBool = false;
				examineBool = false;
			}
		}		
		
		// Only a hit within 5 units changes pickupBool or examineBool; with no hit, both keep
		// their last values. Pickup tags and examinable tags are checked in two separate chains.
		if(Physics.Raycast(ray, out hit, 5))
			{
			if(hit.collider.gameObject.tag == "RadioItem") 
			{
			pickupBool = true;
			

			if(Input.GetButtonUp("Action"))
				{
				radioPickedUp = true;
				Debug.Log ("radio picked up");
				// The radio in hand shows at once; the copy in the world is removed later by
				// DestroyObject.
				heldRadio.SetActive(true);
				
					objectToBeDestroyed = hit.collider.gameObject;
				}
				
				
			}

			else if(hit.collider.gameObject.tag == "torchpickup") 
			{
				pickupBool = true;
					if(Input.GetButtonUp("Action"))
						{
						torchCharges++;
						objectToBeDestroyed =  hit.collider.gameObject;
						}	
			}

			else if(hit.collider.gameObject.tag == "ItemKey") 
			{
				pickupBool = true;
					if(Input.GetButtonUp("Action"))
						{
						keyGot = true;
						objectToBeDestroyed = hit.collider.gameObject;
						}	
			}
			
			
			// this is to show the gui
			
			else
			{
				pickupBool = false;
			}
			
			
			if(hit.collider.gameObject.tag == "sign1")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{
				examineBool = false;
				signOneBool = true;
				// Stored so that the distance check above can close this text once the player
				// walks off.
				lastPosition = hit.collider.gameObject.transform.position;
				}
			}
			
			
			
			else if(hit.collider.gameObject.tag == "sign2")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{
				examineBool = false;
				signTwoBool = true;
				lastPosition = hit.collider.gameObject.transform.position;
				}
			}
			
			
			else if(hit.collider.gameObject.tag == "sign3")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{
				examineBool = false;
				signThreeBool = true;
				lastPosition = hit.collider.gameObject.transform.position;
				}
			}
			
			
			else if(hit.collider.gameObject.tag == "sign4")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{
				examineBool = false;
				signFourBool = true;
				lastPosition = hit.collider.gameObject.transform.position;
				}
			}
			
			else if(hit.collider.gameObject.tag == "sign5")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{
				examineBool = false;
				signFiveBool = true;
				lastPosition = hit.collider.gameObject.transform.position;
				}
			}
			
			
			else if(hit.collider.gameObject.tag == "sign6")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{
				examineBool = false;
				signSixBool = true;
				lastPosition = hit.collider.gameObject.transform.position;
				}
			}
			
			else if(hit.collider.gameObject.tag == "SignAfterGate")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{
				examineBool = false;
				SignAfterGateBool = true;
				lastPosition = hit.collider.gameObject.transform.position;
				}
			}
			
			//below is the portion where we can read more into the photos
			
			
			else if(hit.collider.gameObject.tag == "photoOne")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{

				
				examineBool = false;
				photoOneBool = true;
				// Pauses the game while the photo is open. Because WaitForSeconds runs on scaled
				// time, the pending DestroyObject waits until Action resumes time.
				Time.timeScale = 0;
				objectToBeDestroyed = hit.collider.gameObject;
				}
			}
			
			else if(hit.collider.gameObject.tag == "photoTwo")
			{
				//show user tube with gui
				examineBool = true;
			if(Input.GetButtonUp("Action"))
				{

				
				examineBool = false;
				photoTwoBool = true;
				Time.timeScale = 0;
				objectToBeDestroyed = hit.collider.gameObject;
				}
			}
			
			
			else
			{
				examineBool = false;
			}
			
			

			
		}

		// Started every frame; each run destroys whatever objectToBeDestroyed refers to when its 3
		// seconds end.
		StartCoroutine("DestroyObject");
		
	}
	
	void MirotroSeesYou() //For enemy detcetion
	{
		
				// sqrDist comes from the previous LateUpdate.
				if(sqrDist < 2000)
				{
					if(kizaruEnemy != null)
					{
						StartCoroutine("playCreepySound");
						
						if(enemyScript.GetPlayerHealth() < 100)
						{
							// Example: a value of 60 from GetPlayerHealth gives alpha 0.4 on a
							// black overlay.
							alphaColor = 1f - enemyScript.GetPlayerHealth()/100;
							staticRenderer.material.color = new Color(0f, 0f, 0f, alphaColor);
						}
					}

				}
	}
	
	/// <summary>
	/// DrumDelay sets volume, pitch and delay from sqrDist before the guard, but they take effect
	/// only when a new clip starts. The wait is the clip length plus drumDelay, so a negative delay
	/// starts the next clip before the last one ends: a 2-second clip at sqrDist 40 repeats after
	/// 1.2 seconds.
	/// </summary>
	IEnumerator playCreepySound()
	{
		DrumDelay ();
		if(!creepyIsPlaying)
		{
			  creepyIsPlaying = true;
			  creepSoundSource.volume = creepySoundVolume;
			  creepSoundSource.pitch = creepySoundPitch;
			  creepSoundSource.PlayOneShot( creepSound );
			  yield return new WaitForSeconds( creepSound.length + drumDelay );
			  creepyIsPlaying = false;
		}
	}
	

	
	
	
	
	/// <summary>
	/// Checks the flags in a fixed order and the first set one wins. An open sign hides the
	/// out-of-charges line, which in turn hides photo text. Returns false and leaves displayText
	/// untouched when no flag is set.
	/// </summary>
	bool AssignText() {
		//This is for showing up a user GUI along with disappearing user GUI
	if(signOneBool == true)
	{ displayText ="So it looks like it is my turn to identify the corpses tonight. I remember Kenji told me that he lost the key to the gate near the second set of tori gates.";
			return true;
	}	
	else if(signTwoBool == true)
	{displayText ="So it looks like it is my turn to identify the corpses tonight. I remember Kenji told me that he lost the key to the gate near the second set of tori gates.";
			return true;
	}
	else if(signThreeBool == true)
	{displayText ="Life is an important thing we receive. Think once more about your parents, your siblings, your children. Don't suffer alone. Please talk with someone.";
			return true;
	}
	else if(signFourBool == true)
	{displayText ="Tori gates - 1km";
			return true;
	}
	else if(signFiveBool == true)
	{displayText ="Please respect your surroundings.";
			return true;
	}
	
	else if(signSixBool == true)
	{displayText ="Tori gates - 100m.";
			return true;
	}
	
	else if(SignAfterGateBool == true)
	{displayText ="<-- Stairway to Heaven - 500m.           Lake - 500m -->";
			return true;
	}
	
	else if(noLightbulbsLeft == true)
			{
	displayText = "It seems I've run out of charges...";
	return true;
	}
	
	else if(photoOneBool == true)
			{
	displayText = "Wait... This is a picture of my brother and I?";
	return true;
	}
	
	else if(photoTwoBool == true)
			{
	displayText = "Is this a picture of my parents? I can't seem to remember anything anymore...";
	return true;
	}
	
	
	else
	{
	return false;
	}
	}
	
/// <summary>
/// Raises noLightbulbsLeft for 5 seconds of scaled time.
/// </summary>
IEnumerator NoBulbText()
{
	{
	noLightbulbsLeft = true;
	yield return new WaitForSeconds(5F);
	noLightbulbsLeft = false;
	}
}



	/// <summary>
	/// Waits 3 seconds, then destroys the object referenced at that moment, not the one referenced
	/// when the coroutine started.
	/// </summary>
	IEnumerator DestroyObject()
	{
		yield return new WaitForSeconds(3F);
		Destroy(objectToBeDestroyed);
		
	}
	
	/// <summary>
	/// Called from Start, so the counter style is ready before the first OnGUI.
	/// </summary>
	void SetupTorchCounter()
	{
		style_TorchCounter.font = JuiceFont;
		style_TorchCounter.fontSize = 32;
		style_TorchCounter.alignment = TextAnchor.UpperCenter;
		style_TorchCounter.wordWrap = true;
		style_TorchCounter.normal.textColor = Color.white;
	}
	
	/// <summary>
	/// Picks the first band whose squared limit exceeds sqrDist; e.g. 150 falls in the under-200
	/// band, giving a delay of -0.6 and a volume of 0.4. At 2000 or more nothing is set, so the
	/// last values stay.
	/// </summary>
	void DrumDelay()//This is the enemy trail value for the creepSoundSources. Toying with the delay makes for a more psychologically frightening effect with the DrumSound
	{
		if(sqrDist < 30f)//drumdelay is negative for instant playback, pitch and volume were changes
		{
		drumDelay = -1f;
		creepySoundVolume = 1.0f;
		creepySoundPitch = 0.7f;
		}
		else if(sqrDist < 50f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.8f;
		creepySoundVolume = 0.8f;
		}
		else if(sqrDist < 100f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.7f;
		creepySoundVolume = 0.6f;
		}
		else if(sqrDist < 200f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.6f;
		creepySoundVolume = 0.4f;
		}
		else if(sqrDist < 300f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.5f;
		creepySoundVolume = 0.3f;
		}
		else if(sqrDist < 500f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.4f;
		creepySoundVolume = 0.25f;
		}
		else if(sqrDist < 600f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.3f;
		creepySoundVolume = 0.2f;
		}
		else if(sqrDist < 800f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.2f;
		creepySoundVolume = 0.15f;
		}
		else if(sqrDist < 1000f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = -0.1f;
		creepySoundVolume = 0.1f;
		}
		else if(sqrDist < 2000f)
		{
		creepySoundPitch = 0.7f;
		drumDelay = 0f;
		creepySoundVolume = 0.05f;
		}
	
	}
	
	/// <summary>
	/// Searches only while the reference is null, so a destroyed enemy is looked up again and
	/// enemyScript follows any new one.
	/// </summary>
	void MirotroEnemyCheck()
	{
		if (kizaruEnemy == null)
		{
			kizaruEnemy = GameObject.FindGameObjectWithTag("MirotroEnemy");
			// A second search, used only to test that the object exists before reading its
			// EnemyScript.
			if(GameObject.FindGameObjectWithTag("MirotroEnemy"))
			{
			enemyScript = kizaruEnemy.GetComponent<EnemyScript>();

			}
		}
	}
	
	
	
	/// <summary>
	/// Stopping the source after 4 seconds also cuts any other sound it is playing. The charge is
	/// spent only at the end, so the counter drops 4 seconds after release.
	/// </summary>
	IEnumerator PlayBlastSound()
	{
		audio.PlayOneShot(blastSound);
		yield return new WaitForSeconds(4.0f);
		//After play for a few seconds... stop it!
		audio.Stop();
		//Now play the "bulb popping" sfx.
		audio.PlayOneShot(blownLight);
		//Deplete charges
		torchCharges--;
	}
	
}
