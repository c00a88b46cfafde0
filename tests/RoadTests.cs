/*
 * Checks the bike selection's statics, the traffic movement, the mid-road and road4 triggers,
 * road4's exit, and GameScore's two counters in the example's scene. Most tests set score points
 * or positions, step frames, and then compare positions or references. The component properties
 * read game on every access, so they follow the new Game that a test makes.
 */
using UnityEngine;
using Xunit;

/// <summary>The bike selection, traffic, road sections and the score, in the example's scene.</summary>
public class RoadTests {
	Game game = new Game();
	Ontrigger trigger => game.road.GetComponent<Ontrigger>();
	road4 four => game.road.GetComponent<road4>();
	GameScore score => game.score.GetComponent<GameScore>();

	[Fact]
	public void SelectedSteeringTurnsThePlayersBikeByTheAxisAndNotTheTraffic () {
		playerManager selection = new GameObject("selection").AddComponent<playerManager>();
		selection.bikeIndex = 2;
		selection.playerIndex = 1;
		selection.steerAngle = 30;
		selection.diffrntAngle = 10;
		selection.selected();
		// selected copies the four choices into GameManager's statics.
		Assert.Equal((2, 1, 30f, 10f), (GameManager.mybikeIndex, GameManager.myplayerIndex, GameManager.steerA, GameManager.diffSA));

		game = new Game();
		game.Begin();
		game.car.SendMessage("startMovement");
		Input.SetAxis(1);
		Play.Seconds(1);
		Vector3 bike = game.rider.transform.position;
		// A z over x of -0.577 is minus tan 30°. So with axis 1, the bike has travelled at the 30
		// degree steerAngle toward negative z, while the traffic car keeps z at 0.
		Assert.Equal(-0.577, bike.z / bike.x, 3);
		Assert.Equal(0, game.car.transform.position.z);
	}

	[Fact]
	public void TrafficMovesAlongXAtItsSpeedTimesTurnSpeedOnlyWhileMoving () {
		game.car.GetComponent<carMovement>().turnSpeed = 2;
		Play.Seconds(0.5f);
		// Until startMovement, the car stays at x 100.
		Assert.Equal(100, game.car.transform.position.x);
		game.car.SendMessage("startMovement");
		Play.Seconds(1);
		// One second at speed 20 times turnSpeed 2 adds 40, taking x from 100 to 140. After
		// stopCurrentMovement it stays there.
		Assert.Equal(140, game.car.transform.position.x, 3);
		game.car.SendMessage("stopCurrentMovement");
		Play.Seconds(0.5f);
		Assert.Equal(140, game.car.transform.position.x, 3);
	}

	[Fact]
	public void MidRoadTriggerActivatesEveryCarAndStartsThoseWithCarMovement () {
		GameObject parked = new GameObject("parked car");
		parked.SetActive(false);
		game.car.SetActive(false);
		road3Mid mid = new GameObject("mid road").AddComponent<road3Mid>();
		mid.gameObject.AddComponent<Collider>().isTrigger = true;
		mid.carList.Add(game.car);
		mid.carList.Add(parked);
		// Both cars start inactive. After 30 frames the trigger has activated the parked car,
		// which has no carMovement, and has moved game.car past its x of 100.
		Play.Seconds(0.5f);
		Assert.True(parked.activeSelf);
		Assert.True(game.car.transform.position.x > 105);
	}

	[Fact]
	public void Road4SwitchesTheTriggerAtWheelieScore500AndSpeedsTheCarsUpOnceAt1000 () {
		score.points = 499;
		Engine.Frame(1 / 60f);
		// 499 is below the 500 threshold, so the trigger keeps its own next track.
		Assert.NotSame(four.road, trigger.nextTrack);
		score.points = 500;
		Engine.Frame(1 / 60f);
		Assert.Same(four.road, trigger.nextTrack);
		Assert.Same(four.cars2, trigger.cars);
		Assert.Same(four.hurdles2, trigger.hurdles);

		game.car.SendMessage("startMovement");
		score.points = 1000;
		Engine.Frame(1 / 60f);
		float x = game.car.transform.position.x;
		Engine.Frame(1 / 60f);
		// At 1000 points the car moves 20 × 1.44 per second, which is 0.48 per frame.
		Assert.Equal(20 * 1.44 / 60, game.car.transform.position.x - x, 3);
		game.car.GetComponent<carMovement>().turnSpeed = 1;
		score.scoreWcarTurn = 1000;
		Engine.Frame(1 / 60f);
		// Another frame with turnSpeed reset to 1 leaves it at 1, so the speed-up does not repeat.
		Assert.Equal(1, game.car.GetComponent<carMovement>().turnSpeed);
	}

	[Fact]
	public void Road4ExitResetsTheWheelieScoreAndRearmsRoad4 () {
		road4Exit exit = new GameObject("road 4 exit").AddComponent<road4Exit>();
		exit.gameObject.AddComponent<Collider>().isTrigger = true;
		exit.transform.position = new Vector3(10, 0, 0);
		exit.scrCntrl = score;
		exit.road3Trigger = game.road;
		exit.roadOne = new GameObject("road one");
		score.points = 500;
		// 500 points switch the trigger to road4 first, so the exit has something to undo.
		Engine.Frame(1 / 60f);
		game.Begin();
		Play.Seconds(0.5f);
		// The rider reaches the exit at x 10 within 30 frames. The exit zeroes scoreWtemp and
		// points the trigger back at roadOne and the exit's carList.
		Assert.Equal(0, score.scoreWtemp);
		Assert.Same(exit.roadOne, trigger.nextTrack);
		Assert.Same(exit.carList, trigger.cars);

		score.points = 1000;
		Engine.Frame(1 / 60f);
		// Reaching 1000 points switches the trigger to road4 again, which shows the exit re-armed
		// it.
		Assert.Same(four.road, trigger.nextTrack);
	}

	[Fact]
	public void PlayerEnteringTheTriggerBringsTheNextSectionWithItsCarsAndHurdles () {
		GameObject hurdle = new GameObject("hurdle");
		hurdle.SetActive(false);
		trigger.hurdles.Add(hurdle);
		game.rider.transform.position = new Vector3(29, 0, 0);
		Play.Seconds(0.5f);
		Assert.True(trigger.nextTrack.activeSelf);
		// Starting from x 29, the rider enters the trigger within 30 frames. The next section
		// appears at x 230 with its hurdle, and its car moves past 105.
		Assert.Equal(230, trigger.nextTrack.transform.position.x);
		Assert.True(hurdle.activeSelf);
		Assert.True(game.car.transform.position.x > 105);
	}

	[Fact]
	public void ScoresGrowByThePointsGainedUntilTheGameEnds () {
		score.points = 3;
		Engine.Frame(1 / 60f);
		score.scoreWtemp = 0;
		score.points = 5;
		Engine.Frame(1 / 60f);
		// scoreWtemp, zeroed after the first frame, gains the 2 points from 3 to 5, while
		// scoreWcarTurn has all 5.
		Assert.Equal((2, 5), (score.scoreWtemp, score.scoreWcarTurn));
		score.points = 6;
		score.end_the_game();
		score.points = 9;
		Engine.Frame(1 / 60f);
		// Only the 1 point from 5 to 6 is added. The 3 points gained after end_the_game are not.
		Assert.Equal((3, 6), (score.scoreWtemp, score.scoreWcarTurn));
	}
}
