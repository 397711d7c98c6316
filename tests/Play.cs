// Drives the player as a user does and reads what it prints. The scripts share static state, so tests run one at a time.
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play {
	readonly StringWriter output = new StringWriter();
	public readonly Player Player;

	// Starts scene with these values stored, as a device that has played before holds them.
	public Play(string scene, params (string, int)[] stored) {
		PlayerPrefs.DeleteAll();
		foreach ((string key, int value) in stored)
			PlayerPrefs.SetInt(key, value);
		Random.seed = 7;
		Player = new Player(output, scene);
	}

	// Runs the commands and returns what they printed.
	public string Do(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (string c in commands)
			Player.Run(c);
		return output.ToString();
	}

	public static GameObject Find(string name) {
		return System.Linq.Enumerable.FirstOrDefault(Host.SceneObjects(), g => g.name == name);
	}

	public static Transform Kid() {
		return GameObject.FindGameObjectWithTag("children").transform;
	}

	// Drops a piece of the game's own prefab just above the kid, or lanes to its side.
	public static void Drop(string piece, float lanes = 0) {
		Object.Instantiate(Resources.Load("Prefabs/" + piece), Kid().position + new Vector3(lanes * 1.6f, 2, 0), Quaternion.identity);
	}

	public static int Count(string namePrefix) {
		return System.Linq.Enumerable.Count(Host.SceneObjects(), g => g.name.StartsWith(namePrefix));
	}
}
