/*
 * Runs the player's in-game HUD (pause and options menu, crosshair, death screen and objective
 * list) plus the car and gate triggers. Update reads the death code, the key flag and the
 * marked-corpse number from components on PlayerBn and uses them to set the dead and Canleave
 * flags. OnGUI draws from those flags. GUI rects are laid out for 1920×1200 and scaled to the real
 * screen through GUI.matrix, which is restored at the end of OnGUI. Pausing and death both freeze
 * Time.timeScale and audio, and only the menu buttons undo that.
 */
using UnityEngine;

public class loadmenufromanywhere : MonoBehaviour
{
	/// <summary>
	/// Crosshair side as a fraction of screen width: at 1920 wide, (int)(1920 × 0.0125) = 24
	/// pixels.
	/// </summary>
	private const float crossHairPercantage = 0.0125f;

	public Texture youaredead;

	public Texture nooneleavesalive;

	public Texture bloodspat;

	public Texture bloodspat2;

	private bool paused;

	public GUISkin Buttonskin;

	public GUISkin Otherskin;

	private bool dead;

	private float deathTimer;

	private bool gateopen;

	private bool Canleave;

	/// <summary>
	/// Set by the car trigger so that Wangel1 is spawned at most once.
	/// </summary>
	private bool wangel1Spawned;

	public GameObject Sluggy;

	public GameObject Wangel;

	public GameObject Wangel1;

	public markcorpses Corpse;

	public PlayerManager Key;

	public FPSInputControllerB Death;

	private Texture2D crossHairTex;

	public Vector3 scale;

	/// <summary>
	/// Reference layout size. At 1280×800 both scale factors are 0.667, so a rect at x 890 lands
	/// near pixel 593.
	/// </summary>
	public float originalWidth = 1920f;

	public float originalHeight = 1200f;

	public bool optionsBox;

	private void Start()
	{
		this.Death = GameObject.Find("PlayerBn").GetComponent<FPSInputControllerB>();
		this.Key = GameObject.Find("PlayerBn").GetComponent<PlayerManager>();
		this.Corpse = GameObject.Find("PlayerBn").GetComponent<markcorpses>();
		// The texture is built once at the start-up width, while OnGUI recomputes the same size on
		// every call to place it.
		int size = (int)(Screen.width * crossHairPercantage);
		this.crossHairTex = new Texture2D(size, size, TextureFormat.RGBA32, false);
		int half = size / 2;
		// Clears every pixel to transparent first, so only the two lines drawn next are visible.
		for (int i = 0; i < size; i++)
		{
			for (int j = 0; j < size; j++)
			{
				this.crossHairTex.SetPixel(i, j, new Color(0f, 0f, 0f, 0f));
			}
		}
		// Draws one white row and one white column through index half; with size 24 these are row
		// 12 and column 12.
		for (int k = 0; k < size; k++)
		{
			this.crossHairTex.SetPixel(k, half, Color.white);
			this.crossHairTex.SetPixel(half, k, Color.white);
		}
		// Apply uploads the SetPixel changes; without it the drawn texture would not show them.
		this.crossHairTex.Apply();
	}

