/*
 * Drives the game from one GameState value. Each frame, Update applies the current state to the UI
 * panels, the player body and the gate spawner, then switches to Dead once the Player component
 * reports isDead. Button scripts change gameState, and display scripts read the distance fields.
 * While Playing, Setdifficulty raises gameSpeed and narrows the spawner's part ranges every
 * seqTimeGap seconds, pushing the speed to every GameSpawner and ScrollLevel flagged
 * overrideSpeed. LoadAndSaveData and SaveData keep the best distance and the music volume under
 * the levelName and optionsMusic keys.
 */
using UnityEngine;
using System;

public class ProgramLogic : MonoBehaviour {

	/// <summary>
	/// GameMusic compares this value from frame to frame, so any assignment to gameState also
	/// triggers its track handling.
	/// </summary>
	public enum GameState{MainMenu, MainMenu_Everyplay, MainMenu_Help, MainMenu_Options, Playing, Dead};
	/// <summary>
	/// Only Level1 to Level4 are ever assigned, by DistributeDifficultyValues, so Level0 lasts
	/// until the first difficulty step.
	/// </summary>
	public enum GameDifficulty{Level0, Level1, Level2, Level3, Level4};
	public GameObject player;
	public GameMusic gameMusic;
	public GameObject cameraFocus;
	public GameObject gameGUI;
	public GameObject gateSpawner;
	public GameObject backgroundSpawner;
	public GameObject skyboxSpawner;
	public Ads ads;

	/// <summary>
	/// Set when a recording starts in Playing and cleared in Dead, so StartRecording runs once per
	/// run instead of every frame.
	/// </summary>
	bool everyplayIsRecording = false;
	public GameState gameState = GameState.MainMenu;
	public GameDifficulty gameDifficulty = GameDifficulty.Level0;

	/// <summary>
	/// Number of difficulty steps taken so far; DistributeDifficultyValues uses it to pick its
	/// band.
	/// </summary>
	public float timeSeqDifficultyCounter;
    /// <summary>
    /// Time.time of the last difficulty step; Setdifficulty measures seqTimeGap from here.
    /// </summary>
    float startDifficultyTime;
	/// <summary>
	/// Grows by frequencySpeed per step and stops once it is no longer below maxSpeed, so the last
	/// step can pass maxSpeed slightly.
	/// </summary>
	public float gameSpeed = 1f;
	public float maxSpeed = 3f;
	public float frequencySpeed = 0.1f;
	public float seqTimeGap = 20f;
    /// <summary>
    /// Set by NGUI_Play; playerDistance counts from this time.
    /// </summary>
    public float startPlayingTime;
	/// <summary>
	/// Whole seconds survived; for example, a start of 12.0 and a current time of 40.7 give
	/// Round(28.7) = 29.
	/// </summary>
	public float playerDistance;
    public float playerDistanceRecord;
    /// <summary>
    /// Copy of the record taken when it is loaded, before this run's SaveData can raise
    /// playerDistanceRecord; BindLastScoreText shows it.
    /// </summary>
    public float lastplayerDistanceRecord;
	/// <summary>
	/// Only SaveData sets this, when a run beats the record; GameOverEnable shows its text and
	/// button while it is true.
	/// </summary>
	public bool playerDistanceNew;


    //Debug stuff
    public GUIStyle dubugText;
    public bool debug;
    /// <summary>
    /// When true, LoadAndSaveData deletes the record instead of loading it; NGUI_ClearData sets it
    /// only around that one call.
    /// </summary>
    public bool CleanUpRecordData;

    //panels
    public GameObject panel_MainMenu;
    public GameObject panel_MainMenu_Help;
    public GameObject panel_MainMenu_Options;
    public GameObject panel_Play;
    public GameObject panel_GameOver;

    //music stuff
    public UnityEngine.UI.Slider musicSlider;

    /// <summary>
    /// ES2 keys for the best distance and the music volume; NGUI_Options_Music also writes to
    /// optionsMusic.
    /// </summary>
    public static string levelName = "Level_Default";
    public static string optionsMusic = "Options_Music";

	// Use this for initialization
	void Start () {

        Application.targetFrameRate = 60;
        Shader.WarmupAllShaders(); 

		// Must come before the slider is set, because this is where the music volume the slider
		// copies gets loaded.
		LoadAndSaveData ();
        musicSlider.value = gameMusic.audio.volume;

		// Gives the overriding spawners and scrollers the starting speed before any difficulty
		// step.
		SetLevelSpeed(gameSpeed);
		// The first interval counts from scene start, not from Play, so after a long stay in the
		// menu the first step comes as soon as play begins.
		startDifficultyTime = Time.time;

		ads.ShowAd ();
	}
	
