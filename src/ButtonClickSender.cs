using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On a button: raises eOnButtonClick with the Button at each click.
/// </summary>
public class ButtonClickSender : MonoBehaviour
{
    public static string eOnButtonClick = "eOnButtonClick";

    void Awake()
    {
        Button button = GetComponent<Button>();
        button.onClick.AddListener(() => EventManager.SetEvent(eOnButtonClick, button));
    }
}
