/*
 * Runs the archer's shooting controls. It draws the jump, horse and fire buttons and a kill
 * counter, and turns a touch on the fire area (or Left Control in the Windows editor) into a bow
 * attack, then raycasts from the main camera to kill deer tagged Dear through Dear8. A touch sets
 * fireAllowed false, and while it stays false Update calls AttackWithBowNoHorse or
 * AttackWithBowWithHorse every frame; those read the clip's normalizedTime to carry the current
 * arrow from quiver to hand and fire it. Delayed Invoke calls reset state: FireAllowedTrue after 2
 * s reopens firing, checkHit after 3 s resolves the shot, and short timers clear the jump and
 * mount flags. Mode and input flags are public statics shared with any script, and Start must run
 * first because it fills the quiver poses and finds the stickTo component the attack methods use.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(GUITexture))]
public class FireButton : MonoBehaviour
{
	public Texture horseTexture;
	public GUISkin mySkin;
	/// <summary>
	/// Kills counted by checkHit, one per hit on a Dear-tagged collider; OnGUI shows it against a
	/// fixed total of 8.
	/// </summary>
	public int counter;
	public Texture bgs;
	/// <summary>
	/// Each of these eight objects is activated by checkHit when the matching deer is hit: tag Dear
	/// activates Stag1Empty, Dear2 activates Stag2Empty, and so on through Dear8.
	/// </summary>
	public GameObject Stag1Empty;
	public GameObject Stag2Empty;
	public GameObject Stag3Empty;
	public GameObject Stag4Empty;
	public GameObject Stag5Empty;
	public GameObject Stag6Empty;
	public GameObject Stag7Empty;
	public GameObject Stag8Empty;
	public AnimationClip die;
	
	private int touchCount;

	/// <summary>
	/// Set true by checkHit only when mounted; nothing here sets it back to false.
	/// </summary>
	public bool isFired = false;
	public Texture2D FireTexture;
	public Texture JumpTexture;
	public GameObject bloodEffect;
	public Texture2D FireNot;

	/// <summary>
	/// Goes false when a touch lands in rectFire and stays false until FireAllowedTrue runs 2 s
	/// after the shot starts, so the release branch in OnGUI waits for that reset.
	/// </summary>
	private bool istexFire = true;

	/// <summary>
	/// Read once when the component is constructed; the jump and horse buttons are sized from
	/// these, while the other rectangles read Screen again in Start or OnGUI.
	/// </summary>
	private float SW = Screen.width;
	private float SH = Screen.height;

	private Rect rectFire;

	public AnimationClip shootFrontPlayerAnim;
	public AnimationClip attackPlayerWithoutWeaponAnim1;
	public AnimationClip attackPlayerWithoutWeaponAnim2;
	public AnimationClip attackPlayerWithSwordAnim1;
	public AnimationClip attackPlayerWithSwordAnim2;
	public AnimationClip attackPlayerWithBowAnim;
	public AnimationClip HorseAttackWithBowAnim;
	public AnimationClip PlayerAttackWithBowAnim;
	public AnimationClip tempStandingAnim;
	public AnimationClip tempHorseAttackAnim;

	public GameObject muzzelFlash;
	public GameObject prefebBlood;

	public GameObject prefebDirt;
	public AudioClip dieSound;

	public AudioClip FireSound;

	/// <summary>
	/// Reference resolution; OnGUI divides the current screen size by it to build the GUI scale
	/// matrix.
	/// </summary>
	public float native_width = 1280;
	public float native_height = 800;
	
	private RaycastHit hit;
	public Animation idle_Anim;

	/// <summary>
	/// Set to 1000 in Start; the editor path shows the muzzle flash only while it is above zero.
	/// </summary>
	[NonSerialized]
	public static float MAX_HEALTH;

	public GameObject player;

	public GameObject horseOfPlayer;

	/// <summary>
	/// Weapon mode flags, read by Update and OnGUI to choose an attack; OnGUI sets bowSelected true
	/// and the other two false on each call.
	/// </summary>
	[NonSerialized]
	public static bool noWeaponSelected = true;

	[NonSerialized]
	public static bool swordSelected;

	[NonSerialized]
	public static bool bowSelected;

	/// <summary>
	/// True while mounted; toggled by the horse button and used to pick horse or standing attacks,
	/// jump length and ray aim.
	/// </summary>
	[NonSerialized]
	public static bool enableHorse;

	/// <summary>
	/// getOn and getOff act as short pulses: the horse button sets them, and getOnFalse and
	/// getOffFalse clear them 0.9 s later.
	/// </summary>
	[NonSerialized]
	public static bool getOn;

	[NonSerialized]
	public static bool getOff = true;

	/// <summary>
	/// Cleared by the horse button and set again by playIdleNowTrue 0.9 s after dismounting.
	/// </summary>
	[NonSerialized]
	public static bool playIdleNow;

	private bool isShooting = true;
	/// <summary>
	/// Either 0 or 1, re-rolled with Random.Range(0, 2) whenever fire is not pressed, to choose
	/// between the two unarmed or the two sword clips.
	/// </summary>
	public int forRandomAttack = 1;
	public int forWeapon = 1;

	[NonSerialized]
	public static bool fireSelected;

	public bool startFireSound;

	public int enemyPower = 10;
	public Transform archer;
	public Transform sword;
	public Transform bow;
	public Transform quiver;
	/// <summary>
	/// Arrows used in turn; their order sets the firing order, and currentArrow indexes into this
	/// array.
	/// </summary>
	public Transform[] arrows;
	public Transform horse;
	public Transform rightHand;
	private int currentArrow;
	/// <summary>
	/// Each arrow's local position and Euler rotation in the quiver, captured in Start and used to
	/// put arrows back; same length as arrows.
	/// </summary>
	private Vector3[] arrowsQuiverPosition;
	private Vector3[] arrowsQuiverRotation;
	/// <summary>
	/// Quiver pose of the arrow now in play, saved by the attack methods so OnGUI can return that
	/// arrow when fire is released.
	/// </summary>
	public Vector3 tempArrowPos;
	public Vector3 tempArrowRot;
	/// <summary>
	/// Set once the clip passes 0.2 and cleared after the arrow is shot, so each cycle of the clip
	/// shoots at most one arrow.
	/// </summary>
	private bool arrowGrabbed;
	private bool arrowGrabbed_Horse;

	[NonSerialized]
	public static bool jump;

	/// <summary>
	/// Component on the bow's sibling named bowStringHand; the attack methods set its disabled flag
	/// from the clip time.
	/// </summary>
	public stickTo stickToScript;

	private Rect rectJump;
	private bool istexJump = true;

	/// <summary>
	/// Touch area checked in OnGUI; a touch inside sets istexWeaponChange false.
	/// </summary>
	private Rect rectWeapon;
	private bool istexWeaponChange = true;

	public bool weaponChangeAllowed = true;

	/// <summary>
	/// False from a fire touch until FireAllowedTrue; Update plays the attack every frame for as
	/// long as it stays false, which is the 2 s lock window.
	/// </summary>
	public bool fireAllowed = true;

	/// <summary>
	/// Set true on a fire touch, in the editor bow path and by every checkHit; cleared when fire is
	/// not pressed.
	/// </summary>
	[NonSerialized]
	public static bool fireClicked;

	public ZoomCamera zoomScript;

	public projectile script;

	/// <summary>
	/// Repeats the field initializers; Screen.width and Screen.height are read here, at
	/// construction, not at Start.
	/// </summary>
	public FireButton()
	{
		native_width = 1280f;
		native_height = 800f;
		isShooting = true;
		forRandomAttack = 1;
		forWeapon = 1;
		enemyPower = 10;
		istexFire = true;
		SW = Screen.width;
		SH = Screen.height;
		istexJump = true;
		istexWeaponChange = true;
		weaponChangeAllowed = true;
		fireAllowed = true;
	}

	/// <summary>
	/// Resets the static flags, since statics keep their values from any earlier instance, and
	/// builds the touch rectangles and quiver data the other methods depend on.
	/// </summary>
	public virtual void Start()
	{
		FireButton.fireClicked = false;
		forWeapon = 1;
		FireButton.noWeaponSelected = true;
		FireButton.swordSelected = false;
		FireButton.bowSelected = false;
		FireButton.enableHorse = false;
		FireButton.jump = false;
		FireButton.playIdleNow = true;
		startFireSound = true;
		FireButton.MAX_HEALTH = 1000f;
		// These rectangles are tested against touch positions, which count pixels from the
		// bottom-left corner. On a 1280 x 800 screen rectFire is a 128 px square spanning x 1088
		// to 1216 and y 40 to 168 from the bottom, overlapping the fire texture OnGUI draws at 48
		// to 240 px from the bottom.
		rectFire = new Rect(Screen.width * 0.85f, Screen.height * 0.05f, Screen.width * 0.1f, Screen.width * 0.1f);
		rectJump = new Rect(Screen.width * 0.85f, Screen.height * 0.25f, Screen.width * 0.1f, Screen.width * 0.1f);
		rectWeapon = new Rect(Screen.width * 0.8f, Screen.height * 0.65f, Screen.width * 0.1f, Screen.width * 0.1f);
		// pixelInset returns a Rect struct by value, so each field is changed on a copy and
		// written back; the result is a square of side 0.1 of screen width at x 0.8 W, y 0.1 H.
		Rect inset = guiTexture.pixelInset;
		inset.x = Screen.width * 0.8f;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.y = Screen.height * 0.1f;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.width = Screen.width * 0.1f;
		guiTexture.pixelInset = inset;
		inset = guiTexture.pixelInset;
		inset.height = Screen.width * 0.1f;
		guiTexture.pixelInset = inset;
		// Gives each attack clip its own animation layer; higher layers take priority, so the bow
		// clips on layers 80 and 81 override the lower ones while they play.
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim1.name].layer = 27;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithoutWeaponAnim2.name].layer = 28;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim1.name].layer = 29;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithSwordAnim2.name].layer = 30;
		GameObject.Find("ArcherPlayer").animation[attackPlayerWithBowAnim.name].layer = 31;
		GameObject.Find("horseSaddle").animation[HorseAttackWithBowAnim.name].layer = 49;
		GameObject.Find("ArcherPlayer").animation[PlayerAttackWithBowAnim.name].layer = 59;
		GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].layer = 80;
		GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].layer = 81;
		// Records each arrow's starting pose in the quiver so the attack methods and the
		// wrap-around reset can restore it.
		arrowsQuiverPosition = new Vector3[arrows.Length];
		arrowsQuiverRotation = new Vector3[arrows.Length];
		for (int i = 0; i < arrows.Length; i++)
		{
			arrowsQuiverPosition[i] = arrows[i].localPosition;
			arrowsQuiverRotation[i] = arrows[i].localRotation.eulerAngles;
		}
		// Looks up the bowStringHand child under the bow's parent and takes its stickTo component
		// by name.
		stickToScript = (stickTo) bow.parent.Find("bowStringHand").GetComponent("stickTo");
	}

	/// <summary>
	/// Drives the attack animation each frame while a shot is locked in (fireAllowed false);
	/// otherwise it does nothing.
	/// </summary>
	public virtual void Update()
	{
		if (!fireAllowed)
		{
			if (!enableHorse)
			{
				if (FireButton.noWeaponSelected)
				{
					// forRandomAttack picks one of two clips; PlayMode.StopAll stops every other
					// clip on the player.
					if (forRandomAttack == 1)
					{
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
					}
					if (forRandomAttack == 0)
					{
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
					}
				}
				if (FireButton.swordSelected)
				{
					if (forRandomAttack == 1)
					{
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
					}
					if (forRandomAttack == 0)
					{
						GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
					}
				}
				// Called every frame of the lock; each call re-reads the clip time, so the arrow
				// motion advances frame by frame.
				if (FireButton.bowSelected)
				{
					AttackWithBowNoHorse();
				}
			}
			else
			{
				// Mounted, only the bow has an attack.
				if (FireButton.bowSelected)
				{
					AttackWithBowWithHorse();
				}
			}
		}
	}

	/// <summary>
	/// Runs for each GUI event, so several times per frame. It draws the HUD, handles the horse
	/// button, then handles input (Left Control in the Windows editor, touches elsewhere) and
	/// finally sets the GUI scale matrix.
	/// </summary>
	public virtual void OnGUI()
	{
		// Only records the press; the jump itself starts in the touch branch below.
		if (GUI.Button(new Rect(SW * 0.8f, SH * 0.3f, SW * 0.15f, SH * 0.15f), JumpTexture, mySkin.customStyles[0]))
		{
			istexJump = false;
		}
		GUI.DrawTexture(new Rect(Screen.width * 0.001f, Screen.height * 0.32f, Screen.width * 0.1f, Screen.height * 0.2f), bgs);
		// Shows counter out of 8, one for each Dear tag checkHit handles.
		GUI.Label(new Rect(0f, Screen.height * 0.4f, Screen.width * 0.1f, Screen.width * 0.1f), "     : " + counter + "/8", mySkin.customStyles[0]);
		GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
		// Forces bow mode on every call, so later checks of bowSelected in this call and in Update
		// see true.
		FireButton.noWeaponSelected = false;
		FireButton.swordSelected = false;
		FireButton.bowSelected = true;
		// Mount toggle: the zoom camera script is switched off and turned back on 0.1 s later in
		// either direction.
		if (GUI.Button(new Rect(SW * 0.7f, SH * 0.5f, SW * 0.2f, SH * 0.2f), horseTexture, mySkin.customStyles[0]))
		{
			zoomScript.enabled = false;
			FireButton.enableHorse = !FireButton.enableHorse;
			FireButton.playIdleNow = false;
			FireButton.getOn = !FireButton.getOn;
			// getOn flips on each press and getOnFalse clears it after 0.9 s, so a press more than
			// 0.9 s after the last one sets getOn and getOff true for 0.9 s; a second press inside
			// that time turns getOn back to false.
			if (FireButton.getOn)
			{
				FireButton.getOff = true;
			}
			if (FireButton.getOn)
			{
				Invoke("getOnFalse", 0.9f);
			}
			if (FireButton.getOff)
			{
				Invoke("getOffFalse", 0.9f);
			}
			// On dismount, playIdleNowTrue restores idle and resets the player's local pose after
			// 0.9 s.
			if (!FireButton.enableHorse)
			{
				Invoke("playIdleNowTrue", 0.9f);
				Invoke("ZoomCameraTrue", 0.1f);
			}
			if (FireButton.enableHorse)
			{
				Invoke("ZoomCameraTrue", 0.1f);
			}
		}
		// Editor path: holding Left Control attacks directly, without the 2 s lock that the touch
		// path uses.
		if (Application.platform == RuntimePlatform.WindowsEditor)
		{
			// GetKey stays true while held, so every OnGUI call during the hold runs the attack
			// again and schedules another checkHit 3 s later.
			if (Input.GetKey(KeyCode.LeftControl))
			{
				if (!FireButton.enableHorse)
				{
					if (FireButton.noWeaponSelected)
					{
						if (forRandomAttack == 1)
						{
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim1.name, PlayMode.StopAll);
						}
						if (forRandomAttack == 0)
						{
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithoutWeaponAnim2.name, PlayMode.StopAll);
						}
					}
					if (FireButton.swordSelected)
					{
						if (forRandomAttack == 1)
						{
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim1.name, PlayMode.StopAll);
						}
						if (forRandomAttack == 0)
						{
							GameObject.Find("ArcherPlayer").animation.Play(attackPlayerWithSwordAnim2.name, PlayMode.StopAll);
						}
					}
					if (FireButton.bowSelected)
					{
						AttackWithBowNoHorse();
						Invoke("checkHit", 3f);
						// MAX_HEALTH is 1000 from Start, so the flash shows unless it has been set
						// to zero or below.
						if (FireButton.MAX_HEALTH > 0f)
						{
							muzzelFlash.SetActiveRecursively(true);
						}
						FireButton.fireClicked = true;
					}
					else
					{
						// Reached when bow mode is off: re-rolls the attack choice, re-enables the
						// string hand and hides the flash.
						forRandomAttack = UnityEngine.Random.Range(0, 2);
						stickToScript.disabled = false;
						FireButton.fireClicked = false;
						muzzelFlash.SetActiveRecursively(false);
					}
				}
				else
				{
					if (FireButton.bowSelected)
					{
						AttackWithBowWithHorse();
						Invoke("checkHit", 3f);
					}
				}
			}
		}
		else
		{
			// A jump starts only if none is running; jumpFalse ends it after 1 s on foot or 2 s
			// mounted, and presses during that time are dropped.
			if (!istexJump)
			{
				istexJump = true;
				if (!FireButton.jump)
				{
					FireButton.jump = true;
					if (!FireButton.enableHorse)
					{
						Invoke("jumpFalse", 1f);
					}
					else
					{
						Invoke("jumpFalse", 2f);
					}
				}
			}
			// Every active touch is tested, so a touch inside the area counts even while another
			// finger is elsewhere.
			for (int i = 0;i < Input.touchCount; i++)
			{
				if (rectWeapon.Contains(Input.GetTouch(i).position) && Input.touchCount > 0)
				{
					istexWeaponChange = false;
				}
			}
			for (int j = 0;j < Input.touchCount; j++)
			{
				if (rectFire.Contains(Input.GetTouch(j).position) && Input.touchCount > 0)
				{
					istexFire = false;
				}
			}
			// istexFire stays false until FireAllowedTrue, so this branch keeps running for the
			// whole 2 s window even after the finger lifts.
			if (!istexFire)
			{
				FireButton.fireClicked = true;
				FireButton.fireSelected = true;
				GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
				// The first call after a touch locks firing: FireAllowedTrue unlocks after 2 s and
				// checkHit resolves the shot after 3 s, so the hit lands 1 s after the lock ends.
				// Holding the touch fires again each time the lock ends.
				if (fireAllowed)
				{
					fireAllowed = false;
					if (FireButton.bowSelected)
					{
						Invoke("checkHit", 3f);
						Invoke("FireAllowedTrue", 2f);
					}
					else
					{
						Invoke("checkHit", 3f);
						Invoke("FireAllowedTrue", 2f);
					}
				}
			}
			else
			{
				// Fire not pressed and no lock pending: clears the fire flags, hides the flash and
				// rolls the next unarmed or sword clip.
				forRandomAttack = UnityEngine.Random.Range(0, 2);
				FireButton.fireSelected = false;
				FireButton.fireClicked = false;
				GUI.DrawTexture(new Rect(Screen.width * 0.8f, Screen.height * 0.7f, Screen.width * 0.15f, Screen.width * 0.15f), FireTexture);
				muzzelFlash.SetActiveRecursively(false);
				isShooting = false;
				// An arrow still held in the hand by the player's bone is put back at its saved
				// quiver pose; the check is by the parent's name.
				if (arrows[currentArrow].parent.name == "Bip01 R Hand")
				{
					arrows[currentArrow].parent = quiver;
					arrows[currentArrow].localPosition = tempArrowPos;
					Vector3 eulerAngles = tempArrowRot;
					Quaternion localRotation = arrows[currentArrow].localRotation;
					localRotation.eulerAngles = eulerAngles;
					arrows[currentArrow].localRotation = localRotation;
				}
			}
		}
		// Scale factors relative to the 1280 x 800 reference; on 1920 x 1200 both are 1.5. The
		// matrix is set after all drawing in this call.
		float width = Screen.width / native_width;
		float height = Screen.height / native_height;
		GUI.matrix = Matrix4x4.TRS(new Vector3(0f, 0f, 0f), Quaternion.identity, new Vector3(width, height, 1f));
	}

	public virtual void WeaponChangeAllowedTrue()
	{
		weaponChangeAllowed = true;
	}

	/// <summary>
	/// Invoked 2 s after a fire touch; clearing both flags ends the lock and lets the next touch
	/// fire.
	/// </summary>
	public virtual void FireAllowedTrue()
	{
		fireAllowed = true;
		istexFire = true;
	}

	/// <summary>
	/// Resolves a shot after its delay: plays the fire sound, casts a ray through the main camera
	/// from a fixed viewport point, and applies the kill effects for whatever tag the hit collider
	/// has.
	/// </summary>
	public virtual void checkHit()
	{
		// Sound gate: after playing, the sound stays off for 2.5 s, so shots resolved inside that
		// time are silent.
		if (startFireSound)
		{
			AudioSource.PlayClipAtPoint(FireSound, transform.position);
			startFireSound = false;
			Invoke("StartSoundAgain", 2.5f);
		}
		Ray ray;
		// Viewport coordinates run 0 to 1 from the bottom-left, so both aim points sit just left
		// of centre; the mounted one is slightly higher.
		if (!FireButton.enableHorse)
		{
			ray = Camera.main.ViewportPointToRay(new Vector3(0.4666f, 0.5f, 0f));
		}
		else
		{
			ray = Camera.main.ViewportPointToRay(new Vector3(0.46666f, 0.55222f, 0f));
			print("Fire");
			isFired = true;
		}
		FireButton.fireClicked = true;
		// Nothing hit: the method ends after setting fireClicked, with no score change.
		if (!Physics.Raycast(ray, out hit))
		{
			return;
		}
		// Debug lines show only in the editor's scene view, but the Find calls for Player and
		// RayPoint still run on every hit.
		Debug.DrawLine(GameObject.Find("Player").transform.position, hit.point, Color.red);
		Vector3 position = GameObject.Find("RayPoint").transform.position;
		Vector3 direction = hit.point - position;
		Vector3 reflection = Vector3.Reflect(direction, hit.normal);
		Debug.DrawLine(position, hit.point, Color.red);
		Debug.DrawRay(hit.point, reflection, Color.green);
		// The die clip plays on the enemy that was hit.
		if (hit.collider.tag == "Enemy" || hit.collider.tag == "cc" || hit.collider.tag == "FirstFloorEnemy" || hit.collider.tag == "SecondFloorEnemy")
		{
			print("Enemy hitted");
			hit.collider.animation.Play(die.name);
		}
		// A collider has one tag, so at most one of the blocks below runs per hit.
		GameObject gameObject;
		CapsuleCollider capsuleCollider;
		GameObject gameObject2;
		CapsuleCollider capsuleCollider2;
		GameObject gameObject3;
		CapsuleCollider capsuleCollider3;
		GameObject gameObject4;
		CapsuleCollider capsuleCollider4;
		GameObject gameObject5;
		CapsuleCollider capsuleCollider5;
		GameObject gameObject6;
		CapsuleCollider capsuleCollider6;
		GameObject gameObject7;
		CapsuleCollider capsuleCollider7;
		GameObject gameObject8;
		CapsuleCollider capsuleCollider8;
		// Each Dear block follows one pattern: mark the matching Stag object, count the kill, add
		// 10 points, spawn blood for 0.5 s, collapse the collider, stop the other clips, play
		// death once and destroy the deer 3 s later.
		if (hit.collider.tag == "Dear2")
		{
			Stag2Empty.SetActive(true);
			counter++;
			GameController.score += 10;
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject, 0.5f);
			// Zero height and radius with centre y 0 collapse the deer's capsule while the death
			// clip plays. The deer must carry a CapsuleCollider; without one the string lookup
			// gives null and the next line throws.
			capsuleCollider = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider.height = 0f;
			capsuleCollider.radius = 0f;
			Vector3 center = capsuleCollider.center;
			center.y = 0f;
			capsuleCollider.center = center;
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("2HitAttack");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
		// Unlike Dear2, this and the remaining Dear blocks also play dieSound at this object's
		// position.
		if (hit.collider.tag == "Dear")
		{
			counter++;
			GameController.score += 10;
			Stag1Empty.SetActive(true);
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject2 = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject2, 0.5f);
			hit.collider.gameObject.animation.Stop("2HitAttack");
			AudioSource.PlayClipAtPoint(dieSound, transform.position);
			capsuleCollider2 = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider2.height = 0f;
			capsuleCollider2.radius = 0f;
			Vector3 center2 = capsuleCollider2.center;
			center2.y = 0f;
			capsuleCollider2.center = center2;
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
		if (hit.collider.tag == "Dear3")
		{
			Stag3Empty.SetActive(true);
			counter++;
			GameController.score += 10;
			hit.collider.gameObject.animation.Stop("2HitAttack");
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject3 = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject3, 0.5f);
			AudioSource.PlayClipAtPoint(dieSound, transform.position);
			capsuleCollider3 = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider3.height = 0f;
			capsuleCollider3.radius = 0f;
			Vector3 center3 = capsuleCollider3.center;
			center3.y = 0f;
			capsuleCollider3.center = center3;
			hit.collider.gameObject.animation.Stop("2HitAttack");
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
		if (hit.collider.tag == "Dear4")
		{
			Stag4Empty.SetActive(true);
			counter++;
			GameController.score += 10;
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject4 = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject4, 0.5f);
			hit.collider.gameObject.animation.Stop("2HitAttack");
			AudioSource.PlayClipAtPoint(dieSound, transform.position);
			capsuleCollider4 = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider4.height = 0f;
			capsuleCollider4.radius = 0f;
			Vector3 center4 = capsuleCollider4.center;
			center4.y = 0f;
			capsuleCollider4.center = center4;
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
		if (hit.collider.tag == "Dear5")
		{
			Stag5Empty.SetActive(true);
			counter++;
			GameController.score += 10;
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject5 = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject5, 0.5f);
			hit.collider.gameObject.animation.Stop("2HitAttack");
			AudioSource.PlayClipAtPoint(dieSound, transform.position);
			capsuleCollider5 = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider5.height = 0f;
			capsuleCollider5.radius = 0f;
			Vector3 center5 = capsuleCollider5.center;
			center5.y = 0f;
			capsuleCollider5.center = center5;
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
		if (hit.collider.tag == "Dear6")
		{
			counter++;
			GameController.score += 10;
			Stag6Empty.SetActive(true);
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject6 = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject6, 0.5f);
			hit.collider.gameObject.animation.Stop("2HitAttack");
			AudioSource.PlayClipAtPoint(dieSound, transform.position);
			capsuleCollider6 = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider6.height = 0f;
			capsuleCollider6.radius = 0f;
			Vector3 center6 = capsuleCollider6.center;
			center6.y = 0f;
			capsuleCollider6.center = center6;
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
		if (hit.collider.tag == "Dear7")
		{
			counter++;
			GameController.score += 10;
			Stag7Empty.SetActive(true);
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject7 = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject7, 0.5f);
			hit.collider.gameObject.animation.Stop("2HitAttack");
			AudioSource.PlayClipAtPoint(dieSound, transform.position);
			capsuleCollider7 = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider7.height = 0f;
			capsuleCollider7.radius = 0f;
			Vector3 center7 = capsuleCollider7.center;
			center7.y = 0f;
			capsuleCollider7.center = center7;
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
		// Dear8 is the last of the eight tags the kill label counts.
		if (hit.collider.tag == "Dear8")
		{
			counter++;
			GameController.score += 10;
			Stag8Empty.SetActive(true);
			hit.collider.gameObject.animation.Stop("hornAttack1");
			gameObject8 = (GameObject) UnityEngine.Object.Instantiate(bloodEffect, hit.point, transform.rotation);
			UnityEngine.Object.Destroy(gameObject8, 0.5f);
			hit.collider.gameObject.animation.Stop("2HitAttack");
			AudioSource.PlayClipAtPoint(dieSound, transform.position);
			capsuleCollider8 = hit.collider.gameObject.GetComponent("CapsuleCollider") as CapsuleCollider;
			capsuleCollider8.height = 0f;
			capsuleCollider8.radius = 0f;
			Vector3 center8 = capsuleCollider8.center;
			center8.y = 0f;
			capsuleCollider8.center = center8;
			hit.collider.gameObject.animation.Stop("idle1");
			hit.collider.gameObject.animation.Stop("walk");
			hit.collider.gameObject.animation.Stop("jumpAttack");
			hit.collider.gameObject.animation.Stop("roar");
			hit.collider.gameObject.animation.Stop("idle");
			hit.collider.gameObject.animation.Stop("run");
			hit.collider.gameObject.animation["death"].wrapMode = WrapMode.Once;
			hit.collider.gameObject.animation.Play("death");
			UnityEngine.Object.Destroy(hit.collider.gameObject, 3f);
		}
	}

	/// <summary>
	/// Reopens the fire-sound gate 2.5 s after it closed.
	/// </summary>
	public virtual void StartSoundAgain()
	{
		startFireSound = true;
	}

	/// <summary>
	/// Ends the jump started in OnGUI.
	/// </summary>
	public virtual void jumpFalse()
	{
		FireButton.jump = false;
	}

	public virtual void getOnFalse()
	{
		FireButton.getOn = false;
	}

	public virtual void getOffFalse()
	{
		FireButton.getOff = false;
	}

	/// <summary>
	/// Called 0.9 s after dismounting: sets the player to zero local position and rotation relative
	/// to its parent.
	/// </summary>
	public virtual void playIdleNowTrue()
	{
		FireButton.playIdleNow = true;
		GameObject.Find("ArcherPlayer").transform.localPosition = new Vector3(0f, 0f, 0f);
		GameObject.Find("ArcherPlayer").transform.localEulerAngles = new Vector3(0f, 0f, 0f);
	}

	/// <summary>
	/// Re-enables the zoom script that the horse button disabled.
	/// </summary>
	public virtual void ZoomCameraTrue()
	{
		zoomScript.enabled = true;
	}

	/// <summary>
	/// Called once per frame by Update (or per GUI call in the editor), keeping no state besides
	/// currentArrow and arrowGrabbed; each call reads the clip's normalizedTime and poses the
	/// current arrow for that moment.
	/// </summary>
	public virtual void AttackWithBowNoHorse()
	{
		print("attacking with just player");
		GameObject.Find("ArcherPlayer").animation.Play(tempStandingAnim.name, PlayMode.StopAll);
		isShooting = true;
		if (isShooting)
		{
			// Works only once the clip is at full blend weight, so nothing moves while it is still
			// fading in.
			if (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].weight == 1)
			{
				// The clip loops by hand: a time past 1 is reset to 0.
				if (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 1)
				{
					GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime = 0f;
				}
				// The string hand follows only between t 0.4375 and 0.74, which covers the draw and
				// hold.
				if (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 0.4375f && GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime < 0.74f)
				{
					stickToScript.disabled = false;
				}
				else
				{
					stickToScript.disabled = true;
				}
				Vector3 position = default(Vector3);
				Vector3 position2 = default(Vector3);
				Quaternion rotation = default(Quaternion);
				Quaternion rotation2 = default(Quaternion);
				float num = 0.12f;
				// Before t 0.12 the arrow is left where it is; after that it is posed fresh on
				// every call.
				if (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > num)
				{
					// The arrow is first set to its quiver pose to read the start of the move in
					// world space.
					arrows[currentArrow].parent = quiver;
					arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
					Vector3 eulerAngles = arrowsQuiverRotation[currentArrow];
					Quaternion localRotation = arrows[currentArrow].localRotation;
					localRotation.eulerAngles = eulerAngles;
					arrows[currentArrow].localRotation = localRotation;
					tempArrowPos = arrowsQuiverPosition[currentArrow];
					tempArrowRot = arrowsQuiverRotation[currentArrow];
					position = arrows[currentArrow].position;
					rotation = arrows[currentArrow].rotation;
					// Then it is moved to the fixed hand pose to read the end, and stays parented
					// to rightHand.
					arrows[currentArrow].parent = rightHand;
					arrows[currentArrow].localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
					Vector3 eulerAngles2 = new Vector3(0f, 4.8f, 269.3f);
					Quaternion localRotation2 = arrows[currentArrow].localRotation;
					localRotation2.eulerAngles = eulerAngles2;
					arrows[currentArrow].localRotation = localRotation2;
					position2 = arrows[currentArrow].position;
					rotation2 = arrows[currentArrow].rotation;
					// Position blends over t 0.12 to 0.22 and rotation over 0.21 to about 0.377.
					// At t 0.17 the position factor is 0.5 and the rotation factor is -0.24, which
					// Slerp clamps to 0, so the arrow is halfway along but still at its quiver
					// rotation.
					float num2 = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime - num) * 10f, 1f);
					float num3 = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime - num - 0.09f) * 6f, 1f);
					arrows[currentArrow].position = Vector3.Lerp(position, position2, num2);
					arrows[currentArrow].rotation = Quaternion.Slerp(rotation, rotation2, num3);
					// Reaching the 0.2 to 0.75 window arms the shot.
					if (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime >= 0.2f && GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime <= 0.75f)
					{
						arrowGrabbed = true;
					}
					// Past 0.75 the armed arrow is shot once, and the arrow now indexed is placed
					// in the quiver.
					if (GameObject.Find("ArcherPlayer").animation[tempStandingAnim.name].normalizedTime > 0.75f)
					{
						if (arrowGrabbed)
						{
							projectile projectile = (projectile) arrows[currentArrow].GetComponent("projectile");
							projectile.Shoot();
							// Advancing here means the lines after this block reset the next
							// arrow, not the one just shot.
							currentArrow++;
							// After the last arrow, e.g. the third of three, the index wraps to 0,
							// GoBackToQuiver is called on that last arrow and every arrow is
							// returned to its saved pose.
							if (currentArrow >= arrows.Length)
							{
								projectile.GoBackToQuiver();
								currentArrow = 0;
								for (int i = 0; i < arrows.Length; i++)
								{
									arrows[i].parent = quiver;
									arrows[i].localPosition = arrowsQuiverPosition[i];
									Vector3 eulerAngles3 = arrowsQuiverRotation[i];
									Quaternion localRotation3 = arrows[i].localRotation;
									localRotation3.eulerAngles = eulerAngles3;
									arrows[i].localRotation = localRotation3;
								}
							}
							// Disarms until the next cycle reaches 0.2 again.
							arrowGrabbed = false;
						}
						arrows[currentArrow].parent = quiver;
						arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
						Vector3 eulerAngles4 = arrowsQuiverRotation[currentArrow];
						Quaternion localRotation4 = arrows[currentArrow].localRotation;
						localRotation4.eulerAngles = eulerAngles4;
						arrows[currentArrow].localRotation = localRotation4;
					}
				}
			}
		}
		else
		{
			arrows[currentArrow].parent = quiver;
			arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
			Vector3 eulerAngles5 = arrowsQuiverRotation[currentArrow];
			Quaternion localRotation5 = arrows[currentArrow].localRotation;
			localRotation5.eulerAngles = eulerAngles5;
			arrows[currentArrow].localRotation = localRotation5;
			stickToScript.disabled = true;
		}
	}

	/// <summary>
	/// Mounted version of AttackWithBowNoHorse, with the same timing thresholds read from
	/// tempHorseAttackAnim; it also crossfades the saddle to its own bow clip.
	/// </summary>
	public virtual void AttackWithBowWithHorse()
	{
		print("attacking with horse");
		// CrossFade blends the saddle into its clip over 0.2 s, while the player clip is started
		// directly.
		GameObject.Find("horseSaddle").animation.CrossFade(HorseAttackWithBowAnim.name, 0.2f, PlayMode.StopAll);
		GameObject.Find("ArcherPlayer").animation.Play(tempHorseAttackAnim.name, PlayMode.StopAll);
		isShooting = true;
		if (isShooting)
		{
			if (GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].weight == 1)
			{
				if (GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 1)
				{
					GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime = 0f;
				}
				if (GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 0.4375f && GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime < 0.74f)
				{
					stickToScript.disabled = false;
				}
				else
				{
					stickToScript.disabled = true;
				}
				Vector3 position = default(Vector3);
				Vector3 position2 = default(Vector3);
				Quaternion rotation = default(Quaternion);
				Quaternion rotation2 = default(Quaternion);
				float num = 0.12f;
				if (GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > num)
				{
					arrows[currentArrow].parent = quiver;
					arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
					Vector3 eulerAngles = arrowsQuiverRotation[currentArrow];
					Quaternion localRotation = arrows[currentArrow].localRotation;
					localRotation.eulerAngles = eulerAngles;
					arrows[currentArrow].localRotation = localRotation;
					tempArrowPos = arrowsQuiverPosition[currentArrow];
					tempArrowRot = arrowsQuiverRotation[currentArrow];
					position = arrows[currentArrow].position;
					rotation = arrows[currentArrow].rotation;
					arrows[currentArrow].parent = rightHand;
					arrows[currentArrow].localPosition = new Vector3(-0.19f, 0.04f, 0.05f);
					Vector3 eulerAngles2 = new Vector3(0f, 4.8f, 269.3f);
					Quaternion localRotation2 = arrows[currentArrow].localRotation;
					localRotation2.eulerAngles = eulerAngles2;
					arrows[currentArrow].localRotation = localRotation2;
					position2 = arrows[currentArrow].position;
					rotation2 = arrows[currentArrow].rotation;
					// Same blend curves as on foot: position over t 0.12 to 0.22, rotation over
					// 0.21 to about 0.377.
					float num2 = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime - num) * 10f, 1f);
					float num3 = Mathf.Min((GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime - num - 0.09f) * 6f, 1f);
					arrows[currentArrow].position = Vector3.Lerp(position, position2, num2);
					arrows[currentArrow].rotation = Quaternion.Slerp(rotation, rotation2, num3);
					if (GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime >= 0.2f && GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime <= 0.75f)
					{
						arrowGrabbed = true;
					}
					if (GameObject.Find("ArcherPlayer").animation[tempHorseAttackAnim.name].normalizedTime > 0.75f)
					{
						if (arrowGrabbed)
						{
							projectile projectile = (projectile) arrows[currentArrow].GetComponent("projectile");
							projectile.Shoot();
							currentArrow++;
							// Same wrap as on foot: after the last arrow all arrows return to the
							// quiver and the index restarts at 0.
							if (currentArrow >= arrows.Length)
							{
								projectile.GoBackToQuiver();
								currentArrow = 0;
								for (int i = 0; i < arrows.Length; i++)
								{
									arrows[i].parent = quiver;
									arrows[i].localPosition = arrowsQuiverPosition[i];
									Vector3 eulerAngles3 = arrowsQuiverRotation[i];
									Quaternion localRotation3 = arrows[i].localRotation;
									localRotation3.eulerAngles = eulerAngles3;
									arrows[i].localRotation = localRotation3;
								}
							}
							arrowGrabbed = false;
						}
						arrows[currentArrow].parent = quiver;
						arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
						Vector3 eulerAngles4 = arrowsQuiverRotation[currentArrow];
						Quaternion localRotation4 = arrows[currentArrow].localRotation;
						localRotation4.eulerAngles = eulerAngles4;
						arrows[currentArrow].localRotation = localRotation4;
					}
				}
			}
		}
		else
		{
			arrows[currentArrow].parent = quiver;
			arrows[currentArrow].localPosition = arrowsQuiverPosition[currentArrow];
			Vector3 eulerAngles5 = arrowsQuiverRotation[currentArrow];
			Quaternion localRotation5 = arrows[currentArrow].localRotation;
			localRotation5.eulerAngles = eulerAngles5;
			arrows[currentArrow].localRotation = localRotation5;
			stickToScript.disabled = true;
		}
	}
}
