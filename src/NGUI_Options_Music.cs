/// <summary>
/// Stores the music source's current volume under optionsMusic, which LoadAndSaveData reads.
/// </summary>
public class NGUI_Options_Music : UnityEngine.MonoBehaviour
{
    public ProgramLogic programLogic;

    public void SaveVol()
    {
        ES2.Save<float>(programLogic.gameMusic.audio.volume, ProgramLogic.optionsMusic);
    }
}
