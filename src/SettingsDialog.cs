using UnityEngine;

/// <summary>
/// The settings dialog's sound and music toggles, each with a mark shown while it is on.
/// </summary>
public class SettingsDialog : MonoBehaviour
{
    public GameObject soundOn;
    public GameObject musicOn;

    void OnEnable()
    {
        ShowMarks();
    }

    void ShowMarks()
    {
        soundOn.SetActive(PlayerData.isSound);
        musicOn.SetActive(PlayerData.isMusik);
    }

    public void OnSoundButton()
    {
        PlayerData.isSound = !PlayerData.isSound;
        ShowMarks();
    }

    public void OnMusicButton()
    {
        PlayerData.isMusik = !PlayerData.isMusik;
        SoundManager.PlayMusik(PlayerData.isMusik);
        ShowMarks();
    }
}
