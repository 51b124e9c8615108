using UnityEngine;

/// <summary>
/// Switches music on state changes: the menu clip loops in menu states, random tracks play while
/// playing, and the death clip plays once on death.
/// </summary>
public class GameMusic : MonoBehaviour {

    public ProgramLogic programLogic;

    public AudioClip mainMenuClip;
    public AudioClip[] musicList;
    public AudioClip deathClip;

    public ProgramLogic.GameState oldGameState;

	// Use this for initialization
	void Start () {

        oldGameState = programLogic.gameState;
        PlayGameMusic();
    }
	
	// Update is called once per frame
	void Update () {

        // Calls PlayGameMusic once per state change, so the death handling runs once rather than
        // every frame.
        if (oldGameState != programLogic.gameState)
        {
            PlayGameMusic();
            oldGameState = programLogic.gameState;
        }else
        {

            switch (programLogic.gameState)
            {
                case ProgramLogic.GameState.MainMenu:
                case ProgramLogic.GameState.MainMenu_Help:
                case ProgramLogic.GameState.MainMenu_Options:

                    if(!audio.isPlaying)
                    {
                        audio.clip = mainMenuClip;
                        audio.Play();
                    }
                    break;
                case ProgramLogic.GameState.Playing:

                    if (!audio.isPlaying)
                    {
                        // Picks a new random track each time the last one ends; an empty musicList
                        // throws.
                        audio.clip = musicList[UnityEngine.Random.Range(0, musicList.Length)];
                        audio.Play();
                    }

                    break;
                case ProgramLogic.GameState.Dead:
                    break;
            }

        }
	}

    void PlayGameMusic()
    {
        // Stopping first makes isPlaying false, so the Dead case below always saves and plays the
        // death clip, and a game track ends when play is left for a menu.
        if(programLogic.gameState  == ProgramLogic.GameState.Playing || programLogic.gameState  == ProgramLogic.GameState.Dead || oldGameState == ProgramLogic.GameState.Playing)
        {
            audio.Stop();
        }

        switch (programLogic.gameState)
        {
            
            case ProgramLogic.GameState.Dead:

                if(!audio.isPlaying)
                {
                    //save score
                    programLogic.SaveData();
                    audio.clip = deathClip;
                    audio.Play();
                }

                break;
        }

    }
}
