/*
 * Shows the multiplayer-unlock popup with a grow-in tween and sets a static flag marking that it
 * was opened. Claiming writes the unlock into the game data, shrinks the popup, then hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerModePopup : MonoBehaviour
{
    public GameObject multiplayerModePopup;

    public void Open()
    {        
        StaticVariables.openModeMultiplayerUnlock = true;
        multiplayerModePopup.SetActive(true);
        iTween.ScaleFrom(multiplayerModePopup, iTween.Hash("scale", Vector3.zero,
                                                        "time", 0.5f,
                                                        "easetype", iTween.EaseType.easeOutBack));
    }

    public void ClaimBtnClick()
    {
        GameDataHandler.Instance.GameData.IsMultiplayerModeUnlocked = true;

        iTween.ScaleTo(multiplayerModePopup, iTween.Hash("scale", Vector3.zero,
                                                        "time", 0.5f,
                                                        "easetype", iTween.EaseType.easeInBack));
        // The 0.5 s delay equals the shrink tween time, so the popup is deactivated only once it
        // has fully collapsed.
        Invoke("ClosePopup", 0.5f);
    }

    void ClosePopup()
    {
        multiplayerModePopup.SetActive(false);
    }
}
