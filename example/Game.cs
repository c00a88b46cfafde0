// The host's part of the game, played here by the engine stand-in: builds in code what the scene
// would hold (blank placeholder clips and textures), does the start screen's part, then runs one
// frame of 1/60 s for each line of standard input, the line's characters being the keys pressed.
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene in its constructor; Begin starts play, and Main reads the score, rider and
/// cameras back from these fields once input ends.
/// </summary>
public class Game {
	public GameObject rider, score, sounds, mainCamera, music, road, car, police;

	public Game () {
		Engine.NewScene();
		score = new GameObject("score");
		score.AddComponent<GameScore>();
		sounds = new GameObject("sounds");
		sounds.AddComponent<sound_effects>().kick_sound = new AudioClip { name = "kick" };
		// sound_manager plays the kick clip of the sound_effects beside it, so both share one
		// object; its RequireComponent adds the AudioSource.
		sounds.AddComponent<sound_manager>().accident_sound = new AudioClip { name = "accident" };
		music = new GameObject("music");
		music.AddComponent<ingame_music>().main_clip = new AudioClip { name = "main" };
		music.GetComponent<AudioSource>().clip = new AudioClip { name = "race" };
		mainCamera = new GameObject("main camera") { tag = "MainCamera" };
		mainCamera.AddComponent<camera_manager>().cameras = new[] { new GameObject("crash camera").AddComponent<Camera>(), new GameObject("ride camera").AddComponent<Camera>() };
		// Index 1 is the ride camera: it is enabled and the crash camera disabled, so Main reports
		// camera 1 unless play switches them.
		mainCamera.GetComponent<camera_manager>().enable_camera(1);

		rider = new GameObject("rider") { tag = "Player" };
		GameObject body = Child("rider body", rider, new Vector3());
		Animation animation = body.AddComponent<Animation>();
		string[] clips = { "DriveLoop", "attack1", "attack2", "nitro", "Wheelie", "hit1" };
		// Paired with clips by index; only DriveLoop loops, and at 1/60 s a frame attack1 stops
		// after about 53 frames.
		float[] lengths = { 1, 0.875f, 0.875f, 0.5f, 3, 0.5f };
		for (int i = 0; i < clips.Length; i++) animation.AddClip(new AnimationClip { name = clips[i], length = lengths[i] }, clips[i]);
		animation["DriveLoop"].wrapMode = WrapMode.Loop;
		playerAnimation player = rider.AddComponent<playerAnimation>();
		player.childObject = body;
		player.rightBtn = Button(0);
		player.leftBtn = Button(1);
		player.nosBtn = Button(2);
		player.wheelie = Button(3);
		player.wheelieScoreLabael = new GameObject("wheelie label").AddComponent<GUIText>();
		player.scrCntrl = score.GetComponent<GameScore>();
		player.playerHealth = 3;
		// Inactive, so nothing in it runs until it is activated or copied by Instantiate.
		player.ragdolBike = Inactive("ragdoll bike");
		player.ragdolBike.AddComponent<Rigidbody>();
		player.ragdolPlayer = Inactive("ragdoll rider");
		player.ragdolPlayer.AddComponent<Rigidbody>();
		player.scorePop = Inactive("score popup");
		player.scorePOS = Child("score position", rider, new Vector3(0, 2, 0)).transform;
		rider.AddComponent<carMovement>();
		rider.AddComponent<playerAttack>();
		rider.AddComponent<Rigidbody>();
		rider.AddComponent<Collider>().size = new Vector3(2, 2, 1);

		car = new GameObject("car") { tag = "car" };
		car.transform.position = new Vector3(100, 0, 0);
		car.AddComponent<carMovement>();
		car.AddComponent<Collider>().size = new Vector3(4, 4, 2);
		road = new GameObject("road trigger");
		road.transform.position = new Vector3(30, 0, 0);
		road.AddComponent<Collider>().isTrigger = true;
		// The rider's box meets this one once the rider passes x = 28.5 (half-widths 1 and 0.5);
		// at carMovement's 20 units per second straight ahead, physics sees it at about the 87th
		// frame.
		road.GetComponent<Collider>().size = new Vector3(1, 10, 20);
		Ontrigger trigger = road.AddComponent<Ontrigger>();
		trigger.nextTrack = Inactive("road two");
		// On entry, road two goes to x = 30 + 200 = 230 and is activated.
		trigger.trackDistance = 200;
		trigger.cars.Add(car);
		road4 four = road.AddComponent<road4>();
		four.scoreCntrl = score.GetComponent<GameScore>();
		four.road = Inactive("road four");
		four.AllCars.Add(car);

		police = new GameObject("police") { tag = "police" };
		// Inactive while its parts are set, so policeMovement and policeLights wake only at
		// SetActive(true) below, with targets, flares, rigidbody and collider already in place.
		police.SetActive(false);
		policeMovement chase = police.AddComponent<policeMovement>();
		chase.pos1 = Child("police left", rider, new Vector3(-30, 0, 3)).transform;
		// Children of the rider, 30 units behind it and 3 to each side, so these targets follow
		// it.
		chase.pos2 = Child("police right", rider, new Vector3(-30, 0, -3)).transform;
		chase.rayCastLenght = 2;
		policeLights lights = police.AddComponent<policeLights>();
		lights.Flare1 = Child("flare one", police, new Vector3(0, 1, 0));
		lights.Flare2 = Child("flare two", police, new Vector3(0, 1, 0));
		police.AddComponent<Rigidbody>();
		police.AddComponent<Collider>();
		police.SetActive(true);
	}

	/// <summary>What the start screen does: input on, the rider's bike moving.</summary>
	public void Begin () {
		rider.GetComponent<playerAnimation>().enable_start_game();
		// Reaches every script on the rider with a startMovement method; carMovement's sets it
		// moving.
		rider.SendMessage("startMovement");
	}

	/// <summary>
	/// The parent is set first, since setting it keeps the world position; the local offset is then
	/// applied relative to the parent.
	/// </summary>
	static GameObject Child (string name, GameObject parent, Vector3 localPosition) {
		GameObject child = new GameObject(name);
		child.transform.parent = parent.transform;
		child.transform.localPosition = localPosition;
		return child;
	}

	/// <summary>A road section to come, or a prefab: Instantiate makes active copies of it.</summary>
	static GameObject Inactive (string name) {
		GameObject inactive = new GameObject(name);
		inactive.SetActive(false);
		return inactive;
	}

	/// <summary>Touch button i is the 100-pixel square whose centre is (i * 100 + 50, 50).</summary>
	static GUITexture Button (int i) {
		GUITexture button = new GameObject("button " + i).AddComponent<GUITexture>();
		button.pixelInset = new Rect(i * 100, 0, 100, 100);
		return button;
	}

	static void Main () {
		Game game = new Game();
		game.Begin();
		for (string line; (line = System.Console.ReadLine()) != null; ) {
			// Frame clears the keys at its end, so a key counts only for its own line; an empty
			// line runs a frame with no keys.
			Input.SetKeys(line.Select(key => key.ToString()).ToArray());
			Engine.Frame(1 / 60f);
		}
		Camera[] cameras = game.mainCamera.GetComponent<camera_manager>().cameras;
		// The rider reads as gone once destroyed; FindIndex gives -1 if no camera is enabled.
		System.Console.WriteLine($"points {game.score.GetComponent<GameScore>().points}, wheelie score {game.score.GetComponent<GameScore>().scoreWtemp}, rider {(game.rider ? "riding" : "gone")}, camera {System.Array.FindIndex(cameras, c => c.enabled)} enabled");
	}
}
