/*
 * xUnit makes a new instance for each test, so the field initializer rebuilds the scene and resets
 * the clock to 0 every time. Static values such as FireButton's flags and GameController.score are
 * left alone. Each frame lasts 1/30 s. Host.Run rounds its seconds to whole frames and always runs
 * at least one. Until converts an absolute time into the frames still needed. Touch points use a
 * bottom-left origin.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// What FireButton does, each part run through Scene and the frame loop. The scene and the scripts' flags
/// are static, so these tests stay in one class, which runs one test at a time.
/// </summary>
public class FireButtonTests
{
	/// <summary>
	/// With a screen height of 800, GUI.Button sees these touches at top-left points (1150, 700),
	/// (1000, 480) and (1100, 300).
	/// </summary>
	private static readonly Vector2 Fire = new Vector2(1150f, 100f);
	private static readonly Vector2 Horse = new Vector2(1000f, 320f);
	private static readonly Vector2 Jump = new Vector2(1100f, 500f);

	private readonly FireButton fire = Scene.Build();

	/// <summary>
	/// Runs frames with no input until the clock reaches time.
	/// </summary>
	private static void Until(float time)
	{
		// Example: at clock 0.1, Until(0.5) runs Round(0.4 * 30) = 12 frames. If the clock is
		// already past the target, one frame still runs.
		Host.Run(time - Time.time, null, false);
	}

	private static AnimationState Archer(AnimationClip clip)
	{
		return GameObject.Find("ArcherPlayer").animation[clip.name];
	}

	private static CapsuleCollider Collider(string deer)
	{
		return (CapsuleCollider) GameObject.Find(deer).GetComponent("CapsuleCollider");
	}

	[Fact]
	public void SceneStartResetsFlagsSetsLayersAndFindsTheStringFollower()
	{
		FireButton.enableHorse = true;
		FireButton.jump = true;
		FireButton.fireClicked = true;
		// Zero seconds still runs one frame, and that frame calls every script's Start.
		Host.Run(0f, null, false);
		Assert.False(FireButton.enableHorse);
		Assert.False(FireButton.jump);
		Assert.False(FireButton.fireClicked);
		Assert.Equal(80, Archer(fire.tempStandingAnim).layer);
		Assert.Equal(81, Archer(fire.tempHorseAttackAnim).layer);
		Assert.Equal(49, GameObject.Find("horseSaddle").animation[fire.HorseAttackWithBowAnim.name].layer);
		Assert.Same(GameObject.Find("bowStringHand").GetComponent("stickTo"), fire.stickToScript);
	}

	[Fact]
	public void FireOnFootLocksForTwoSecondsAndDrawsOneArrowFromQuiverToHand()
	{
		// 0.1 s is three frames, and the touch begins only in the first of them.
		Host.Run(0.1f, Fire, false);
		Until(0.5f);
		Assert.False(fire.fireAllowed);
		Assert.Equal("Bip01 R Hand", fire.arrows[0].parent.name);
		Assert.True(fire.stickToScript.disabled);
		Until(1.4f);
		Assert.False(fire.stickToScript.disabled);
		Until(1.9f);
		Assert.Null(fire.arrows[0].parent);
		Assert.Same(fire.quiver, fire.arrows[1].parent);
		Assert.Equal(0.03f, fire.arrows[1].localPosition.x, 4);
		Assert.Same(fire.quiver, fire.arrows[2].parent);
		Assert.True(fire.stickToScript.disabled);
		Until(2.1f);
		Assert.True(fire.fireAllowed);
	}

	[Fact]
	public void HeldFireShootsOneArrowACycleAndTheQuiverRefillsAfterTheThird()
	{
		// This is a single Run of 132 frames, so the touch begins only once, in its first frame.
		Host.Run(4.4f, Fire, false);
		Assert.Null(fire.arrows[0].parent);
		Assert.Null(fire.arrows[1].parent);
		Assert.Same(fire.quiver, fire.arrows[2].parent);
		Host.Run(2.4f, Fire, false);
		Assert.All(fire.arrows, arrow => Assert.Same(fire.quiver, arrow.parent));
	}

	[Fact]
	public void AHitKillsTheNearestDeerAndRemovesItThreeSecondsLater()
	{
		// Score is static and survives Scene.Build, so the test checks the gain rather than an
		// absolute value.
		int score = GameController.score;
		Host.Run(0.1f, Fire, false);
		Until(2.9f);
		Assert.Equal(0, fire.counter);
		Until(3.1f);
		Assert.True(fire.Stag1Empty.activeSelf);
		Assert.Equal("     : 1/8", GUI.labelText);
		Assert.Equal(score + 10, GameController.score);
		GameObject deer = GameObject.Find("Dear");
		// A radius of 0 is never hit by Physics.Raycast, so later shots pass through this deer.
		Assert.Equal(0f, Collider("Dear").radius);
		Assert.True(deer.animation["death"].enabled);
		Assert.Equal(2f, Collider("Dear2").radius);
		Until(6.2f);
		Assert.Null(GameObject.Find("Dear"));
	}

	[Fact]
	public void AHeldTouchFiresOncePerLockAndTheNextShotPassesTheDeadDeer()
	{
		Host.Run(2.1f, Fire, false);
		Until(5.1f);
		// The second shot passes through the dead "Dear" (radius 0) and hits "Dear2", which turns
		// on the second marker.
		Assert.Equal(2, fire.counter);
		Assert.NotNull(GameObject.Find("Dear"));
		Assert.True(fire.Stag2Empty.activeSelf);
		Assert.False(fire.Stag3Empty.activeSelf);
	}

	[Fact]
	public void AMissChangesNothingAndAnEnemyHitPlaysDieOnTheEnemy()
	{
		// A 180° turn about y points the aim ray away from every deer, so nothing is hit.
		Camera.main.transform.localEulerAngles = new Vector3(0f, 180f, 0f);
		Host.Run(0.1f, Fire, false);
		Until(3.1f);
		Assert.Equal(0, fire.counter);
		Assert.Equal(2f, Collider("Dear").radius);
		Camera.main.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		GameObject enemy = new GameObject("enemy");
		enemy.tag = "Enemy";
		// At 5 m, halfway to "Dear", with radius 1, the enemy is the nearest collider on the ray.
		enemy.transform.position = GameObject.Find("Dear").transform.position * 0.5f;
		enemy.AddComponent<CapsuleCollider>().radius = 1f;
		enemy.AddComponent<Animation>().AddClip(fire.die);
		Host.Run(0.1f, Fire, false);
		Until(6.3f);
		Assert.True(enemy.animation[fire.die.name].enabled);
		Assert.Equal(0, fire.counter);
	}

	[Fact]
	public void TheShotSoundPlaysAtMostOnceEveryTwoAndAHalfSeconds()
	{
		Host.Run(0.1f, Fire, false);
		Until(3.1f);
		Assert.False(fire.startFireSound);
		Until(5.6f);
		Assert.True(fire.startFireSound);
	}

	[Fact]
	public void ReleasingMidDrawPutsTheArrowInTheHandBackInItsQuiverPose()
	{
		Host.Run(2.1f, Fire, false);
		Until(3.9f);
		Assert.Equal("Bip01 R Hand", fire.arrows[1].parent.name);
		Until(4.1f);
		Assert.Same(fire.quiver, fire.arrows[1].parent);
		Assert.Equal(0.03f, fire.arrows[1].localPosition.x, 4);
		Assert.Equal(0f, fire.arrows[1].localPosition.y, 4);
	}

	[Fact]
	public void TheHorseButtonTogglesMountingWithTimedPulses()
	{
		FireButton.getOn = false;
		FireButton.getOff = true;
		Host.Run(0f, Horse, false);
		Assert.True(FireButton.enableHorse);
		Assert.True(FireButton.getOn);
		Assert.True(FireButton.getOff);
		Assert.False(fire.zoomScript.enabled);
		Until(0.15f);
		Assert.True(fire.zoomScript.enabled);
		Until(0.95f);
		Assert.False(FireButton.getOn);
		Assert.False(FireButton.getOff);
		Transform archer = GameObject.Find("ArcherPlayer").transform;
		// The archer is moved off x 0 so the test can see when it is put back, between 1.8 s and
		// 1.9 s.
		archer.localPosition = new Vector3(1f, 0f, 0f);
		Host.Run(0f, Horse, false);
		Assert.False(FireButton.enableHorse);
		Until(1.8f);
		Assert.Equal(1f, archer.localPosition.x);
		Until(1.9f);
		Assert.Equal(0f, archer.localPosition.x);
	}

	[Fact]
	public void MountedFireDrawsWithTheMountedClipAndAimsHigher()
	{
		CapsuleCollider first = Collider("Dear");
		// Raised 0.6 m with radius 0.3, this sphere lies above the level on-foot ray, which misses
		// it and would hit "Dear2" instead. A kill of "Dear" therefore shows the mounted aim is
		// higher.
		first.radius = 0.3f;
		first.center = new Vector3(0f, 0.6f, 0f);
		Host.Run(0f, Horse, false);
		Host.Run(0.1f, Fire, false);
		Until(1f);
		Assert.True(GameObject.Find("horseSaddle").animation[fire.HorseAttackWithBowAnim.name].enabled);
		// In the stub, a crossfaded clip's weight climbs by deltaTime/fadeLength until it reaches
		// 1.
		Assert.Equal(1f, Archer(fire.tempHorseAttackAnim).weight);
		Assert.Equal("Bip01 R Hand", fire.arrows[0].parent.name);
		Until(1.95f);
		Assert.Null(fire.arrows[0].parent);
		Assert.Same(fire.quiver, fire.arrows[1].parent);
		Assert.True(fire.stickToScript.disabled);
		Until(3.1f);
		Assert.True(fire.Stag1Empty.activeSelf);
		Assert.False(fire.Stag2Empty.activeSelf);
	}

	[Fact]
	public void AJumpLastsOneSecondOnFootTwoMountedAndDoesNotRestartWhileOn()
	{
		Host.Run(0.5f, Jump, false);
		// The second press comes at about 0.53 s. If it restarted the jump, the jump would still
		// be on at 1.1 s.
		Host.Run(0f, Jump, false);
		Until(0.95f);
		Assert.True(FireButton.jump);
		Until(1.1f);
		Assert.False(FireButton.jump);
		Host.Run(0f, Horse, false);
		Host.Run(0f, Jump, false);
		Until(3.1f);
		Assert.True(FireButton.jump);
		Until(3.2f);
		Assert.False(FireButton.jump);
	}

	[Fact]
	public void InTheEditorLeftControlDrawsAndShootsWithTheMuzzleFlash()
	{
		// This is set after Scene.Build, because Host.Clear resets the platform to Android.
		Application.platform = RuntimePlatform.WindowsEditor;
		Host.Run(0f, null, true);
		Assert.True(Archer(fire.tempStandingAnim).enabled);
		Assert.True(fire.muzzelFlash.activeSelf);
		Until(2.9f);
		Assert.Equal(0, fire.counter);
		Until(3.1f);
		Assert.Equal(1, fire.counter);
	}
}
