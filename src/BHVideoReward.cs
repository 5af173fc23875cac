/*
 * Starts rewarded videos for coins or a life and pays their rewards through BHInitScript.
 */
using UnityEngine;
using InitScriptName;

/// <summary>
/// The rewarded video offers for coins and for a life.
/// </summary>
public class BHVideoReward : MonoBehaviour
{
    public void OnCoinsVideoClick()
    {
        PlayRewardVideo(true, false);
    }

    public void OnLifeVideoClick()
    {
        PlayRewardVideo(false, true);
    }

    void PlayRewardVideo(bool forCoins, bool forLife)
    {
        // hasCalledAd blocks a second request while it is true; the flags record which reward the
        // video is for, and the power-up one is cleared.
        if (!BHManageMenu.Instance.hasCalledAd)
        {
            BHManageMenu.Instance.hasCalledAd = true;
            BHManageMenu.Instance.isWaitingForCoinsReward = forCoins;
            BHManageMenu.Instance.isWaitingForLifeReward = forLife;
            BHManageMenu.Instance.isWaitingForPowerupReward = false;
            CommonPluginClass.playRewardVideoAd();
        }
    }

    public void GetCoins(int amount)
    {
        BHInitScript.Instance.AddGems(amount);
    }

    public void GetLifes()
    {
        // SpendLife(-1) adds one life, since SpendLife subtracts its count.
        BHInitScript.Instance.SpendLife(-1);
    }
}
