/*
 * Links the in-app purchase flow to the UI. A request shows the loading window and calls
 * IapManager.PayGift. Success or failure hides the loading window again. On success it also closes
 * an active Win_Gift window and grants the purchase through Service.
 */
using UnityEngine;
using System;

/// <summary>
/// 支付管理
/// </summary>
public class ManagerPay {
    public static void ios_payRequset(string w_payId) {
        Win_Loading.Instance.enable();
        //发起购买请求
        IapManager.PayGift(w_payId);
    }

    public static void ios_paySuccess(string w_payId) {
        Win_Loading.Instance.disable();
        //关闭礼包窗口
        GameObject go = GameObject.FindGameObjectWithTag("Win_Gift");
        if (go != null && go.activeSelf) {
            Win_Gift win_gift = go.GetComponent<Win_Gift>();
            win_gift.OnDisableWindow(GameEnum.EnumWindow.W_Gift);
        }

        //购买道具
        //当购买P1,P2时，只有在没有R2,R3时才发放
        if (w_payId.Equals("P_1")) {
            // P_1 is granted only if role R_2 is not owned, and P_2 only if R_3 is not owned.
            // Otherwise the payment completes but nothing is granted.
            if (!Service.getInstance().p_ownRole("R_2")) {
                Service.getInstance().pay_SuccessPay(w_payId);
            }
        } else if (w_payId.Equals("P_2")) {
            if (!Service.getInstance().p_ownRole("R_3")) {
                Service.getInstance().pay_SuccessPay(w_payId);
            }
        } else {
            Service.getInstance().pay_SuccessPay(w_payId);
        }
    }

    public static void ios_payFail() {
        Win_Loading.Instance.disable();
    }
}
