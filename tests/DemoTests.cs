/*
 * Each test drives one demo scene through Game with scripted steps (frames to run, buttons held
 * and released, axis values, clicks on GUI buttons), then checks the engine state the stubs keep.
 * Assertions look at object positions and velocities, clones counted by name, Time.timeScale,
 * Physics.gravity, and the labels and buttons recorded in PlayerLoop. Faces is the shared check
 * that a camera points at a target.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DemoTests
{
	/// <summary>
	/// Compares the camera's forward axis with the unit direction to the target; a gap under 0.01
	/// between these unit vectors means they differ by about half a degree or less.
	/// </summary>
	static bool Faces(Transform camera, GameObject target)
	{
		return (camera.forward - (target.transform.position - camera.position).normalized).magnitude < 0.01f;
	}

	[Fact]
	public void CircularGravityDemoPullsShootsSpawnsAndSteers()
	{
		Game.Start("CircularGravityDemo");
		GameObject field = GameObject.Find("Field"), ball = GameObject.Find("Ball 1"), cannon = GameObject.Find("Cannon");
		Game.Run("frames 1", "hold Jump", "frames 20");
		Assert.True(field.GetComponent<CircularGravityForce.CircularGravity>().enable);
		Assert.True(ball.transform.position.y < 2.9f);
		Game.Run("release Jump", "frames 1");
		Assert.False(field.GetComponent<CircularGravityForce.CircularGravity>().enable);

		Game.Run("hold Fire1", "hold Fire2", "frames 5", "release Fire1", "release Fire2");
		// Holding Fire1 and Fire2 together for 5 frames gives exactly one bullet, more than a unit
		// beyond the cannon along z, and one crate.
		Assert.True(Game.Named("Bullet(Clone)").Single().transform.position.z > cannon.transform.position.z + 1);
		Assert.Single(Game.Named("Crate(Clone)"));
		Game.Run("frames 100");
		// After 100 more frames the bullet and crate clones are both gone.
		Assert.Empty(Game.Named("Bullet(Clone)"));
		Assert.Empty(Game.Named("Crate(Clone)"));
		// Presses made while no physics step runs are used at the next step.
		CircularGravityForce.SceneTimeScale scale = GameObject.Find("World").GetComponent<CircularGravityForce.SceneTimeScale>();
		scale.time = 0;
		Game.Run("frames 1", "hold Fire1", "hold Fire2", "frames 1", "release Fire1", "release Fire2");
		Assert.Empty(Game.Named("Bullet(Clone)"));
		scale.time = 1;
		// With the scale back at 1, two frames are enough for the stored presses to produce the
		// bullet and the crate.
		Game.Run("frames 2");
		Assert.Single(Game.Named("Bullet(Clone)"));
		Assert.Single(Game.Named("Crate(Clone)"));

		Game.Run("axis Horizontal 1", "frames 10");
		Assert.True(field.transform.position.x > 0.3f);
		Assert.True(GameObject.Find("Ball 0").rigidbody.velocity.x > 10);
		Assert.True(cannon.transform.eulerAngles.y > 5);
	}

	[Fact]
	public void CircularGravityDemoSceneScriptsOrbitLookAndSetTheWorld()
	{
		Game.Start("CircularGravityDemo");
		GameObject moon = GameObject.Find("Moon"), field = GameObject.Find("Field");
		Game.Run("frames 50");
		// After 50 frames the scene has set global gravity to zero, and the moon stays 5 units
		// from the origin on the negative z side.
		Assert.Equal(Vector3.zero, Physics.gravity);
		Assert.Equal(5f, moon.transform.position.magnitude, 3);
		Assert.True(moon.transform.position.z < -3);
		Assert.True(Faces(Camera.main.transform, field));
		Assert.Equal(3, PlayerLoop.labels.Count);
		GameObject.Find("World").GetComponent<CircularGravityForce.SceneTimeScale>().time = 0.5f;
		Game.Run("frames 1");
		Assert.Equal(0.5f, Time.timeScale);
	}

	[Fact]
	public void StickyStickStuckDemoWaitsForPlayThenShootsOneArrowPerDraw()
	{
		Game.Start("StickyStickStuckDemo");
		GameObject stickman = GameObject.Find("Stickman"), bow = GameObject.Find("Bow");
		Game.Run("frames 1", "axis Horizontal 1", "hold Jump", "frames 5", "release Jump");
		// Before PLAY is clicked the scene stays paused, so steering and Jump give no velocity and
		// no arrow.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(Vector3.zero, stickman.rigidbody.velocity);
		Assert.Empty(Game.Named("Arrow(Clone)"));
		Assert.Contains("PLAY", PlayerLoop.buttons);
		Game.Run("click PLAY", "frames 3");
		Assert.Equal(1, Time.timeScale);
		// Clicking PLAY removes its own component from the button object.
		Assert.Null(GameObject.Find("Play Button").GetComponent<StickyStickStuckPackage.StickmanPlayButton>());
		// The press made while paused is used at the first step.
		Assert.Single(Game.Named("Arrow(Clone)"));

		Game.Run("hold Jump", "frames 1", "release Jump", "frames 1");
		// A second Jump one frame after the first shot gives no new arrow; only after 30 more
		// frames does a Jump add the second.
		Assert.Single(Game.Named("Arrow(Clone)"));
		Game.Run("frames 30", "hold Jump", "frames 2", "release Jump");
		Assert.Equal(2, Game.Named("Arrow(Clone)").Length);
		Assert.True(stickman.rigidbody.velocity.x > 10);
		Assert.True(bow.transform.localEulerAngles.y > 5);
		// The third point of the rope's line follows the stickman's position.
		Assert.Equal(stickman.transform.position, GameObject.Find("Rope Anchor").GetComponent<LineRenderer>().positions[2]);
		Assert.True(Faces(Camera.main.transform, stickman));
		Assert.Equal(3, PlayerLoop.labels.Count);
	}
}
