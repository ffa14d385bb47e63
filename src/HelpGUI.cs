using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The help scene: each Next plays HelpFinger's next step; after the last, the first start is over
/// and the game begins.
/// </summary>
public class HelpGUI : MonoBehaviour
{
    public int stepsCount = 3;

    private int step = 0;

    public void OnNextButton()
    {
        step++;
        if (step < stepsCount)
        {
            Singleton<HelpFinger>.instance.PlayStep(step);
        }
        else
        {
            PlayerData.isFirstStart = false;
            SceneManager.LoadScene("PlayScene");
        }
    }
}
