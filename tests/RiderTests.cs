/*
 * Drives the rider's playerAnimation through the example's scene with keys, touches and sent
 * messages. It then checks the animations, sounds and score, and the bike's speed and steering.
 * Play.Seconds runs whole frames of 1/60 s, so most expected numbers are frame counts: 0.05 s is 3
 * frames and 0.45 s is 27.
 */
using UnityEngine;
using Xunit;

/// <summary>The rider's playerAnimation in the example's scene: kicks, nitro, wheelie, crashes and hits.</summary>
public class RiderTests {
	/// <summary>
	/// xUnit builds a new RiderTests for each test, so each test starts from a fresh Game. The
	/// properties below look up their components on every access, so they follow game when a test
	/// replaces it.
	/// </summary>
	Game game = new Game();
	playerAnimation player => game.rider.GetComponent<playerAnimation>();
	Animation animation => player.childObject.animation;
	AudioSource sound => game.sounds.GetComponent<AudioSource>();

	[Fact]
	public void KickByKeyStopsTheBikeTillTheKickEndsAndPlaysTheKickSound () {
		// Before Begin, a kick key does nothing.
		Input.SetKeys("e");
		Play.Seconds(0.1f);
		Assert.False(animation.isPlaying);

		game.Begin();
		Play.Seconds(0.1f);
		Input.SetKeys("e");
		Engine.Frame(1 / 60f);
		Assert.True(animation.IsPlaying("attack2"));
		Assert.False(player.LCond);
		Assert.Equal("kick", sound.clip.name);
		Assert.True(sound.isPlaying);
		float stoppedAt = game.rider.transform.position.x;
		// The kick frame plus 27 frames comes to about 0.47 s. That is still under the 0.5 s the
		// kick lasts, so the bike must not have moved.
		Play.Seconds(0.45f);
		Assert.Equal(stoppedAt, game.rider.transform.position.x);

		// The clip of 0.875 s plays at 1.75x: driving resumes at 0.5 s, before the clip's own length.
		Play.Seconds(0.1f);
		// Six more frames bring the total to about 0.57 s, which is past 0.5 s.
		Assert.True(animation.IsPlaying("DriveLoop"));
		Assert.True(player.RCond && player.LCond);
		Assert.True(game.rider.transform.position.x > stoppedAt);

		// The other kick key, q, starts attack1 once the first kick is over.
		Input.SetKeys("q");
		Engine.Frame(1 / 60f);
		Assert.True(animation.IsPlaying("attack1"));
	}

	[Fact]
	public void KickByTouchBeginsOnlyWhenNoKickPlays () {
		game.Begin();
		// Touch places button 0 at x 50 and button 1 at x 150.
		Play.Touch(0, TouchPhase.Began);
		Engine.Frame(1 / 60f);
		Assert.True(animation.IsPlaying("attack2"));
		// A second kick touch while attack2 still plays does not replace it.
		Play.Touch(1, TouchPhase.Began);
		Engine.Frame(1 / 60f);
		Assert.True(animation.IsPlaying("attack2"));

		Input.SetTouches();
		// Clearing the touches and waiting 36 frames lets the first kick finish.
		Play.Seconds(0.6f);
		Play.Touch(1, TouchPhase.Began);
		Engine.Frame(1 / 60f);
		Assert.True(animation.IsPlaying("attack1"));
	}

	[Fact]
	public void NitroHeldAfterSetValuesTrueAddsAPointAndSpeedEachFrame () {
		carMovement bike = game.rider.GetComponent<carMovement>();
		game.Begin();
		Play.Touch(2, TouchPhase.Stationary);
		Play.Seconds(0.05f);
		// Holding nitro before setValuesTrue gives no points.
		Assert.Equal(0, player.scrCntrl.points);

		game.rider.SendMessage("setValuesTrue");
		Play.Seconds(0.05f);
		Assert.True(animation.IsPlaying("nitro"));
		// Three frames held give one point and one speedStep for each frame.
		Assert.Equal(3, player.scrCntrl.points);
		Assert.Equal(bike.normalSpeed + 3 * bike.speedStep, bike.currentSpeed);

		Play.Touch(2, TouchPhase.Ended);
		Engine.Frame(1 / 60f);
		// Releasing the touch brings currentSpeed back to normalSpeed within one frame.
		Assert.Equal(bike.normalSpeed, bike.currentSpeed);
		Play.Seconds(0.5f);
		Assert.True(animation.IsPlaying("DriveLoop"));
	}

