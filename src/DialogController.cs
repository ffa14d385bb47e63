using UnityEngine;

public class DialogController : Singleton<DialogController>
{
    // The scene's dialogs by DialogsID; null for one the scene does not have.
    public GameObject[] dialogs;

    public void ShowDialog(DialogsID id)
    {
        dialogs[(int)id].SetActive(true);
        SoundManager.PlaySound(SoundManager.instance.dialogShow);
    }

    public void HideAll()
    {
        foreach (GameObject dialog in dialogs)
        {
            if (dialog != null)
                dialog.SetActive(false);
        }
    }
}
