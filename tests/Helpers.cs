/*
 * Shared test helpers. Start deletes ES2.txt, registers the scenes and starts one. Run passes each
 * command to Program.Command and fails on any answer that is not empty. The remaining members find
 * objects by type or exact name, list the spawner's gate prefabs, spawn at a point and read UI
 * text.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene as the example does, from a clean save file, and drives it by its commands.
/// </summary>
static class Game
{
	public static void Start(string scene = "Default")
	{
		// The save file is deleted before the scene starts, so every test begins with no record or
		// stored volume.
		File.Delete("ES2.txt");
		Scenes.Register();
		PlayerLoop.Start(scene);
	}

	public static void Run(params string[] commands)
	{
		// An empty answer means the command ran.
		foreach (string command in commands) Assert.Equal("", Program.Command(command));
	}

	public static T Find<T>() where T : Object
	{
		return Object.FindObjectOfType<T>();
	}

	public static GameObject[] Named(string name)
	{
		// The match is on the exact name, "(Clone)" included, and it gives an empty array when
		// nothing matches.
		return Object.FindObjectsOfType(typeof(GameObject)).Cast<GameObject>().Where(g => g.name == name).ToArray();
	}

	public static Player Player { get { return Find<Player>(); } }
	public static ProgramLogic Logic { get { return Find<ProgramLogic>(); } }

	public static Gate[] Gates
	{
		get
		{
			GameSpawner spawner = Logic.gateSpawner.GetComponent<GameSpawner>();
			// The order is easy, then medium, then hard. Tests that index Gates rely on it.
			return spawner.easyParts.Concat(spawner.mediumParts).Concat(spawner.hardParts).Select(g => g.GetComponent<Gate>()).ToArray();
		}
	}

	public static GameObject Spawn(GameObject prefab, float x, float y, float z)
	{
		// Rotation is always identity, whatever the prefab has.
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, y, z), Quaternion.identity);
	}

	public static string Text(string name)
	{
		return GameObject.Find(name).GetComponent<UnityEngine.UI.Text>().text;
	}
}
