/*
 * Plays a spinning-ball Spine animation that decides whether a skin trial is free or needs a
 * rewarded ad. On enable it resets the animation and runs SpinCards, which speeds playback up to
 * 4x and then slows it to 0.05x over a duration chosen by ad availability. StopCards then freezes
 * the ball at a set point in its loop and either starts the trial or shows the ad. isFreeTry is
 * overwritten on each run, so its inspector value has no effect.
 */
using DalraVo.TransportLayer;
using DG.Tweening;
using Spine.Unity;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TrySkin : MonoBehaviour
{
    public bool isFreeTry;

    public SkeletonGraphic ballAnim;

    private void OnEnable()
    {
        ballAnim.AnimationState.ClearTracks();
        ballAnim.AnimationState.SetAnimation(0, "animation", true);
        ballAnim.Skeleton.SetToSetupPose();
        StartCoroutine(SpinCards());
    }

    private IEnumerator SpinCards()
    {
        // Set when the spin begins and never cleared here.
        GameManager.Instance.isInTryMode = true;
        yield return new WaitForSeconds(1f);
        DOTween.To(() => ballAnim.timeScale, delegate (float x)
        {
            ballAnim.timeScale = x;
        }, 4f, 2f);
        yield return new WaitForSeconds(4f);
        // Waits for the current entry on track 0 to report completion before the outcome is
        // chosen.
        yield return new WaitUntil(() => ballAnim.AnimationState.GetCurrent(0).IsComplete);

        // The trial is free only when no rewarded video is ready for the first configured rewarded
        // unit.
        if (TransportLayer.AdManager.HasRewardedVideo(TransportLayer.MoPubAdManagerConfig.RewardedAdUnits[0].id))
        {
            isFreeTry = false;
        }
        else
        {
            isFreeTry = true;
        }

        // Each slowdown length is paired with its own stop threshold in StopCards.
        if (isFreeTry)
        {
            DOTween.To(() => ballAnim.timeScale, delegate (float x)
            {
                ballAnim.timeScale = x;
            }, 0.05f, 2.38f).OnComplete(() =>
            {
                StartCoroutine(StopCards(true));
            });
        }
        else
        {
            DOTween.To(() => ballAnim.timeScale, delegate (float x)
            {
                ballAnim.timeScale = x;
            }, 0.05f, 2.02f).OnComplete(() =>
            {
                StartCoroutine(StopCards(false));
            });
        }
    }

    private IEnumerator StopCards(bool isFreeCard)
    {
        if (!isFreeCard)
        {
            // TrackTime % 1 is the position within each one-second span of track time; once past
            // the threshold, playback is frozen by setting timeScale to 0.
            yield return new WaitUntil(() => (ballAnim.AnimationState.GetCurrent(0).TrackTime % 1f) > 0.26666668f);
        }
        else
        {
            yield return new WaitUntil(() => (ballAnim.AnimationState.GetCurrent(0).TrackTime % 1f) > 0.76666665f);
        }
        ballAnim.timeScale = 0f;
        yield return new WaitForSeconds(1.5f);

        // Reads the field SpinCards set, which matches the isFreeCard argument passed in.
        if (isFreeTry)
        {
            // default(AnalyticPlatform) is passed as the single platform argument.
            AnalyticUtility.SendEvent("GD_TrySkin_Free_Used", default(AnalyticPlatform));
            GameManager.Instance.TrySkinGameStarter();
        }
        else
        {
            GameManager.Instance.ShowOutOfFlowIncentivizedAd();
        }
    }
}
