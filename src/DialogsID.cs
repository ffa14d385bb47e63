/// <summary>
/// Index of a dialog in DialogController.dialogs.
/// </summary>
public enum DialogsID
{
    settings,
    shop,
    pause,
    win,
    helpStop,
    helpTrash
}
