using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Frames and touches as a player gives them.</summary>
static class Play {
	public static void Seconds (float seconds) {
		for (int i = 0; i < System.Math.Round(seconds * 60); i++) Engine.Frame(1 / 60f);
	}

	/// <summary>One finger on the example's touch button i (0 right, 1 left, 2 nitro, 3 wheelie).</summary>
	public static void Touch (int button, TouchPhase phase) => Input.SetTouches(new Touch { position = new Vector2(button * 100 + 50, 50), phase = phase });
}

/// <summary>Put on a prefab, it keeps each copy that Instantiate makes of it.</summary>
public class Copies : MonoBehaviour {
	public static List<GameObject> made = new List<GameObject>();
	void Awake () => made.Add(gameObject);
}