	[Fact]
	public void WheelieHeldAfterSetValuesTrueCountsAndLessensTheSteerAngle () {
		GameManager.steerA = 30;
		GameManager.diffSA = 10;
		carMovement bike = game.rider.GetComponent<carMovement>();
		game.Begin();
		Play.Touch(3, TouchPhase.Stationary);
		Play.Seconds(0.05f);
		// Without setValuesTrue, the wheelie label is never written.
		Assert.Null(player.wheelieScoreLabael.text);

		game.rider.SendMessage("setValuesTrue");
		Play.Seconds(0.05f);
		Assert.Equal("3", player.wheelieScoreLabael.text);
		Assert.Equal(3, player.scrCntrl.points);
		Assert.True(bike.isWheelie);
		// While the wheelie lasts, the steer angle drops from steerA 30 by diffSA 10 to 20. On
		// release it goes back to 30.
		Assert.Equal(20, bike.steerAngle);
		Assert.Equal(2.3f, animation["Wheelie"].time);

		Play.Touch(3, TouchPhase.Ended);
		Engine.Frame(1 / 60f);
		Assert.True(animation.IsPlaying("DriveLoop"));
		Assert.False(bike.isWheelie);
		Assert.Equal(30, bike.steerAngle);
	}

	/// <summary>Also checks sound_manager's accident sound and camera_manager's switch.</summary>
	[Fact]
	public void CrashIntoACarThrowsRagdollsSwitchesTheCameraAndCountsOnce () {
		player.ragdolBike.AddComponent<Copies>();
		Copies.made.Clear();
		player.scrCntrl.points = 4;
		game.car.transform.position = new Vector3(2, 0, 0);
		Engine.Frame(1 / 60f);
		// Unity's bool operator on an object is false once the object is destroyed, so one frame
		// of contact with the car removes the rider.
		Assert.False(game.rider);
		Assert.Single(Copies.made);
		Assert.Equal("accident", sound.clip.name);
		Assert.True(game.mainCamera.GetComponent<camera_manager>().cameras[0].enabled);
		Assert.False(game.mainCamera.GetComponent<camera_manager>().cameras[1].enabled);
		// Points raised after the crash do not reach scoreWtemp, which stays at the 4 held when
		// the crash happened.
		player.scrCntrl.points = 9;
		Engine.Frame(1 / 60f);
		Assert.Equal(4, player.scrCntrl.scoreWtemp);
		Assert.True(Copies.made[0].rigidbody.velocity.x > 0);

		// A second collision with the car makes no second ragdoll copy.
		game.rider.SendMessage("OnCollisionEnter", new Collision { gameObject = game.car });
		Assert.Single(Copies.made);
	}

	[Fact]
	public void HitsReloadOrKillTheRiderAtPlayerHealth () {
		game.rider.SendMessage("playerHit");
		game.rider.SendMessage("playerHit");
		Assert.True(animation.IsPlaying("hit1"));
		// Two hits play hit1 and load no level. The third hit loads NewScene.
		Assert.Null(Application.loadedLevelName);
		game.rider.SendMessage("playerHit");
		Assert.Equal("NewScene", Application.loadedLevelName);

		game = new Game();
		for (int i = 0; i < 3; i++) game.rider.SendMessage("enemyAttack");
		// After three enemyAttack messages, the rider lives through 30 frames and is gone by 36.
		// The accident sound and the first camera are left behind.
		Play.Seconds(0.5f);
		Assert.True(game.rider);
		Play.Seconds(0.1f);
		Assert.False(game.rider);
		Assert.Equal("accident", sound.clip.name);
		Assert.True(game.mainCamera.GetComponent<camera_manager>().cameras[0].enabled);
	}

	[Fact]
	public void ScorePopupMovesWithTheRider () {
		player.scorePop.AddComponent<Copies>();
		Copies.made.Clear();
		game.Begin();
		game.rider.SendMessage("showScoerPopUp");
		Play.Seconds(0.5f);
		// After 30 frames the popup copy sits 2 above the rider, and an x past 5 shows that both
		// have moved.
		Assert.Equal(game.rider.transform.position + new Vector3(0, 2, 0), Copies.made[0].transform.position);
		Assert.True(Copies.made[0].transform.position.x > 5);
	}
}
