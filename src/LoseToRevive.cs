/*
 * Runs the revive countdown. Each enable refills timeLeft to maxTime, which then drains in
 * unscaled time and shows as a fraction on fillBar. When time runs out with no reward press, it
 * calls goBallOne.lfail unless the failed dialog is already active, then freezes time.
 * RewardButtonPressed halts both the countdown and the bar's animator.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoseToRevive : MonoBehaviour
{
    bool isStart;
    public float maxTime = 5f;
    public Image fillBar;
    public float timeLeft;
    public GOBallOne goBallOne;
    public bool isRewardPressed;

    private void OnEnable()
    {
        isStart = true;
        isRewardPressed = false;
        timeLeft = maxTime;
        fillBar.GetComponent<Animator>().enabled = true;
    }

    private void Update()
    {
        if (isStart)
        {
            if (timeLeft > 0 && !isRewardPressed)
            {
                // Unscaled, as the dialog shows while time is paused.
                timeLeft -= Time.unscaledDeltaTime;
                fillBar.fillAmount = timeLeft / maxTime;
            }
            else if (!isRewardPressed && !goBallOne.LevelFailedDialogueBox.activeSelf)
            {
                goBallOne.lfail();        
                print("faileddd");
                Time.timeScale = 0;               
            }
        }
    }

    public void RewardButtonPressed()
    {
        isRewardPressed = true;
        fillBar.GetComponent<Animator>().enabled = false;
    }

    private void OnDisable()
    {
        isStart = false;
    }
}
