using UnityEngine;

/// <summary>
/// Sits on the "_OSCallBack" object that GameDoorTemplate makes: the platform sends its pay result
/// there by message, with the shop slot that was paid for.
/// </summary>
public class Payer_OSCB : MonoBehaviour
{
    /// <summary>
    /// A paid slot grants its pack, P_1 to P_7.
    /// </summary>
    public void paySuccess(string slot)
    {
        Service.getInstance().pay_SuccessPay(Factory_Pay.instance.getPayId(int.Parse(slot)));
    }

    public void payFail(string slot)
    {
        Debug.Log("pay failed for slot " + slot);
    }
}
