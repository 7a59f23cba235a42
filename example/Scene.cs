/*
 * Host.Clear wipes any earlier scene, pending Invokes and Destroys, resets the clock to 0 and sets
 * the platform to Android, so Build must run before any platform change. Objects are then made in
 * an order that later steps rely on: the tagged camera comes before Camera.main is read for the
 * aim ray. The Child and Clip helpers do the parenting and clip registration. The returned
 * FireButton is the object whose fields Program and the tests read.
 */
using UnityEngine;

/// <summary>
/// Builds the hunt's scene in code, as the engine would load it: a 1280x800 screen, the camera, the
/// archer with bow, string follower, right hand and a quiver of three arrows, the horse's saddle, eight
/// deer along the on-foot aim ray and the fire button wired to all of them.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Each name is used both as the object's name and as its tag, and GameObject.Find looks deer
	/// up by these names. The array order sets the distance along the aim ray, so "Dear" is the
	/// nearest deer, at 10 m.
	/// </summary>
	public static readonly string[] deer = { "Dear", "Dear2", "Dear3", "Dear4", "Dear5", "Dear6", "Dear7", "Dear8" };

	public static FireButton Build()
	{
		Host.Clear();
		// GUI.Button flips touch y against Screen.height, and ViewportPointToRay uses width/height
		// as the aspect, here 1.6.
		Screen.width = 1280;
		Screen.height = 800;
		GameObject camera = new GameObject("Main Camera");
		// Camera.main finds the active object with this tag, so the aim ray at Build's end depends
		// on it.
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();

		GameObject button = new GameObject("FireButton");
		button.AddComponent<GUITexture>();
		FireButton fire = button.AddComponent<FireButton>();
		fire.zoomScript = camera.AddComponent<ZoomCamera>();
		fire.mySkin = new GUISkin { customStyles = new[] { new GUIStyle() } };
		// A single texture object serves all four fields.
		fire.horseTexture = fire.bgs = fire.JumpTexture = fire.FireTexture = new Texture2D();

		Transform player = new GameObject("Player").transform;
		// With the player at y -1.5, its RayPoint child at local y 1.5 sits at world (0, 0, 1).
		player.position = new Vector3(0f, -1.5f, 1f);
		Child("RayPoint", player, new Vector3(0f, 1.5f, 0f));
		Transform archer = Child("ArcherPlayer", player, new Vector3(0f, 0f, 0f));
		fire.rightHand = Child("Bip01 R Hand", archer, new Vector3(0.25f, 1.4f, 0.3f));
		Transform leftHand = Child("Bip01 L Hand", archer, new Vector3(-0.1f, 1.4f, 0.9f));
		fire.bow = Child("bow", leftHand, new Vector3(0f, 0f, 0f));
		// The stickTo script records its rest pose at Start: local (0, 0, -0.1) under the left
		// hand.
		Child("bowStringHand", leftHand, new Vector3(0f, 0f, -0.1f)).gameObject.AddComponent<stickTo>().target = fire.rightHand;
		fire.muzzelFlash = Child("muzzleFlash", fire.bow, new Vector3(0f, 0f, 0.1f)).gameObject;
		fire.muzzelFlash.SetActive(false);
		fire.quiver = Child("quiver", archer, new Vector3(0.2f, 1.3f, -0.2f));
		fire.arrows = new Transform[3];
		for (int i = 0; i < fire.arrows.Length; i++)
		{
			// Each arrow sits 0.03 m further along the quiver's x. For example, arrow2 is at x
			// 0.03, the value the tests expect after it returns.
			fire.arrows[i] = Child("arrow" + (i + 1), fire.quiver, new Vector3(0.03f * i, 0f, 0f));
			fire.arrows[i].localEulerAngles = new Vector3(-80f, 10f * i, 0f);
			// projectile.Start stores the current parent, the quiver, which GoBackToQuiver
			// restores later.
			fire.arrows[i].gameObject.AddComponent<projectile>();
		}
		Animation archerAnimation = archer.gameObject.AddComponent<Animation>();
		fire.shootFrontPlayerAnim = Clip(archerAnimation, "shootFront", 1f);
		fire.attackPlayerWithoutWeaponAnim1 = Clip(archerAnimation, "punch1", 1f);
		fire.attackPlayerWithoutWeaponAnim2 = Clip(archerAnimation, "punch2", 1f);
		fire.attackPlayerWithSwordAnim1 = Clip(archerAnimation, "sword1", 1f);
		fire.attackPlayerWithSwordAnim2 = Clip(archerAnimation, "sword2", 1f);
		fire.attackPlayerWithBowAnim = Clip(archerAnimation, "bow", 1f);
		fire.PlayerAttackWithBowAnim = Clip(archerAnimation, "horseBow", 1f);
		// Both draw clips last 2.4 s; the stub advances normalizedTime by deltaTime/length each
		// frame.
		fire.tempStandingAnim = Clip(archerAnimation, "bowDraw", 2.4f);
		fire.tempHorseAttackAnim = Clip(archerAnimation, "horseBowDraw", 2.4f);
		fire.die = Clip(archerAnimation, "die", 1f);
		fire.HorseAttackWithBowAnim = Clip(new GameObject("horseSaddle").AddComponent<Animation>(), "saddleBow", 1f);

		Ray aim = Camera.main.ViewportPointToRay(new Vector3(0.4666f, 0.5f, 0f));
		for (int i = 0; i < deer.Length; i++)
		{
			GameObject animal = new GameObject(deer[i]);
			animal.tag = deer[i];
			// The ray starts at the camera, which is at the origin with no rotation. Its x slope
			// is (0.4666 - 0.5) * 2 * tan 30° * 1.6 ≈ -0.062. The deer are spaced 10 m apart with
			// radius 2, so their spheres never overlap.
			animal.transform.position = aim.origin + aim.direction * (10f * (i + 1));
			animal.AddComponent<CapsuleCollider>().radius = 2f;
			Clip(animal.AddComponent<Animation>(), "death", 1f);
		}
		GameObject[] stags = new GameObject[8];
		for (int i = 0; i < stags.Length; i++)
		{
			stags[i] = new GameObject("Stag" + (i + 1) + "Empty");
			// All eight markers start inactive; the tests expect only the one for each kill to
			// turn on.
			stags[i].SetActive(false);
		}
		fire.Stag1Empty = stags[0];
		fire.Stag2Empty = stags[1];
		fire.Stag3Empty = stags[2];
		fire.Stag4Empty = stags[3];
		fire.Stag5Empty = stags[4];
		fire.Stag6Empty = stags[5];
		fire.Stag7Empty = stags[6];
		fire.Stag8Empty = stags[7];
		fire.bloodEffect = new GameObject("bloodEffect");
		fire.bloodEffect.SetActive(false);
		return fire;
	}

	/// <summary>
	/// Parenting comes before localPosition on purpose. If the order were swapped, the parent
	/// setter would keep the world pose, and the intended offset would end up as a world position.
	/// </summary>
	private static Transform Child(string name, Transform parent, Vector3 localPosition)
	{
		Transform child = new GameObject(name).transform;
		child.parent = parent;
		child.localPosition = localPosition;
		return child;
	}

	private static AnimationClip Clip(Animation animation, string name, float length)
	{
		// The clip's name is the key Animation uses to look up its state; adding a second clip
		// with the same name replaces the first.
		AnimationClip clip = new AnimationClip { name = name, length = length };
		animation.AddClip(clip);
		return clip;
	}
}
