/*
 * Handles the play screen's buttons: boosters, pause, settings, shop, restart and home. Most
 * handlers open or close dialogs through DialogController and start or stop music through
 * SoundManager, while scene loads are delayed with Invoke by a fraction of a second. The trash and
 * stop boosters show a help panel on their first press, tracked by persistent PlayerData flags.
 * The stop booster also drives a countdown that blocks new tiles in GameController.
 */
using UnityEngine;

using UnityEngine.UI;
using System.Collections;

using UnityEngine.SceneManagement;

public class PlayGUI : Singleton<PlayGUI>
{
    public Image BoosterStopTimeMask;

	public BoosterButton trashBooster;
	public BoosterButton stopBooster;

	void Start()
	{
		// Each button's help state mirrors the saved flag; a missing button reference is skipped.
		if (trashBooster)
		{
			trashBooster.isHelpEnabled = PlayerData.isBHelpTrash.bValue;
		}
		if (stopBooster)
		{
			stopBooster.isHelpEnabled = PlayerData.isBHelpStop.bValue;
		}
	}

	/// <summary>
	/// Blocks new tiles for GameController.lockNewTileTime seconds while the mask drains from full
	/// to empty; e.g. with 4 seconds, fillAmount is 0.5 after 2 seconds. A zero time skips the loop
	/// and unlocks at once.
	/// </summary>
	System.Collections.IEnumerator coBusterStopProc()
    {
        Singleton<GameController>.instance.isLockNewTile = true;
        float time = Singleton<GameController>.instance.lockNewTileTime;
        while (time>0)
        {
            time -= Time.deltaTime;
            BoosterStopTimeMask.fillAmount = time / Singleton<GameController>.instance.lockNewTileTime;
            yield return 0;
        }
        Singleton<GameController>.instance.isLockNewTile = false;
    }

    public void StartBusterStop()
    {
        StartCoroutine(coBusterStopProc());
    }

	#region BoostersButtonsHandlers

	public void OnBoosterStop()
	{
		// The first press only shows the help and clears the saved flag; later presses use the
		// booster.
		if(PlayerData.isBHelpStop.bValue)
		{
			PlayerData.isBHelpStop.bValue = false;
			stopBooster.isHelpEnabled = false;
			stopBooster.ShowHelp ();
		}
		else
		{
		    Singleton<GameController>.instance.OnBooster(BoosterType.stop);
        }
	}

	void DelayEnableHelpAnimation()
	{
		Singleton<DialogTrash>.instance.EnableAnimations (true);
	}

	public void OnBoosterTrash()
	{
		if(PlayerData.isBHelpTrash.bValue)
		{
			PlayerData.isBHelpTrash.bValue = false;
			trashBooster.isHelpEnabled = false;
			// Re-enables the trash dialog's animations half a second after its help is shown.
			Invoke ("DelayEnableHelpAnimation", 0.5f);
			trashBooster.ShowHelp ();
		}
		else
		{
            Singleton<GameController>.instance.OnBooster(BoosterType.trash);
        }
	}

	public void OnBoosterHammer()
	{
        Singleton<GameController>.instance.OnBooster(BoosterType.hammer);
    }
	#endregion
	public void OnPause()
    {
        SoundManager.PlayMusik(false);
        Singleton<DialogController>.instance.ShowDialog(DialogsID.pause);
    }

    public void OnDialogClose()
    {
        SoundManager.PlayMusik(true);
        Singleton<DialogController>.instance.HideAll();
    }

    public void OnSettings()
    {
        SoundManager.PlayMusik(false);
        Singleton<DialogController>.instance.ShowDialog(DialogsID.settings);
    }

    public void OnShop()
    {
        SoundManager.PlayMusik(false);
        Singleton<DialogController>.instance.ShowDialog(DialogsID.shop);
    }

    public void OnRestartButton()
    {
        Singleton<DialogController>.instance.HideAll();
        Singleton<GameController>.instance.Restart();
        // Invoke finds the method by name, so renaming StartPlayScene breaks this delayed reload.
        Invoke("StartPlayScene", 0.2f);
    }

    void StartPlayScene()
    {
        SceneManager.LoadScene("PlayScene");
    }

    void StartStartScene()
	{
        SoundManager.PlayMusik(false);
        SceneManager.LoadScene("StartScene");
    }

    public void OnHomeButton()
    {
        Singleton<DialogController>.instance.HideAll();
        SoundManager.PlayMusik(true);
        Invoke("StartStartScene", 0.2f);        
    }

    public void OnRestartAndHomeButton()
    {
        Singleton<DialogController>.instance.HideAll();
        Singleton<GameController>.instance.Restart();
        Invoke("StartStartScene", 0.01f);
    }
}