	private void Update()
	{
		// Canleave becomes true once markednum reaches 2 and the key is held, and nothing here
		// sets it back.
		if (this.Corpse.markednum >= 2 && this.Key.keyGot)
		{
			this.Canleave = true;
		}
		// Escape only enters the pause; leaving it happens through the Continue or Exit buttons in
		// OnGUI.
		if (Input.GetKeyDown("escape"))
		{
			this.paused = true;
			Time.timeScale = 0f;
		}
		// The death code picks whom to face: 1 is the object tagged WangelEnemy, 2 is
		// Sluggy(Clone) and 3 is Wangel1(Clone). The target is searched for every frame, and the
		// early returns let only one branch run.
		if (this.Death.death == 1f)
		{
			this.dead = true;
			// deathTimer grows with scaled time, so it stops once OnGUI sets timeScale to 0 after
			// 3.3 seconds.
			this.deathTimer += 1f * Time.deltaTime;
			this.Wangel = GameObject.FindGameObjectWithTag("WangelEnemy");
			// Using the player's own y keeps the look level, so the player turns only around the
			// vertical axis.
			base.transform.LookAt(new Vector3(this.Wangel.transform.position.x, base.transform.position.y, this.Wangel.transform.position.z));
			return;
		}
		if (this.Death.death == 2f)
		{
			this.dead = true;
			this.deathTimer += 1f * Time.deltaTime;
			this.Sluggy = GameObject.Find("Sluggy(Clone)");
			base.transform.LookAt(new Vector3(this.Sluggy.transform.position.x, base.transform.position.y, this.Sluggy.transform.position.z));
			return;
		}
		if (this.Death.death == 3f)
		{
			this.dead = true;
			this.deathTimer += 1f * Time.deltaTime;
			this.Wangel1 = GameObject.Find("Wangel1(Clone)");
			base.transform.LookAt(new Vector3(this.Wangel1.transform.position.x, base.transform.position.y, this.Wangel1.transform.position.z));
		}
	}