	// Update is called once per frame
	void Update () {

		// The state is applied before the death check, so a switch to Dead takes effect on the
		// next frame.
		CheckGameState ();
		CheckIfPlayerIsDead ();

	}

    void OnGUI()
    {
        // Debug overlay showing speed, the gate spawner's part ranges, the step counter and the
        // distances.
        if (debug)
        {
            GameSpawner gateGameSpawner = gateSpawner.GetComponent<GameSpawner>();
            GUI.Label(new Rect(25, 25, 300, 25), "Game Speed: " + gameSpeed.ToString(), dubugText);
            GUI.Label(new Rect(25, 50, 300, 25), "Easy Range: " + gateGameSpawner.easyPartsX + "->" + gateGameSpawner.easyPartsY, dubugText);
            GUI.Label(new Rect(25, 75, 300, 25), "Medium Range: " + gateGameSpawner.mediumPartsX + "->" + gateGameSpawner.mediumPartsY, dubugText);
            GUI.Label(new Rect(25, 100, 300, 25), "Hard Range: " + gateGameSpawner.hardPartsX + "->" + gateGameSpawner.hardPartsY, dubugText);
            GUI.Label(new Rect(25, 125, 300, 25), "Time Seq Counter: " + timeSeqDifficultyCounter, dubugText);
            GUI.Label(new Rect(25, 150, 300, 25), "Game Difficulty: " + gameDifficulty.ToString(), dubugText);
            GUI.Label(new Rect(25, 175, 300, 25), "Gate: " + gateGameSpawner.spawnObject.name, dubugText);
            GUI.Label(new Rect(25, 200, 300, 25), "Distance: " + playerDistance, dubugText);
            GUI.Label(new Rect(25, 225, 300, 25), "Saved Distance: " + playerDistanceRecord, dubugText);
        }
    }

    /// <summary>
    /// Loads the stored record and writes playerDistance back only if it is higher; when no record
    /// exists, playerDistance is stored as the first one. It then loads the music volume, or stores
    /// and uses 1 when none exists.
    /// </summary>
    public void LoadAndSaveData()
    {
        //Processing phone data
        if (CleanUpRecordData == false)
        {
            if (ES2.Exists(levelName))
            {
                playerDistanceRecord = ES2.Load<float>(levelName);
                lastplayerDistanceRecord = playerDistanceRecord;

                // Only the stored value is raised here; playerDistanceRecord keeps the loaded
                // value.
                if (playerDistance > playerDistanceRecord)
                {
                    ES2.Save<float>(playerDistance, levelName);
                }

            }else
            {
                ES2.Save<float>(playerDistance, levelName);
            }
        
        }else
        {
            if (ES2.Exists(levelName))
            {
                ES2.Delete(levelName);
            }
        }

        // Runs on both branches, so clearing the record also reloads the volume.
        if (ES2.Exists(optionsMusic))
        {
            gameMusic.audio.volume = ES2.Load<float>(optionsMusic);
        }else
        {
            ES2.Save<float>(1f, optionsMusic);
            gameMusic.audio.volume = 1f;
        }

    }
    /// <summary>
    /// GameMusic calls this on entering Dead. Only a strictly greater distance counts, so a tie
    /// leaves playerDistanceNew false.
    /// </summary>
    public void SaveData()
    {
        if (playerDistance > playerDistanceRecord)
        {
            ES2.Save<float>(playerDistance, levelName);
            playerDistanceRecord = playerDistance;
			playerDistanceNew = true;
        }
    }

