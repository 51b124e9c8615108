/*
 * Drives enemies and thrown objects through the Default scene with gravity set to zero. Each test
 * spawns or picks enemies, sends their messages or places balls by hand, advances frames with
 * Game.Run, and then counts clones by name. The first test covers the golfer, pigeon, mole and
 * digging mole in turn. The second covers how a ball bounces off walls and what it does to a
 * crate.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests
{
	[Fact]
	public void EnemiesShootHitAndPause()
	{
		Game.Start();
		Physics.gravity = Vector3.zero;
		// The first four parts from Game.Gates are placed at x = 0, 10, 20 and 30 in the z = 50
		// plane. Index 0 is later read as the pigeon gate, 1 as the mole, 2 as the digging mole
		// and 3 as the golfer.
		GameObject[] gates = Enumerable.Range(0, 4).Select(i => Game.Spawn(Game.Gates[i].gameObject, i * 10, 0, 50)).ToArray();
		Game.Run("frames 2");
		EnemyGolfer golfer = gates[3].GetComponentsInChildren<EnemyGolfer>()[0];
		golfer.gameObject.SendMessage("ShootObject");
		golfer.gameObject.SendMessage("DropEffect");
		Game.Run("frames 5");
		Transform ball = golfer.transform.Cast<Transform>().Single(t => t.name == "Golf Ball(Clone)");
		// After ShootObject and five frames, the ball must have risen above the golfer's shot
		// point.
		Assert.True(ball.position.y > golfer.shotLocation.position.y);
		Assert.Equal(2, Game.Named("Divot(Clone)").Length);
		// Both divots from DropEffect must be gone within these 250 frames.
		Game.Run("frames 250");
		Assert.Empty(Game.Named("Divot(Clone)"));

		EnemyPigeon pigeon = gates[0].GetComponentsInChildren<EnemyPigeon>()[0];
		EnemyMole mole = gates[1].GetComponentsInChildren<EnemyMole>()[0];
		Game.Spawn(golfer.shotObject, pigeon.transform.position.x, pigeon.transform.position.y, 50);
		// The second ball is placed 0.4 above the mole's origin.
		Game.Spawn(golfer.shotObject, mole.transform.position.x, mole.transform.position.y + 0.4f, 50);
		Game.Run("frames 2");
		// A hit pigeon switches from its first eye renderer to its second.
		Assert.True(pigeon.wasHit && pigeon.eyes[1].enabled && !pigeon.eyes[0].enabled);
		Assert.Single(Game.Named("Feathers(Clone)"));
		Assert.Single(Game.Named("Dirt Puff(Clone)"));
		// The hit is checked on the mole's parent, which must now be inactive.
		Assert.False(mole.transform.parent.gameObject.activeSelf);

		EnemyMoleDigging digger = gates[2].GetComponentsInChildren<EnemyMoleDigging>()[0];
		digger.gameObject.SendMessage("RandomShootObject", 1f);
		// No frame runs between the message and the count, so both balls must exist as soon as
		// RandomShootObject is handled.
		Assert.Equal(2, digger.transform.Cast<Transform>().Count(t => t.name == "Golf Ball(Clone)"));
		digger.gameObject.SendMessage("RandomStopAnimation", 1f);
		Animator animator = digger.GetComponent<Animator>();
		Game.Run("frames 90");
		// The animator is stopped after 90 frames and runs again at speed 1 by frame 210.
		Assert.Equal(0, animator.speed);
		Game.Run("frames 120");
		Assert.Equal(1, animator.speed);
	}

	[Fact]
	public void ThrownObjectsBounceUpToTheirLimitAndTouchedObjectsGo()
	{
		Game.Start();
		Physics.gravity = Vector3.zero;
		Game.Run("frames 2");
		GameObject ballPrefab = Game.Gates[3].characterObjects[0].GetComponent<EnemyGolfer>().shotObject;
		GameObject ball = Game.Spawn(ballPrefab, 0, 0, 60);
		// The walls stand at x = 2, 4 and 6, and the ball is moved onto each in turn. Dust counts
		// of 1, 2, 2 show that the third contact makes a burst and destroys the ball instead of
		// adding dust.
		for (int i = 0; i < 3; i++)
		{
			GameObject wall = new GameObject("Wall " + i);
			wall.AddComponent<Collider>();
			wall.transform.position = new Vector3(i * 2 + 2, 0, 60);
			ball.transform.position = wall.transform.position;
			Game.Run("frames 1");
			Assert.Equal(i < 2 ? i + 1 : 2, Game.Named("Ball Dust(Clone)").Length);
		}
		Assert.Single(Game.Named("Ball Burst(Clone)"));
		Assert.True(ball == null);

		GameObject crate = Game.Named("Crate(Clone)")[0];
		// This ball is spawned at the crate's x and y but in the z = 0 plane.
		Game.Spawn(ballPrefab, crate.transform.position.x, crate.transform.position.y, 0);
		Game.Run("frames 2");
		// The crate is still there after 2 frames and gone after 27.
		Assert.True(crate != null);
		Game.Run("frames 25");
		Assert.True(crate == null);
	}
}
