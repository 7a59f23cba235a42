using UnityEngine;
using Xunit;

/// <summary>
/// The jobs of FireButton, each run through Scene and the frame loop. The scene and the scripts' flags
/// are static, so these tests stay in one class, which runs one test at a time.
/// </summary>
public class JobTests
{
	private static readonly Vector2 Fire = new Vector2(1150f, 100f);
	private static readonly Vector2 Horse = new Vector2(1000f, 320f);
	private static readonly Vector2 Jump = new Vector2(1100f, 500f);

	private readonly FireButton fire = Scene.Build();

	/// <summary>
	/// Runs frames with no input until the clock reaches time.
	/// </summary>
	private static void Until(float time)
	{
		Host.Run(time - Time.time, null, false);
	}

	private static AnimationState Archer(AnimationClip clip)
	{
		return GameObject.Find("ArcherPlayer").animation[clip.name];
	}

	[Fact]
	public void SceneStartResetsFlagsSetsLayersAndFindsTheStringFollower()
	{
		FireButton.enableHorse = true;
		FireButton.jump = true;
		FireButton.fireClicked = true;
		Host.Run(0f, null, false);
		Assert.False(FireButton.enableHorse);
		Assert.False(FireButton.jump);
		Assert.False(FireButton.fireClicked);
		Assert.Equal(80, Archer(fire.tempStandingAnim).layer);
		Assert.Equal(81, Archer(fire.tempHorseAttackAnim).layer);
		Assert.Equal(49, GameObject.Find("horseSaddle").animation[fire.HorseAttackWithBowAnim.name].layer);
		Assert.Same(GameObject.Find("bowStringHand").GetComponent("stickTo"), fire.stickToScript);
	}
}