    /// <summary>
    /// Runs every frame, not only when the state changes, so the panel and body settings are set
    /// again each frame.
    /// </summary>
    void CheckGameState()
    {
        switch (gameState)
        {
            // Holds the player as kinematic without gravity and sets the gate spawner to Repeat.
            case GameState.MainMenu:
				

                //panel stuff
                panel_MainMenu.SetActive(true);
                panel_MainMenu_Help.SetActive(false);
                panel_MainMenu_Options.SetActive(false);
                panel_Play.SetActive(false);
                panel_GameOver.SetActive(false);

                //player controls
                player.rigidbody.isKinematic = true;
                player.rigidbody.useGravity = false;
                player.GetComponent<Player>().playerLocked = true;

                //gameSpawner
                gateSpawner.GetComponent<GameSpawner>().genType = GameSpawner.GenType.Repeat;

                break;
            // Help and Options keep the main menu panel on and add their own panel; the player and
            // spawner settings stay as MainMenu left them.
            case GameState.MainMenu_Help:

                panel_MainMenu.SetActive(true);
                panel_MainMenu_Help.SetActive(true);
                panel_MainMenu_Options.SetActive(false);
                panel_Play.SetActive(false);
                panel_GameOver.SetActive(false);


                break;
            // Every panel is hidden in this state.
            case GameState.MainMenu_Everyplay:

                panel_MainMenu.SetActive(false);
                panel_MainMenu_Help.SetActive(false);
                panel_MainMenu_Options.SetActive(false);
                panel_Play.SetActive(false);
                panel_GameOver.SetActive(false);


                break;
            case GameState.MainMenu_Options:

                panel_MainMenu.SetActive(true);
                panel_MainMenu_Help.SetActive(false);
                panel_MainMenu_Options.SetActive(true);
                panel_Play.SetActive(false);
                panel_GameOver.SetActive(false);
                break;
            case GameState.Playing:

				// Recording starts once the current run passes the stored record; the
				// StopRecording call first ends any recording already running.
				if(!everyplayIsRecording && playerDistance > playerDistanceRecord)
				{
						Everyplay.StopRecording ();
						Everyplay.StartRecording ();
						everyplayIsRecording = true;
				}

                //game start
                panel_MainMenu.SetActive(false);
                panel_MainMenu_Help.SetActive(false);
                panel_MainMenu_Options.SetActive(false);
                panel_Play.SetActive(true);
                panel_GameOver.SetActive(false);

                //if the player isn't dead
                if (player.GetComponent<Player>().isDead != true)
                {
                    playerDistance = Mathf.Round(Time.time - startPlayingTime);
					player.rigidbody.isKinematic = false;
					player.rigidbody.useGravity = true;
					player.GetComponent<Player>().playerLocked = false;
                }

                

                //gateSpawner
                gateSpawner.GetComponent<GameSpawner>().genType = GameSpawner.GenType.RandomGenorator;

				// Called on every Playing frame, but it acts only after seqTimeGap has passed.
				Setdifficulty ();

                break;
            case GameState.Dead:

				if(everyplayIsRecording)
				{
					Everyplay.StopRecording();
					everyplayIsRecording = false;
				}
                panel_MainMenu.SetActive(false);
                panel_MainMenu_Help.SetActive(false);
                panel_MainMenu_Options.SetActive(false);
                panel_Play.SetActive(false);
                panel_GameOver.SetActive(true);

                // Stops every ScrollLevel except those tagged Skybox; GameSpawner speeds are left
                // as they are.
                SetLevelStop();

                break;
        }
    }

