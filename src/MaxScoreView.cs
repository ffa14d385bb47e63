/*
 * Shows the saved best score in a UI Text and plays a grow-then-shrink pulse whenever PlayerData
 * reports a new maximum, swapping the digits at the peak of the pulse. It reads PlayerData
 * directly and uses EventManager events only as triggers.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MaxScoreView : MonoBehaviour
{
    public float effectScale = 1.3f; 
    public float effectDuration = .2f;

    private Text score;
    private Vector3 startScale;
    private int curValue;
    void Start()
    {
        score = GetComponent<Text>();
        startScale = transform.localScale;
        // Fills the label immediately instead of waiting for the next load event.
        OnDataLoaded(null);

        EventManager.Subscribe(PlayerData.eOnDataLoaded, OnDataLoaded);
        EventManager.Subscribe(PlayerData.eOnDataChanged, OnDataChanged);
    }

    private void OnDataChanged(object arg)
    {
        // The change event also fires for coins, score and booster prices, so the cached value
        // filters out updates that leave the maximum unchanged.
        if (PlayerData.maxscore != curValue)
        {
            curValue = PlayerData.maxscore;
            transform.DOScale(startScale * effectScale, effectDuration).SetEase(Ease.InBack).OnComplete(()=> 
            {
                score.text = PlayerData.maxscore.ToString();
                transform.DOScale(startScale, effectDuration).SetEase(Ease.OutBack);
            });
        }
    }

    private void OnDataLoaded(object arg)
    {
        curValue = PlayerData.maxscore;
        score.text = curValue.ToString();
    }

    private void OnDestroy()
    {
        EventManager.Unsubscribe(PlayerData.eOnDataLoaded, OnDataLoaded);
        EventManager.Unsubscribe(PlayerData.eOnDataChanged, OnDataChanged);
    }
}
