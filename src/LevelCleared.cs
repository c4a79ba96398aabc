/*
 * Shows a level-cleared popup that grows in, and on dismissal shrinks and hides it while opening
 * the level-complete page. The play button instead asks the plugin manager for a rewarded video
 * ad, and does nothing if no manager exists. Awake publishes the component through the static
 * Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelCleared : MonoBehaviour
{
    public GameObject levelClearedPopup;

    public static LevelCleared Instance;

    void Awake()
    {
        Instance = this;
    }

    public void Open()
    {
        levelClearedPopup.SetActive(true);
        // ScaleFrom tweens from zero up to the current scale, so the scale is reset to one first
        // in case it was left shrunk.
        levelClearedPopup.transform.localScale = Vector3.one;
        iTween.ScaleFrom(levelClearedPopup, iTween.Hash("scale", Vector3.zero,
                                                        "time", 0.5f,
                                                        "easetype", iTween.EaseType.easeOutBack));
    }

    public void PlayBtnClick()
    {
        if (PluginManager.Instance)
        {
            PluginManager.Instance.ShowRewardedVideoAd(0, RewardType_BigCode.SpecialRewardCoins);
        }
    }

    public void NoThanksClick()
    {
        LevelCompletePage.Instance.Invoke("Open", 0.25f);
        iTween.ScaleTo(levelClearedPopup, iTween.Hash("scale", Vector3.zero,
                                                        "time", 0.35f,
                                                        "easetype", iTween.EaseType.easeInBack));
        // The 0.35 s delay matches the shrink tween, so the popup is hidden only after it reaches
        // zero. ClosePopup then restores scale one for the next Open.
        this.Invoke("ClosePopup", 0.35f);
    }

    void ClosePopup()
    {
        levelClearedPopup.SetActive(false);
        levelClearedPopup.transform.localScale = Vector3.one;
    }
}
