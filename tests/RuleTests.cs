/*
 * Checks the spawner's and game logic's rules directly. It covers next and previous part wrapping,
 * random part choice with exclusions and forced next gates, measuring size over rendered children,
 * difficulty steps that set the range bands and speeds, and saving only a strictly greater
 * distance. Tests set public fields on GameSpawner and ProgramLogic, run frames, and read the same
 * fields back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void InOrderWrapsBothWays()
	{
		Game.Start();
		GameSpawner spawner = Game.Logic.gateSpawner.GetComponent<GameSpawner>();
		GameObject[] parts = Game.Gates.Select(g => g.gameObject).ToArray();
		spawner.spawnObject = parts.Last();
		// Next from the last part wraps to the first, and previous from the first wraps to the
		// last.
		Assert.Same(parts[0], spawner.GetNextSpawnedObject());
		spawner.spawnObject = parts[0];
		Assert.Same(parts.Last(), spawner.GetPrevSpawnedObject());
		// The test expects GetPrevSpawnedObject to leave spawnObject at parts[0], since the next
		// call gives parts[1].
		Assert.Same(parts[1], spawner.GetNextSpawnedObject());
	}

	[Fact]
	public void RandomPartsSkipExcludedGatesAndFollowNextGateName()
	{
		Game.Start();
		Physics.gravity = Vector3.zero;
		// Speed 3 brings gates in faster, so 600 frames yield more than four new ones.
		Game.Logic.gameSpeed = 3;
		Gate[] gates = Game.Gates;
		gates[1].excludeGate = gates[2].excludeGate = true;
		gates[3].nextGateName = "Hard Gate";
		Game.Run("frames 1", "click Play");
		// The first four entries are the gates already present before play. Skip(4) drops them
		// below.
		List<Gate> seen = Object.FindObjectsOfType(typeof(Gate)).Cast<Gate>().ToList();
		for (int i = 0; i < 600; i++)
		{
			Game.Run("frames 1");
			seen.AddRange(Object.FindObjectsOfType(typeof(Gate)).Cast<Gate>().Except(seen));
		}
		string[] played = seen.Skip(4).Select(g => g.name.Replace("(Clone)", "")).ToArray();
		// Gate 3's nextGateName forces "Hard Gate" to follow it.
		Assert.Equal(new[] { "Easy Gate 3", "Hard Gate" }, played.Take(2));
		Assert.True(played.Length > 4);
		// Gates 1 and 2 are excluded, so they never appear.
		Assert.All(played, name => Assert.Contains(name, new[] { "Easy Gate 0", "Easy Gate 3", "Hard Gate" }));

		// Every roll lands on the hard tier, whose one part is the current one: it is kept.
		GameSpawner spawner = Game.Logic.gateSpawner.GetComponent<GameSpawner>();
		// A counter of 25 is past the last difficulty step, so the bands set here are not
		// overwritten.
		Game.Logic.timeSeqDifficultyCounter = 25;
		// With the easy band, the medium band and the low end of the hard band all at 0, and the
		// hard band's top at 300, every roll lands in the hard band.
		spawner.easyPartsY = spawner.mediumPartsY = spawner.hardPartsX = 0;
		spawner.hardPartsY = 300;
		spawner.spawnObject = spawner.hardParts[0];
		int hard = Game.Named("Hard Gate(Clone)").Length;
		Game.Run("frames 300");
		Assert.Empty(PlayerLoop.errors);
		Assert.True(Game.Named("Hard Gate(Clone)").Length > hard);
	}

	[Fact]
	public void ObjectSizeIsMeasuredOverTheRenderedChildren()
	{
		Game.Start();
		GameObject part = PlayerLoop.Prefab(new GameObject("Part"));
		GameObject rendered = new GameObject("Rendered");
		rendered.AddComponent<SpriteRenderer>();
		rendered.transform.parent = part.transform;
		// Only the rendered child counts toward the size, and its x scale of 4 gives a size of 4
		// to three decimals. The empty "Spawn Point" child adds nothing.
		rendered.transform.localScale = new Vector3(4, 1, 1);
		new GameObject("Spawn Point").transform.parent = part.transform;
		part.transform.position = new Vector3(10, 0, 0);
		GameSpawner spawner = new GameObject("Spawner").AddComponent<GameSpawner>();
		spawner.spawnObject = part;
		spawner.useObjectSize = true;
		Game.Run("frames 1");
		Assert.Equal(4f, spawner.size, 3);
	}

	[Fact]
	public void DifficultyStepsChangeBandsLevelAndSpeed()
	{
		// Debug is switched on so the difficulty labels are drawn, and the finally block turns it
		// back off for the tests that follow.
		Scenes.debug = true;
		try
		{
			Game.Start();
			Physics.gravity = Vector3.zero;
			ProgramLogic logic = Game.Logic;
			GameSpawner spawner = logic.gateSpawner.GetComponent<GameSpawner>();
			logic.seqTimeGap = 1;
			// Menu time counts toward the first step, which comes at a rounded 2 s.
			Game.Run("frames 80", "click Play", "frames 1");
			Assert.Equal(ProgramLogic.GameDifficulty.Level1, logic.gameDifficulty);
			// The order is easy X and Y, medium X and Y, hard X and Y for Level1.
			Assert.Equal(new[] { 0, 280, 280, 300, 0, 0 }, new[] { spawner.easyPartsX, spawner.easyPartsY, spawner.mediumPartsX, spawner.mediumPartsY, spawner.hardPartsX, spawner.hardPartsY });
			Assert.Equal(1.1f, logic.gameSpeed);
			Assert.Equal(1.1f, spawner.speed);
			Assert.Equal(1.1f, logic.backgroundSpawner.GetComponent<GameSpawner>().speed);
			// The skybox spawner keeps 0.5 at every difficulty.
			Assert.Equal(0.5f, logic.skyboxSpawner.GetComponent<GameSpawner>().speed);
			Assert.All(Game.Named("Easy Gate 0(Clone)"), g => Assert.Equal(1.1f, g.GetComponent<ScrollLevel>().speed));
			Assert.Contains("Game Difficulty: Level1", PlayerLoop.labels);
			Assert.Contains("Easy Range: 0->280", PlayerLoop.labels);

			// With no time gap, each row sets the counter and runs 30 frames. A row holds the
			// counter value, the difficulty, easy Y, and the value shared by medium Y and hard X.
			logic.seqTimeGap = 0;
			foreach (int[] step in new[] { new[] { 8, 2, 130, 280 }, new[] { 16, 3, 50, 200 }, new[] { 24, 4, 30, 60 } })
			{
				logic.timeSeqDifficultyCounter = step[0];
				Game.Run("frames 30");
				Assert.Equal((ProgramLogic.GameDifficulty)step[1], logic.gameDifficulty);
				Assert.Equal(new[] { step[2], step[3], step[3] }, new[] { spawner.easyPartsY, spawner.mediumPartsY, spawner.hardPartsX });
			}
			// Past step 24 the ranges stay, and the speed stops at maxSpeed.
			spawner.easyPartsY = 7;
			logic.gameSpeed = logic.maxSpeed;
			Game.Run("frames 30");
			Assert.Equal(7, spawner.easyPartsY);
			Assert.Equal(logic.maxSpeed, logic.gameSpeed);
			// The counter, set to 24 by the last row, has reached 26 after two runs of 30 frames.
			Assert.Equal(26, logic.timeSeqDifficultyCounter);
		}
		finally
		{
			Scenes.debug = false;
		}
	}

	[Fact]
	public void OnlyAStrictlyGreaterDistanceIsSaved()
	{
		Game.Start();
		Game.Run("frames 1");
		ProgramLogic logic = Game.Logic;
		// An equal distance of 5 is not a new record, and the stored value reads 0. A distance of
		// 6 is new and is stored.
		logic.playerDistanceRecord = logic.playerDistance = 5;
		logic.SaveData();
		Assert.False(logic.playerDistanceNew);
		Assert.Equal(0f, ES2.Load<float>(ProgramLogic.levelName));
		logic.playerDistance = 6;
		logic.SaveData();
		Assert.True(logic.playerDistanceNew);
		Assert.Equal(6f, ES2.Load<float>(ProgramLogic.levelName));
	}
}
