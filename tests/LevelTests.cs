/*
 * Checks level layout from the Default scene. It covers how menu-time gates are laid out, scrolled
 * and destroyed, how a gate's spawn points are filled and sorted, and, during play, that every
 * easy gate appears with no script error and without killing the player.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void MenuRepeatsOneGateThatScrollsAndIsDestroyedPastMaxDistance()
	{
		Game.Start();
		Game.Run("frames 1");
		GameObject[] gates = Game.Named("Easy Gate 0(Clone)");
		// Warm-up fills maxDistance (24) in steps of size (6) behind the first part.
		Assert.Equal(new[] { -6f, 0f, 6f, 12f }, gates.Select(g => Mathf.Round(g.transform.position.x)).OrderBy(x => x));
		Assert.All(gates, g => Assert.NotNull(g.GetComponent<ScrollLevel>()));
		Assert.All(gates, g => Assert.Equal(24, g.GetComponent<DestroyOverDistance>().distance));
		GameObject last = gates.OrderBy(g => g.transform.position.x).First();
		Game.Run("frames 100");
		// The leftmost gate started near -6 and has scrolled to -8, to one decimal place, after
		// 100 frames.
		Assert.Equal(-8f, last.transform.position.x, 1);
		Game.Run("frames 250");
		// By frame 351 it has moved past the destroy distance and is gone.
		Assert.True(last == null);
		// New parts keep coming in at the spawner.
		Assert.InRange(Game.Named("Easy Gate 0(Clone)").Length, 4, 5);
	}

	[Fact]
	public void GateSpawnPointsAreFilledFromTheGatesLists()
	{
		Game.Start();
		Game.Run("frames 2");
		Transform[] points = Game.Named("Easy Gate 0(Clone)")[0].transform.Cast<Transform>().ToArray();
		Renderer[] backProps = points.Where(p => p.tag == "Spawn_BackProp").Select(p => p.GetChild(0).GetComponent<Renderer>()).ToArray();
		// Back props on the first kind of spawn point get orders 0, -1 and -2, and the second kind
		// gets -10 and -11.
		Assert.Equal(new[] { 0, -1, -2 }, backProps.Select(r => r.sortingOrder));
		Assert.Equal(new[] { -10, -11 }, points.Where(p => p.tag == "Spawn_BackProp2").Select(p => p.GetChild(0).renderer.sortingOrder));
		Assert.All(backProps, r => Assert.Equal("Back Props", r.sortingLayerName));
		Assert.All(backProps, r => Assert.InRange(r.transform.localScale.x, 1.8f, 2.2f));
		// Exactly one item spawn point stays active, and it holds a bubble.
		Transform item = points.Where(p => p.tag == "Spawn_Item" && p.gameObject.activeSelf).Single();
		Assert.Equal("Bubble(Clone)", item.GetChild(0).name);
		Assert.Equal("Pigeon(Clone)", points.Single(p => p.tag == "Spawn_Character").GetChild(0).name);
		Assert.Equal("Spikes(Clone)", points.Single(p => p.tag == "Spawn_Character_Static").GetChild(0).name);
		Assert.Equal(5, points.Single(p => p.name == "Crate Spawn").GetChild(0).renderer.sortingOrder);
	}

	[Fact]
	public void PlayRunsThroughEveryEasyGateWithoutAScriptError()
	{
		Game.Start();
		Game.Run("click Play", "frames 1");
		// Out of the gates' plane, so that nothing it meets kills it.
		Game.Player.transform.position = new Vector3(0, 0, -50);
		string[] easy = Game.Logic.gateSpawner.GetComponent<GameSpawner>().easyParts.Select(g => g.name + "(Clone)").ToArray();
		HashSet<string> seen = new HashSet<string>();
		// The loop runs at most 60 rounds of 50 frames and stops early once every easy name has
		// been seen.
		for (int i = 0; i < 60 && !easy.All(seen.Contains); i++)
		{
			Game.Run("frames 50");
			seen.UnionWith(Object.FindObjectsOfType(typeof(Gate)).Select(g => g.name));
		}
		// Every easy gate name must be among those seen.
		Assert.Superset(new HashSet<string>(easy), seen);
		Assert.False(Game.Player.isDead);
		Assert.Empty(PlayerLoop.errors);
	}
}
