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
		Assert.Equal(-8f, last.transform.position.x, 1);
		Game.Run("frames 250");
		Assert.True(last == null);
		// New parts keep coming in at the spawner.
		Assert.InRange(Game.Named("Easy Gate 0(Clone)").Length, 4, 5);
	}
}