	private void OnGUI()
	{
		this.scale.x = Screen.width / this.originalWidth;
		this.scale.y = Screen.height / this.originalHeight;
		this.scale.z = 1f;
		Matrix4x4 matrix = GUI.matrix;
		// Scales GUI coordinates so the 1920×1200 layout fills the screen; the previous matrix is
		// kept so it can be restored at the end.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, this.scale);
		GUI.skin = this.Buttonskin;
		if (this.paused)
		{
			AudioListener.pause = true;
			// These pause settings are applied again on every GUI call while paused.
			base.GetComponent<PlayerManager>().enabled = false;
			Screen.lockCursor = false;
			Screen.showCursor = true;
			GUI.Label(new Rect(925f, 325f, 250f, 150f), "Paused");
			if (GUI.Button(new Rect(890f, 400f, 195f, 30f), "Continue"))
			{
				Screen.lockCursor = true;
				Screen.showCursor = false;
				Time.timeScale = 1f;
				this.paused = false;
				base.GetComponent<PlayerManager>().enabled = true;
				AudioListener.pause = false;
			}
			if (GUI.Button(new Rect(890f, 600f, 195f, 30f), "Exit"))
			{
				Application.LoadLevel("mainmenu");
				Time.timeScale = 1f;
				this.paused = false;
				AudioListener.pause = false;
			}
			if (GUI.Button(new Rect(890f, 500f, 195f, 30f), "Options"))
			{
				this.optionsBox = true;
			}
			if (this.optionsBox)
			{
				// This replaces Buttonskin itself, so the other skin applies from the next GUI
				// call onward and stays after Back.
				this.Buttonskin = this.Otherskin;
				GUI.Box(new Rect(850f, 400f, 300f, 500f), "Options");
				// One slider drives both axes. It reads the X value as the current one and is
				// limited to 10–200.
				FPSMouseLook.sensitivityY = FPSMouseLook.sensitivityX = GUI.HorizontalSlider(new Rect(855f, 450f, 250f, 30f), FPSMouseLook.sensitivityX, 10f, 200f);
				GUI.Label(new Rect(855f, 475f, 250f, 30f), "Mouse sensitivity");
				if (GUI.Button(new Rect(890f, 850f, 195f, 30f), "Back"))
				{
					this.optionsBox = false;
				}
			}
		}
		else
		{
			// Drawn in scaled GUI space, so the screen-centre rect is divided by the scale to stay at
			// the centre at any screen size.
			int size = (int)(Screen.width * crossHairPercantage);
			int half = size / 2;
			// At 1920×1200 the scale is 1, size is 24 and half is 12, which gives a 24-pixel rect
			// at (948, 588).
			GUI.DrawTexture(new Rect((Screen.width / 2 - half) / this.scale.x, (Screen.height / 2 - half) / this.scale.y, size / this.scale.x, size / this.scale.y), this.crossHairTex, ScaleMode.ScaleAndCrop);
		}
		if (this.dead)
		{
			// Input, look and manager components are disabled again on every GUI call while dead.
			base.GetComponent<FPSInputControllerB>().enabled = false;
			base.GetComponent<FPSMouseLook>().enabled = false;
			base.GetComponentInChildren<FPSMouseLook>().enabled = false;
			base.GetComponent<PlayerManager>().enabled = false;
			// The death screen waits 3.3 seconds of scaled time, while Update keeps turning the
			// player toward the killer.
			if (this.deathTimer > 3.3f)
			{
				AudioListener.pause = true;
				Time.timeScale = 0f;
				Screen.lockCursor = false;
				Screen.showCursor = true;
				// The extra blood splash is drawn only if the escape conditions were not yet met.
				if (!this.Canleave)
				{
					GUI.DrawTexture(new Rect(700f, 200f, 600f, 200f), this.bloodspat2);
				}
				GUI.DrawTexture(new Rect(700f, 250f, 587f, 115f), this.youaredead);
				GUI.DrawTexture(new Rect(835f, 335f, 250f, 200f), this.bloodspat);
				GUI.DrawTexture(new Rect(835f, 435f, 250f, 200f), this.bloodspat);
				// Both buttons load mainmenu and restore time and audio; only Play Again clears
				// dead.
				if (GUI.Button(new Rect(880f, 400f, 195f, 30f), "Play Again"))
				{
					Application.LoadLevel("mainmenu");
					Time.timeScale = 1f;
					this.dead = false;
					AudioListener.pause = false;
				}
				if (GUI.Button(new Rect(890f, 500f, 195f, 30f), "Exit"))
				{
					Application.LoadLevel("mainmenu");
					Time.timeScale = 1f;
					AudioListener.pause = false;
				}
			}
		}
		// All six objectives are drawn in the current colour, and each finished one is then
		// redrawn in grey over the same rect.
		GUI.Label(new Rect(20f, 10f, 200f, 100f), "Objective's:");
		GUI.Label(new Rect(20f, 40f, 270f, 100f), "Identify Corpse 1");
		GUI.Label(new Rect(20f, 70f, 200f, 100f), "Find Key");
		GUI.Label(new Rect(20f, 100f, 270f, 100f), "Open Gate");
		GUI.Label(new Rect(20f, 130f, 270f, 100f), "Identify Corpse 2");
		GUI.Label(new Rect(20f, 160f, 200f, 100f), "Escape");
		if (this.Key.keyGot)
		{
			GUI.color = Color.grey;
			GUI.Label(new Rect(20f, 70f, 200f, 100f), "Find Key");
		}
		if (this.Corpse.markednum >= 1)
		{
			GUI.color = Color.grey;
			GUI.Label(new Rect(20f, 40f, 270f, 100f), "Identify Corpse 1");
		}
		if (this.Corpse.markednum >= 2)
		{
			GUI.color = Color.grey;
			GUI.Label(new Rect(20f, 130f, 270f, 100f), "Identify Corpse 2");
		}
		if (this.gateopen)
		{
			GUI.color = Color.grey;
			GUI.Label(new Rect(20f, 100f, 270f, 100f), "Open Gate");
		}
		GUI.matrix = matrix;
	}

	private void OnTriggerEnter(Collider carCollider)
	{
		if (carCollider.gameObject.name == "Goodcar" && this.Canleave && !this.wangel1Spawned)
		{
			// Reaching the car spawns one Wangel1 at a fixed point to chase the escaping player.
			UnityEngine.Object.Instantiate(this.Wangel1, new Vector3(45f, 1f, 591f), Quaternion.identity);
			this.wangel1Spawned = true;
			// This LookAt reads the Wangel1 field's transform; the spawned copy is not stored.
			if (this.Death.death == 3f)
			{
				base.transform.LookAt(new Vector3(this.Wangel1.transform.position.x, base.transform.position.y, this.Wangel1.transform.position.z));
			}
		}
		// The gate objective is marked only if the key is already held on entering, and gateopen
		// is never cleared.
		if (carCollider.gameObject.name == "ToriiGateFBX" && this.Key.keyGot)
		{
			this.gateopen = true;
		}
	}
}
