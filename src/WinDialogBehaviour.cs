/*
 * Runs the end-of-game dialog as a timed sequence: it shows the dialog, counts the score and then
 * the round's coins up in steps with tick sounds, and pulses each total. It then promotes the
 * score to best score if higher and finally banks the round's coins. The coroutines chain through
 * callbacks, so PlayerData.maxscore changes mid-sequence, while the New Best decision is taken at
 * the start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;

public class WinDialogBehaviour : Singleton<WinDialogBehaviour> {

    public Text score;
    public Text maxScore;    
    public Text coins;
    public Text message;
    public GameObject effect;    
    public int countSteps = 10;
    public float countStepTime = 0.2f;
    public float scaleEffect = 1.3f;
    public float durationScaleEffect = 0.5f;

    void Start()
    {
    }

    /// <summary>
    /// Counts from 0 toward value in jumps of value/countSteps, then shows the exact value and
    /// pulses it before calling onEndcbfn; e.g. value 25 with 10 steps counts 0, 2, ..., 24 and
    /// ends on 25, while a value below 10 counts by 1 and 0 skips counting.
    /// </summary>
    IEnumerator coShowCountDigits(Text text, int value,System.Action onEndcbfn)
    {
        int step = value / countSteps;
        if (value > 0 && value < countSteps)
            step = 1;

        int curValue = 0;
        while (curValue < value)
        {
            text.text = curValue.ToString();            
            SoundManager.PlaySound(SoundManager.instance.scoreTick);
            yield return new WaitForSeconds(countStepTime);
            curValue += step;
        }
        text.text = value.ToString();
        Vector3 normalScale = text.gameObject.transform.localScale;
        text.gameObject.transform.DOScale(normalScale * scaleEffect, durationScaleEffect).OnComplete(() =>
        {
            text.gameObject.transform.DOScale(normalScale, durationScaleEffect).OnComplete(()=>
            {
                onEndcbfn();
            });
        });
    }

    private void ShowEffectUpdateMaxScore()
    {
        Vector3 normalScale = maxScore.gameObject.transform.localScale;
        maxScore.gameObject.transform.DOScale(normalScale * scaleEffect, durationScaleEffect).OnComplete(() =>
        {
            // The best score is written at the peak of the pulse, which raises eOnDataChanged for
            // listeners.
            PlayerData.maxscore = PlayerData.score;
            maxScore.text = PlayerData.maxscore.ToString();
            Debug.Log("maxscore = " + PlayerData.maxscore.ToString());
            maxScore.gameObject.transform.DOScale(normalScale, durationScaleEffect);
        });
    }

    private void CheckUpdateMaxScore()
    {
        Debug.Log("maxscore = " + PlayerData.maxscore.ToString());
        Debug.Log("score = " + PlayerData.score.ToString());
        if (PlayerData.maxscore < PlayerData.score)
        {
            ShowEffectUpdateMaxScore();            
            SoundManager.PlaySound(SoundManager.instance.changeCoinsOnEnd);
        }
    }

    private void ShowNewBest()
    {
        message.text = "New Best!!!";
    }

    IEnumerator coShow()
    {
        // Compared before counting starts, because CheckUpdateMaxScore overwrites maxscore before
        // the coin count ends.
        bool bShowEffect = false;
        message.text = "Great";
        if (PlayerData.maxscore < PlayerData.score)
        {
            bShowEffect = true;
        }
        else
        {
            score.text = PlayerData.score.ToString();
        }
        score.text = string.Empty;
        coins.text = string.Empty;
        yield return new WaitForSeconds(0.5f);
        Singleton<DialogController>.instance.ShowDialog(DialogsID.win);
        maxScore.text = PlayerData.maxscore.ToString();
        yield return new WaitForSeconds(0.5f);        
        // The score count runs in parallel; the coin count starts one second later, not after the
        // score count ends.
        StartCoroutine(coShowCountDigits(score, PlayerData.score, CheckUpdateMaxScore));
        yield return new WaitForSeconds(1.0f); 
        
        StartCoroutine(coShowCountDigits(coins, PlayerData.newCouns, ()=>
        {
            if (bShowEffect)
            {
                Invoke("ShowNewBest", 0.8f);
                effect.SetActive(true);
            }
            SoundManager.PlaySound(SoundManager.instance.endGame);
            SoundManager.PlaySound(SoundManager.instance.changeCash);
            // Adding the round's coins saves them and raises eOnDataChanged through the coins
            // setter.
            PlayerData.coins += PlayerData.newCouns;
        }));
    }

    public void Show()
    {
        StartCoroutine(coShow());
    }
}
