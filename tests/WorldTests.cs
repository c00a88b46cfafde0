/*
 * Builds either the example's scene or an empty one with Engine.NewScene, adds the components
 * under test, and steps frames. It checks music clips, police flares and chase, ragdoll sliding,
 * the kick trigger's private flag, wheel and tree rotation, and timed destruction. Times again
 * come in frames of 1/60 s, so 0.55 s is 33 frames and 8 s is 480.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>Music, police, ragdolls, the kick trigger, wheels, trees and self-destruct.</summary>
public class WorldTests {

	[Fact]
	public void MusicPlaysItsClipOrOneAtRandomAndSwitches () {
		Game game = new Game();
		ingame_music music = game.music.GetComponent<ingame_music>();
		ingame_music random = new GameObject("random music").AddComponent<ingame_music>();
		random.random_music = true;
		// Both players get the same two clips, so the random player's choice can be checked
		// against them.
		random.clip1 = music.clip1 = new AudioClip();
		random.clip2 = music.clip2 = new AudioClip();
		Engine.Frame(1 / 60f);
		// A non-random player starts its scene clip, race, on the first frame.
		Assert.Equal("race", music.audio.clip.name);
		Assert.True(music.audio.isPlaying);
		Assert.Contains(random.audio.clip, new[] { music.clip1, music.clip2 });

		music.change_music(1);
		Assert.Same(music.clip1, music.audio.clip);
		music.change_music(2);
		Assert.Same(music.clip2, music.audio.clip);
		music.stop_sound();
		Assert.False(music.audio.isPlaying);
		music.start_main_sound();
		// start_main_sound switches to the main clip at a quarter of full volume and plays it.
		Assert.Equal(("main", 0.25f, true), (music.audio.clip.name, music.audio.volume, music.audio.isPlaying));
	}

	[Fact]
	public void PoliceFlaresAlternateEveryHalfSecond () {
		policeLights lights = new Game().police.GetComponent<policeLights>();
		Engine.Frame(1 / 60f);
		// After one frame only Flare1 shows. 33 frames later the flares have swapped, and 30 more
		// frames swap them back.
		Assert.True(lights.Flare1.activeSelf && !lights.Flare2.activeSelf);
		Play.Seconds(0.55f);
		Assert.True(!lights.Flare1.activeSelf && lights.Flare2.activeSelf);
		Play.Seconds(0.5f);
		Assert.True(lights.Flare1.activeSelf && !lights.Flare2.activeSelf);
	}

	[Fact]
	public void PoliceStartAtAPostChaseTheNearRiderAndGiveUpFarAway () {
		Game game = new Game();
		policeMovement police = game.police.GetComponent<policeMovement>();
		// The police start at x -30, 3 off the road on either side of z. They stay idle while the
		// rider is far away.
		Assert.Equal((-30, 3), (game.police.transform.position.x, System.Math.Abs(game.police.transform.position.z)));
		Engine.Frame(1 / 60f);
		Assert.False(police.chasing);

		// An offset of 6 and 6, about 8.5 away, is close enough to start the chase within 6
		// frames. The chase runs at a moveSpeed of at least 75, heading toward +x.
		game.rider.transform.position = game.police.transform.position + new Vector3(6, 0, 6);
		Play.Seconds(0.1f);
		Assert.True(police.chasing);
		Assert.True(police.moveSpeed >= 75);
		Assert.True(game.police.transform.forward.x > 0);
		Assert.True(game.police.transform.position.x > -29);

		float z = game.police.transform.position.z;
		for (int i = 0; i < 40; i++) {
			game.rider.transform.position = game.police.transform.position + new Vector3(0, 1, -3);
			Engine.Frame(1 / 60f);
		}
		// With the rider kept 3 toward negative z for 40 frames, the police drift 1.14 in that
		// direction.
		Assert.Equal(z - 1.14f, game.police.transform.position.z, 2);

		game.rider.transform.position += new Vector3(0, 0, 100);
		Engine.Frame(1 / 60f);
		// Moving the rider 100 further away ends the chase. With the car also gone, 480 frames
		// leave moveSpeed at 0.1.
		Assert.False(police.chasing);
		game.car.SetActive(false);
		Play.Seconds(8);
		Assert.Equal(0.1f, police.moveSpeed);
	}

	[Fact]
	public void PoliceStopForACarAheadAndTurnKinematicOnHittingThePlayer () {
		Game game = new Game();
		Vector3 start = game.police.transform.position;
		game.rider.transform.position = start + new Vector3(6, 0, 6);
		game.car.transform.position = start + new Vector3(5, 0, 0);
		Play.Seconds(0.5f);
		Assert.True(game.police.GetComponent<policeMovement>().chasing);
		// A car 5 ahead on x holds the chasing police at their start, with moveSpeed 0.
		Assert.Equal(start.x, game.police.transform.position.x, 1);
		Assert.Equal(0, game.police.GetComponent<policeMovement>().moveSpeed);

		game.rider.transform.position = game.police.transform.position;
		Engine.Frame(1 / 60f);
		// Meeting the rider turns the police rigidbody kinematic.
		Assert.True(game.police.rigidbody.isKinematic);
	}

	[Fact]
	public void RagdollSlidesItsParentAlongXOnlyWhileTouching () {
		Engine.NewScene();
		GameObject body = new GameObject("ragdoll"), part = new GameObject("ragdoll part"), ground = new GameObject("ground");
		part.transform.parent = body.transform;
		part.AddComponent<Collider>();
		ragdolVelocity slide = part.AddComponent<ragdolVelocity>();
		slide.parent = body.transform;
		slide.moveSpeed = 6;
		ground.AddComponent<Collider>();
		ground.transform.position = new Vector3(-3, 0, 0);
		Play.Seconds(0.2f);
		// With the ground 3 away the part touches nothing, so the body does not move.
		Assert.Equal(0, body.transform.position.x);

		ground.transform.position = new Vector3(0.5f, 0, 0);
		Play.Seconds(0.1f);
		Assert.True(body.transform.position.x > 0.5f);
		Play.Seconds(0.5f);
		float left = body.transform.position.x;
		// Sliding the body carries the part along with it until the part leaves the ground
		// collider. So the body ends within a band and then stays put.
		Assert.InRange(left, 1.4f, 1.7f);
		Play.Seconds(0.5f);
		Assert.Equal(left, body.transform.position.x);
	}

	[Fact]
	public void KickTriggerRemembersWhetherARivalBikeIsInside () {
		Engine.NewScene();
		GameObject kick = new GameObject("kick area");
		kick.AddComponent<Collider>().isTrigger = true;
		playerAttack attack = kick.AddComponent<playerAttack>();
		GameObject rival = new GameObject("rival") { tag = "bike" };
		rival.AddComponent<Collider>();
		// bikerHit is private, so the test reads it through reflection.
		FieldInfo inside = typeof(playerAttack).GetField("bikerHit", BindingFlags.Instance | BindingFlags.NonPublic);
		Engine.Frame(1 / 60f);
		// The rival at the origin overlaps the trigger. Once moved to x 5, it has left the
		// trigger.
		Assert.True((bool)inside.GetValue(attack));
		rival.transform.position = new Vector3(5, 0, 0);
		Engine.Frame(1 / 60f);
		Assert.False((bool)inside.GetValue(attack));
	}

	[Fact]
	public void WheelTurnsTreesFaceThePlayerOrCamAndObjectsDieAfterDieTime () {
		Engine.NewScene();
		new GameObject("player") { tag = "Player" }.transform.position = new Vector3(10, 0, 0);
		GameObject cam = new GameObject("cam");
		cam.transform.position = new Vector3(0, 0, -10);
		rotateWheels wheel = new GameObject("wheel").AddComponent<rotateWheels>();
		wheel.wheelSpeed = 90;
		trees tree = new GameObject("tree").AddComponent<trees>();
		trees side = new GameObject("side tree").AddComponent<trees>();
		side.isNotMain = true;
		side.Cam = cam.transform;
		selfDistruct popup = new GameObject("popup").AddComponent<selfDistruct>();
		popup.DieTime = 0.5f;
		// 27 frames fall short of the 0.5 DieTime, so the popup still exists. By 60 frames it is
		// destroyed.
		Play.Seconds(0.45f);
		Assert.True(popup);
		Play.Seconds(0.55f);
		Assert.False(popup);
		// After 60 frames at 90 degrees per second, the wheel has turned a quarter, so its forward
		// goes from +z to -y. The main tree faces the player at +x, and the side tree faces Cam at
		// z -10.
		Assert.Equal(-1, wheel.transform.forward.y, 3);
		Assert.Equal(1, tree.transform.forward.x, 3);
		Assert.Equal(-1, side.transform.forward.z, 3);
	}
}
