/// <summary>
/// The App Store bridge of ManagerPay: asks the store for a pack and hands its answer back.
/// </summary>
public class IapManager
{
    /// <summary>
    /// Safe to call again: the answers are wired once.
    /// </summary>
    public static void init()
    {
        AppStore.purchaseSucceeded -= ManagerPay.ios_paySuccess;
        AppStore.purchaseSucceeded += ManagerPay.ios_paySuccess;
        AppStore.purchaseFailed -= onPayFail;
        AppStore.purchaseFailed += onPayFail;
    }

    public static void PayGift(string payId)
    {
        AppStore.purchase(payId);
    }

    static void onPayFail(string payId)
    {
        ManagerPay.ios_payFail();
    }
}
