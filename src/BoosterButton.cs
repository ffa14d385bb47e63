/*
 * Opens the help dialog named by helpDialog through DialogController.
 */
using UnityEngine;

public class BoosterButton : MonoBehaviour
{
    public bool isHelpEnabled;
    public DialogsID helpDialog;

    public void ShowHelp()
    {
        Singleton<DialogController>.instance.ShowDialog(helpDialog);
    }
}