    /// <summary>
    /// While isDead stays true, this sets Dead again every frame and replaces any state a menu
    /// button has set.
    /// </summary>
    void CheckIfPlayerIsDead()
    {
        if (player.GetComponent<Player>().isDead == true)
        {
            gameState = GameState.Dead;
        }
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so the array stays usable through the loop.
    /// </summary>
    void ClearAllComponents(GameObject target)
    {
        Component[] components = target.GetComponents(typeof(MonoBehaviour));

        for (int i = 0; i < components.Length; i++)
        {
            Destroy(components[i]);
        }
    }

    /// <summary>
    /// Example with seqTimeGap 20: Round(20.5) is 20, which is not above the gap, so a step fires
    /// only once elapsed time rounds to 21.
    /// </summary>
    void Setdifficulty()
    {
        float currentTime = Mathf.Round(Time.time - startDifficultyTime);
        if(currentTime > seqTimeGap)
        {
            // The band is chosen before the counter is incremented, so the first step uses the
            // counter < 1 band.
            DistributeDifficultyValues();
            if (gameSpeed < maxSpeed)
            {
                gameSpeed += frequencySpeed;

                SetLevelSpeed(gameSpeed);
            }
            // The interval restarts from now, so steps come at least seqTimeGap apart.
            timeSeqDifficultyCounter += 1;
            startDifficultyTime = Time.time;
        }
    }

    void SetLevelSpeed(float speed)
    {
        // FindObjectsOfTypeAll also returns inactive objects and assets such as prefabs, so
        // flagged prefabs get the new speed as well.
        UnityEngine.Object[] gameSpawners = Resources.FindObjectsOfTypeAll(typeof(GameSpawner));

        foreach (GameSpawner gameSpawner in gameSpawners)
        {
            if (gameSpawner.overrideSpeed == true)
            {
                gameSpawner.speed = speed;
            }
        }

        UnityEngine.Object[] scrollLevels = Resources.FindObjectsOfTypeAll(typeof(ScrollLevel));

        foreach (ScrollLevel scrollLevel in scrollLevels)
        {
            if (scrollLevel.overrideSpeed == true)
            {
                scrollLevel.speed = speed;
            }
        }

    }

    void SetLevelStop()
    {
        // The same search as in SetLevelSpeed, but without the overrideSpeed check: any non-Skybox
        // scroller stops.
        UnityEngine.Object[] scrollLevels = Resources.FindObjectsOfTypeAll(typeof(ScrollLevel));

        foreach (ScrollLevel scrollLevel in scrollLevels)
        {
            if (scrollLevel.transform.gameObject.tag != "Skybox")
            {
                scrollLevel.speed = 0;
            }

        }
    }

    /// <summary>
    /// Each band narrows the easy range, and from counter 7 on a hard range opens. For example,
    /// counter 8 gives easy 0–130, medium 130–280, hard 280–300 and sets Level2. From counter 25 on
    /// no band matches, so the last ranges stay.
    /// </summary>
    void DistributeDifficultyValues()
    {
        if(timeSeqDifficultyCounter < 1)
        {
            gameDifficulty = GameDifficulty.Level1;
            SetPart(0, 280, 280, 300, 0, 0);
        }else if(timeSeqDifficultyCounter < 2)
        {
            SetPart(0, 260, 260, 300, 0, 0);
        }else if(timeSeqDifficultyCounter < 3)
        {
            SetPart(0, 240, 240, 300, 0, 0);
        }else if(timeSeqDifficultyCounter < 4)
        {
            SetPart(0, 220, 220, 300, 0, 0);
        }else if(timeSeqDifficultyCounter < 5)
        {
            SetPart(0, 200, 200, 300, 0, 0);
        }else if(timeSeqDifficultyCounter < 6)
        {
            SetPart(0, 180, 180, 300, 0, 0);
        }else if(timeSeqDifficultyCounter < 7)
        {
            SetPart(0, 160, 160, 300, 0, 0);
        }else if(timeSeqDifficultyCounter < 8)
        {
            SetPart(0, 140, 140, 290, 290, 300);
        }else if(timeSeqDifficultyCounter < 9)
        {
            gameDifficulty = GameDifficulty.Level2;
            SetPart(0, 130, 130, 280, 280, 300);
        }else if(timeSeqDifficultyCounter < 10)
        {
            SetPart(0, 120, 120, 270, 270, 300);
        }else if(timeSeqDifficultyCounter < 11)
        {
            SetPart(0, 110, 110, 260, 260, 300);
        }else if(timeSeqDifficultyCounter < 12)
        {
            SetPart(0, 100, 100, 250, 250, 300);
        }else if(timeSeqDifficultyCounter < 13)
        {
            SetPart(0, 90, 90, 240, 240, 300);
        }else if(timeSeqDifficultyCounter < 14)
        {
            SetPart(0, 80, 80, 230, 230, 300);
        }else if(timeSeqDifficultyCounter < 15)
        {
            SetPart(0, 70, 70, 220, 220, 300);
        }else if(timeSeqDifficultyCounter < 16)
        {
            SetPart(0, 60, 60, 210, 210, 300);
        }else if(timeSeqDifficultyCounter < 17)
        {
            gameDifficulty = GameDifficulty.Level3;
            SetPart(0, 50, 50, 200, 200, 300);
        }else if(timeSeqDifficultyCounter < 18)
        {
            SetPart(0, 40, 40, 190, 190, 300);
        }else if(timeSeqDifficultyCounter < 19)
        {
            SetPart(0, 30, 30, 180, 180, 300);
        }else if(timeSeqDifficultyCounter < 20)
        {
            SetPart(0, 30, 30, 160, 160, 300);
        }else if(timeSeqDifficultyCounter < 21)
        {
            SetPart(0, 30, 30, 140, 140, 300);
        }else if(timeSeqDifficultyCounter < 22)
        {
            SetPart(0, 30, 30, 120, 120, 300);
        }else if(timeSeqDifficultyCounter < 23)
        {
            SetPart(0, 30, 30, 100, 100, 300);
        }else if(timeSeqDifficultyCounter < 24)
        {
            SetPart(0, 30, 30, 80, 80, 300);
        }else if(timeSeqDifficultyCounter < 25)
        {
            gameDifficulty = GameDifficulty.Level4;
            SetPart(0, 30, 30, 60, 60, 300);
        }
        
    }

    /// <summary>
    /// Copies the six bounds onto the gate GameSpawner, which the debug overlay shows as X-&gt;Y
    /// pairs.
    /// </summary>
    void SetPart(int easyPartsX, int easyPartsY, int mediumPartsX, int mediumPartsY, int hardPartsX, int hardPartsY)
    {
        GameSpawner gateGameSpawner = gateSpawner.GetComponent<GameSpawner>();

        gateGameSpawner.easyPartsX = easyPartsX;
        gateGameSpawner.easyPartsY = easyPartsY;
        gateGameSpawner.mediumPartsX = mediumPartsX;
        gateGameSpawner.mediumPartsY = mediumPartsY;
        gateGameSpawner.hardPartsX = hardPartsX;
        gateGameSpawner.hardPartsY = hardPartsY;
        

    }
}
