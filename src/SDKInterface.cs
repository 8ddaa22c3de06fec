using UnityEngine;

/// <summary>
/// The platform's sign-in, leaderboard, billing, statistics and sharing, reached through
/// AndriodFunc. Pack prices are the project's own, from Factory_Pay.
/// </summary>
public class SDKInterface : MonoBehaviour
{
    public static SDKInterface instance;

    void Awake()
    {
        instance = this;
    }

    public void m4399_openLeaderboardUI(int mode, int diff)
    {
        AndriodFunc.call("openLeaderboardUI", mode, diff);
    }

    /// <summary>
    /// "true" when the player is signed in.
    /// </summary>
    public string m4399_userLoginState()
    {
        return AndriodFunc.call<string>("userLoginState");
    }

    public void m4399_submitScore(int mode, int diff, int score, bool showUI)
    {
        AndriodFunc.call("submitScore", mode, diff, score, showUI);
    }

    /// <summary>
    /// The price of shop slot 1 to 7 is the money of its pack.
    /// </summary>
    public float getLibaoPrice(int slot)
    {
        return Factory_Pay.instance.getVo(Factory_Pay.instance.getPayId(slot)).money;
    }

    /// <summary>
    /// Asks the carrier billing; the result comes back to Payer_OSCB.
    /// </summary>
    public void pay(int slot, int count)
    {
        GameDoorTemplate.payer.pay(slot, count);
    }

    public void evt_send(string evtName)
    {
        AndriodFunc.call("evt_send", evtName);
    }

    public void share(string title, string text, string imagePath)
    {
        AndriodFunc.call("share", title, text, imagePath);
    }
}
