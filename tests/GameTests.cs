/*
 * Checks the game's flow end to end through the command driver. The areas covered are menu panels
 * and states, jetting, shrinking and death, contact rules by tag, record saving, options, music,
 * the Everyplay buttons, the start ad, quitting, the loading scene, helper components, and how the
 * command line answers bad input. Each test starts from a fresh scene and save file. Failures show
 * up as asserts on ProgramLogic fields, UI texts, or the lines and flags collected by PlayerLoop.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void MenuButtonsSwitchStateAndPanelsWhileThePlayerStaysLocked()
	{
		Game.Start();
		ProgramLogic logic = Game.Logic;
		Game.Run("click Help", "frames 1");
		Assert.Equal(ProgramLogic.GameState.MainMenu_Help, logic.gameState);
		Assert.True(logic.panel_MainMenu.activeSelf && logic.panel_MainMenu_Help.activeSelf);
		Assert.False(logic.panel_MainMenu_Options.activeSelf);
		Game.Run("click Options", "frames 1");
		Assert.True(logic.panel_MainMenu_Options.activeSelf);
		Assert.False(logic.panel_MainMenu_Help.activeSelf);
		Game.Run("click Back", "frames 1", "click Everyplay", "frames 1");
		Assert.Equal(ProgramLogic.GameState.MainMenu_Everyplay, logic.gameState);
		Assert.False(logic.panel_MainMenu.activeSelf);
		// A click on a button that is not shown gets a message back instead of "". Game.Run would
		// fail on that message, so Program.Command is called directly.
		Assert.Equal("Play is not shown.", Program.Command("click Play"));
		Game.Run("click Back", "frames 50");
		Assert.Equal(ProgramLogic.GameState.MainMenu, logic.gameState);
		Assert.True(logic.panel_MainMenu.activeSelf);
		Assert.False(logic.panel_Play.activeSelf || logic.panel_GameOver.activeSelf);
		// Back in the menu, the player stays locked and kinematic at height 0.
		Assert.True(Game.Player.playerLocked && Game.Player.rigidbody.isKinematic);
		Assert.Equal(0f, Game.Player.transform.position.y);
	}

	[Fact]
	public void PlayUnlocksThePlayerAndHoldingFire1LiftsAndShrinksIt()
	{
		Game.Start();
		Player player = Game.Player;
		// Holding Fire1 keeps the input down for all 40 frames that follow.
		Game.Run("click Play", "hold Fire1", "frames 40");
		Assert.False(player.playerLocked || player.rigidbody.isKinematic);
		Assert.True(player.cGF.enable && player.GetComponent<Animator>().bools["isJetting"] && player.anim_eye.bools["isJetting"]);
		Assert.True(player.transform.position.y > 1);
		Assert.True(player.transform.localScale.x < 0.97f);
		// Forty frames of jetting show a distance of "1".
		Assert.Equal("1", Game.Text("Distance"));
		Game.Run("release Fire1", "frames 1");
		Assert.False(player.cGF.enable);
	}

	[Fact]
	public void ShrinkingBelowTargetScaleKillsThePlayer()
	{
		Game.Start();
		Player player = Game.Player;
		// A target scale of 0.99 lets a few frames of shrinking go below it.
		player.targetScale = 0.99f;
		Game.Run("click Play", "hold Fire1", "frames 15");
		Assert.True(player.isDead);
		// isDead is already set within these 15 frames, but the Dead state only appears one frame
		// later.
		Assert.False(player.isShrinking);
		Game.Run("frames 1");
		Assert.Equal(ProgramLogic.GameState.Dead, Game.Logic.gameState);
		Assert.Equal("Player - Death", player.GetComponent<Animator>().state);
	}

	[Fact]
	public void ContactsKillHealOrPassByTheirTag()
	{
		Game.Start();
		Player player = Game.Player;
		Game.Run("click Play", "frames 1");
		// Between the gates, just above the ground.
		player.transform.position = new Vector3(-2.5f, -4.9f, 0);
		// Twenty frames in that spot are enough to kill the player.
		Game.Run("frames 20");
		Assert.True(player.isDead);

		Game.Start();
		player = Game.Player;
		Game.Run("click Play", "frames 2");
		// Colliders tagged Player, Item and Wall are put on top of the player, and none of them
		// may kill it.
		foreach (string tag in new[] { "Player", "Item", "Wall" })
			new GameObject(tag) { tag = tag }.AddComponent<Collider>().transform.position = player.transform.position;
		// The player is set to half scale so the bubble's heal can be seen as a return to
		// Vector3.one.
		player.transform.localScale = Vector3.one * 0.5f;
		GameObject bubble = Game.Named("Bubble(Clone)")[0];
		bubble.transform.position = player.transform.position;
		Game.Run("frames 1");
		Assert.False(player.isDead);
		Assert.Equal(Vector3.one, player.transform.localScale);
		Assert.Equal("Item - Taken", bubble.GetComponent<Animator>().state);
		Assert.Single(Game.Named("Bubble Pop(Clone)"));
		// Moving onto spikes kills the player on the next frame.
		player.transform.position = Game.Named("Spikes(Clone)")[0].transform.position;
		Game.Run("frames 1");
		Assert.True(player.isDead);
	}

	[Fact]
	public void DeathSavesAGreaterRecordStopsScrollingAndContinueReadsItBack()
	{
		Game.Start();
		// A hundred frames without input are enough for the run to end in death.
		Game.Run("click Play", "frames 100");
		ProgramLogic logic = Game.Logic;
		Assert.Equal(ProgramLogic.GameState.Dead, logic.gameState);
		Assert.True(logic.playerDistance > 0);
		// Start deleted the save file, so any positive distance is a record and must be stored
		// under levelName.
		Assert.Equal(logic.playerDistance, ES2.Load<float>(ProgramLogic.levelName));
		Assert.True(GameObject.Find("New Record").activeInHierarchy);
		Assert.Equal("Death", logic.gameMusic.audio.clip.name);
		Assert.All(Game.Named("Easy Gate 0(Clone)"), g => Assert.Equal(0, g.GetComponent<ScrollLevel>().speed));
		// Gates stop scrolling on death, while the sky keeps its 0.5 speed.
		Assert.All(Game.Named("Sky(Clone)"), g => Assert.Equal(0.5f, g.GetComponent<ScrollLevel>().speed));
		string distance = logic.playerDistance.ToString();
		// After Continue, both score texts must match the float's default ToString of the saved
		// distance.
		Game.Run("click Continue", "frames 2");
		Assert.Equal(ProgramLogic.GameState.MainMenu, Game.Logic.gameState);
		Assert.Equal(distance, Game.Text("Score"));
		Assert.Equal(distance, Game.Text("Last Score"));
	}

	[Fact]
	public void OptionsSaveTheMusicVolumeAndClearDataDeletesTheRecord()
	{
		Game.Start();
		// The slider value must outlive reloading Default, so it is read back from the save.
		Game.Run("frames 1", "click Options", "slider 0.3", "load Default", "frames 1");
		Assert.Equal(0.3f, Game.Logic.gameMusic.audio.volume);
		Assert.Equal(0.3f, Game.Logic.musicSlider.value);

		// A record written straight to the save shows up as "7" after the reload.
		ES2.Save<float>(7f, ProgramLogic.levelName);
		Game.Run("load Default", "frames 1");
		Assert.Equal("7", Game.Text("Score"));
		// Clear Data resets the shown score to "0" and removes the levelName key.
		Game.Run("click Options", "frames 1", "click Clear Data", "frames 1");
		Assert.Equal("0", Game.Text("Score"));
		Assert.False(ES2.Exists(ProgramLogic.levelName));
	}

	[Fact]
	public void MusicFollowsTheState()
	{
		Game.Start();
		AudioSource music = GameObject.Find("Music").audio;
		Game.Run("frames 1");
		Assert.True(music.isPlaying && music.clip.name == "Menu");
		Game.Run("click Play", "frames 2");
		Assert.True(music.isPlaying && music.clip.name.StartsWith("Track"));
		Game.Run("frames 100");
		Assert.True(music.isPlaying && music.clip.name == "Death");
		// Two hundred more frames after death leave the music stopped.
		Game.Run("frames 200");
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void ARecordRunIsRecordedOnceAndTheEveryplayButtonsOpenTheService()
	{
		Game.Start();
		Game.Run("click Play", "frames 100");
		// Across one whole run only one start and one stop of recording are logged.
		Assert.Equal(new[] { "Everyplay: recording started", "Everyplay: recording stopped" }, PlayerLoop.log.Where(l => l.Contains("recording")));
		Game.Run("click Videos", "click Share", "click Edit");
		// The three buttons must add exactly these last three log lines, in click order.
		Assert.Equal(new[] { "Everyplay: video browser opened", "Everyplay: sharing opened", "Everyplay: playing the last recording" }, PlayerLoop.log.Skip(PlayerLoop.log.Count - 3));
	}

	[Fact]
	public void TheAdShownAtStartReportsItsResult()
	{
		Game.Start();
		Game.Run("frames 1");
		Assert.Contains("Finished", PlayerLoop.log);
	}

	[Fact]
	public void QuitButtonAndEscapeQuit()
	{
		Game.Start();
		Game.Run("frames 1", "click Quit");
		Assert.True(PlayerLoop.quit);
		Game.Start();
		Game.Run("frames 1", "key Escape", "frames 1");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void LoadingPlaysTheLogoSoundAndLoadsTheGame()
	{
		// This test starts from the Loading scene instead of Default.
		Game.Start("Loading");
		// The trailing 0 is passed as the argument to PlaySound.
		Game.Run("frames 1", "send Logo PlaySound 0");
		Assert.True(GameObject.Find("Logo").audio.isPlaying);
		Game.Run("send Loader LoadGame", "frames 1");
		Assert.Equal("Default", Application.loadedLevelName);
		Assert.NotNull(Game.Logic);
	}

	[Fact]
	public void HelpersHideLabelSortFollowTurnAndDraw()
	{
		Game.Start();
		// The desktop hint is absent and the help text starts with the touch wording.
		Assert.Null(GameObject.Find("Desktop Controls Hint"));
		Assert.StartsWith("Touch Screen To Rise.", Game.Text("Help Text"));
		Player player = Game.Player;
		Assert.Equal("Effects", player.jetEffect.renderer.sortingLayerName);
		Game.Run("click Play", "frames 10");
		GameObject bush = Game.Named("Bush(Clone)")[0];
		Quaternion turned = bush.transform.rotation;
		Game.Run("frames 10");
		Assert.NotEqual(turned.eulerAngles, bush.transform.rotation.eulerAngles);
		Assert.Equal(player.transform.position.y, Camera.main.transform.position.y);
		// PlayerLoop.lines must contain this drawn segment from the origin to x = 12.
		Assert.Contains("(0, 0, 0) -> (12, 0, 0)", PlayerLoop.lines);

		Game.Run("send Player CreateJetEffect", "send Player CreateDeathEffect");
		Assert.Single(Game.Named("Jet Effect(Clone)"));
		Assert.Single(Game.Named("Death Effect(Clone)"));
		Game.Run("send Player DisablePlayer");
		Assert.True(player.rigidbody.isKinematic && player.collider.isTrigger);
		// Both effect clones are gone within 260 frames.
		Game.Run("frames 260");
		Assert.Empty(Game.Named("Jet Effect(Clone)"));
		Assert.Empty(Game.Named("Death Effect(Clone)"));
	}

	[Fact]
	public void ExampleAnswersALineItCannotRunAndSendsTheRestOfTheLine()
	{
		Game.Start();
		Game.Run("frames 2");
		GameObject gate = GameObject.Find("Easy Gate 0(Clone)");
		// Each bad line gets its own message back and does nothing else.
		Assert.Equal("Not a number: x.", Program.Command("frames x"));
		Assert.Equal("No key Foo.", Program.Command("key Foo"));
		Assert.Equal("No scene Nowhere.", Program.Command("load Nowhere"));
		Assert.True(gate != null);
		// The target is written with underscores where the real name has spaces. The rest of the
		// line, space included, is one argument. Only the child named exactly "Character Static"
		// is deactivated, while "Character" stays active.
		Game.Run("send Easy_Gate_0(Clone) SetNotActiveByName Character Static");
		Transform[] points = gate.transform.Cast<Transform>().ToArray();
		Assert.False(points.Single(p => p.name == "Character Static").gameObject.activeSelf);
		Assert.True(points.Single(p => p.name == "Character").gameObject.activeSelf);
	}
}
