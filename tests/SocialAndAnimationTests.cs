/*
 * Tests the social buttons and the menu animations in the static host. Leaderboard and achievement
 * buttons open their boards only while SolnoLio is logged in. The OpenFeint button and the Game
 * Center icons swap materials or visibility as the login changes. The animation part runs several
 * steps and checks frame swaps, a sine-shaped movement and rotations.
 */
using UnityEngine;
using Xunit;

public class SocialAndAnimationTests : MenuTest
{
	[Fact]
	public void SocialButtonsOpenTheBoardsOnlyOnlineAndTheIconsFollowTheState()
	{
		SolnoLio.Enable = true;
		AchievementsButton achievements = Add<AchievementsButton>();
		ScoreButton score = Add<ScoreButton>();
		OpenFeintButton openFeint = Add<OpenFeintButton>();
		openFeint.EnabledMaterial = new Material();
		openFeint.DisabledMaterial = new Material();
		GameCenterMenuSelection selection = Add<GameCenterMenuSelection>();
		selection.MenuGameCenter = Add<GUI3DPanel>();
		selection.EnabledScore = Add<GUI3DObject>();
		selection.EnabledAchievements = Add<GUI3DObject>();
		selection.DisabledScore = Add<GUI3DObject>();
		selection.DisabledAchievements = Add<GUI3DObject>();
		// EnabledScore starts hidden, so the later check shows that logging in turned it on.
		selection.EnabledScore.renderer.enabled = false;
		Host.Step();

		Click( achievements );
		Click( score );
		// Offline, the clicks open nothing and the icons keep their disabled state.
		Assert.DoesNotContain( Host.Log, line => line.Contains( "opened" ) );
		Assert.Same( openFeint.DisabledMaterial, openFeint.renderer.material );
		Assert.False( selection.MenuGameCenter.Visible || selection.MenuGameCenter.CheckEvents );
		Assert.False( selection.EnabledScore.renderer.enabled );

		// Only the backend is given; the other arguments are null.
		SolnoLio.Login( SolnoLioBackend.OPENFEINT, null, null, null, null );
		Host.Step();
		Click( achievements );
		Click( score );
		Assert.Contains( "SolnoLio: achievements opened", Host.Log );
		Assert.Contains( "SolnoLio: leaderboards opened", Host.Log );
		Assert.Same( openFeint.EnabledMaterial, openFeint.renderer.material );
		Assert.True( selection.EnabledScore.renderer.enabled && selection.EnabledAchievements.renderer.enabled );
		Assert.False( selection.DisabledScore.renderer.enabled || selection.DisabledAchievements.renderer.enabled );

		// Disconnecting brings back the disabled icons on the next step.
		SolnoLio.Disconnect();
		Host.Step();
		Assert.False( selection.EnabledScore.renderer.enabled || selection.EnabledAchievements.renderer.enabled );
		Assert.True( selection.DisabledScore.renderer.enabled && selection.DisabledAchievements.renderer.enabled );
	}

	[Fact]
	public void MenuAnimationsMoveTurnAndSwapFramesOverTime()
	{
		AvatarFalling falling = Add<AvatarFalling>();
		falling.AnimTextures = new[] { new Texture2D( 1, 1 ), new Texture2D( 1, 1 ) };
		falling.TimeBetweenFrames = 0.055f;
		TwoFramesAnimation twoFrames = Add<TwoFramesAnimation>();
		twoFrames.TimeBetweenFrames = 0.055f;
		twoFrames.SecondFrame = new Material();
		RandomRotation randomRotation = Add<RandomRotation>();
		SmoothRandomMovement movement = Add<SmoothRandomMovement>();
		movement.Speed = 90f;
		movement.Distance = 2f;
		GameObject turned = new GameObject( "Turned" );
		turned.transform.rotation = Quaternion.AngleAxis( 90f, new Vector3( 0f, 1f, 0f ) );
		SmoothRotate rotate = Add<SmoothRotate>( "Rotate", turned.transform );

		// After six steps both animations have reached their second frame; three steps later they
		// show the other frame.
		Host.Step( 6 );
		Assert.Same( falling.AnimTextures[0], falling.renderer.material.mainTexture );
		Assert.Same( twoFrames.SecondFrame, twoFrames.renderer.material );
		Host.Step( 3 );
		Assert.Same( falling.AnimTextures[1], falling.renderer.material.mainTexture );
		Assert.Same( twoFrames.ImageMaterial, twoFrames.renderer.material );

		Assert.NotEqual( Vector3.zero, falling.transform.localPosition );
		// After 0.18 seconds this expects Distance × sin(Speed × t in degrees): 2 × sin(16.2°) ≈
		// 0.558, checked to three decimals.
		Assert.Equal( 2f * Mathf.Sin( 90f * 0.18f * Mathf.Deg2Rad ), movement.transform.position.y, 3 );
		Assert.NotEqual( Quaternion.identity, randomRotation.transform.rotation );
		Assert.NotEqual( Quaternion.identity, rotate.transform.localRotation );
		// Under a turned parent it only tilts by Ammount around the orientation it started with.
		Quaternion start = turned.transform.rotation, now = rotate.transform.rotation;
		// A dot product above 0.9999 keeps the two rotations within about 1.6 degrees of each
		// other.
		Assert.True( start.x * now.x + start.y * now.y + start.z * now.z + start.w * now.w > 0.9999f );
	}
}
