/*
 * Drives the start screen: it loads saved player data and starts music when the scene starts,
 * sends the play button to the help scene on first start or straight to the play scene otherwise,
 * and opens the settings or shop dialogs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

using UnityEngine.SceneManagement;

public class StartGUI : MonoBehaviour {

    public void Start()
    {
        PlayerData.LoadData();
        SoundManager.PlayMusik(true);
    }

    public void OnPlayButton()
    {
        if(PlayerData.isFirstStart)
        {
            SceneManager.LoadScene("HelpScene");
        }
        else
        { 
            SceneManager.LoadScene("PlayScene");
        }
    }

	public void OnSettingsButton()
    {
        Singleton<DialogController>.instance.ShowDialog(DialogsID.settings);
    }

    public void OnShopButton()
    {
        Singleton<DialogController>.instance.ShowDialog(DialogsID.shop);
    }
}
