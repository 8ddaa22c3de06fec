/*
 * Shows a popup to buy or claim the gift chosen by the static w_payId. When the window is created,
 * clear resets every panel and label. init then fetches the Vo_Pay for that id from Service and
 * switches on the id to fill the labels and show one panel. For P_3, three one-second coroutines
 * and showTime_Every fill the time labels while p_3 is active. The claim button sends an event,
 * calls getGift_money, which either starts an SDK payment or completes the id through
 * pay_SuccessPay, and then closes the window. w_payId must be set before the window is created,
 * because init reads it only at that point.
 */
using System.Collections;

using UnityEngine;


public class Win_Gift : Win_Base
{
    public UIButton btn_Close;
    public UIButton btn_GetGift;
    /// <summary>
    /// Static, so a caller can pick the gift before the window opens, and the static getGift_money
    /// can read it. Defaults to "P_1".
    /// </summary>
    public static string w_payId = "P_1";
    /// 礼包１
    public GameObject p_1;
    /// 礼包２
    public GameObject p_2;
    /// 礼包３
    public GameObject p_3;
    /// 礼包4
    public GameObject p_4;
    /// 礼包5
    public GameObject p_5;
    /// 礼包6
    public GameObject p_6;
    /// 礼包7
    public GameObject p_7;
    /// 福利领取
    public GameObject p_101;
    /// 购买按钮
    public GameObject txt_buy;
    /// <summary>
    /// Shown instead of txt_buy for the P_101 to P_103 cases, which also hide the close button.
    /// </summary>
    public GameObject txt_get;
    public GameObject item_main_name;
    public GameObject item_main_num;
    public GameObject item_pay_text;

    public UILabel lab_payInfo;
    public UILabel lab_p3_payInfo;

    public UILabel lab_p7_dj7;
    public UILabel lab_p7_dj8;
    public UILabel lab_p7_dj9;

    public UILabel lab_p_num;
    public UILabel lab_g_num;
    public UILabel lab_p_name;

    #region 时间显示参数
    public UILabel lab_time_now;
    public UILabel lab_time_all;
    public UILabel lab_time_every;
    public UILabel lab_time_next;
    #endregion

    /// <summary>
    /// Handlers are bound once, when the component starts. Assigning onClick with = replaces any
    /// earlier delegate, so a reused window never stacks handlers.
    /// </summary>
    private void Start()
    {
        UIEventListener.Get(btn_Close.gameObject).onClick = obc_Close;
        UIEventListener.Get(btn_GetGift.gameObject).onClick = obc_GetGift;
    }

    /// <summary>
    /// init runs only when base creation reports success, so the panels reflect whatever w_payId
    /// holds at that moment.
    /// </summary>
    public override bool OnCreateWindow(GameEnum.EnumWindow theEunmWindowID)
    {
        bool iResult = base.OnCreateWindow(theEunmWindowID);
        if (iResult)
        {
            init();
        }
        return iResult;
    }

    public override bool OnDisableWindow(GameEnum.EnumWindow theEunmWindowID)
    {
        return base.OnDisableWindow(theEunmWindowID);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void init()
    {
        clear();
        Vo_Pay vop = Service.getInstance().f_getVo_Pay(w_payId);
        if (vop.giftList.Count > 0)
        {
            // Only the first giftList entry is shown, e.g. a count of 5 gives "x5". An empty list
            // leaves the label blank, as clear set it.
            lab_g_num.text = string.Format("x{0}", vop.giftList[0].count);
        }
        lab_p_name.text = vop.name;
        // Each listed case turns on one panel and one action label. Any other id falls to default,
        // leaving only the name and gift count filled.
        switch (w_payId)
        {
            case "P_1":
                // vop.des is a format string; its {0} receives the price that getLibaoPrice
                // returns for the gift's number.
                lab_payInfo.text = string.Format(vop.des, SDKInterface.instance.getLibaoPrice(1));
                p_1.SetActive(true);
                txt_buy.SetActive(true);

                break;
            case "P_2":
                lab_payInfo.text = string.Format(vop.des, SDKInterface.instance.getLibaoPrice(2));
                p_2.SetActive(true);
                txt_buy.SetActive(true);
                break;
            case "P_3":
                // P_3 hides the main name, count and pay text rows. clear shows them again on the
                // next creation.
                item_main_name.SetActive(false);
                item_main_num.SetActive(false);
                item_pay_text.SetActive(false);

                p_3.SetActive(true);
                txt_buy.SetActive(true);
                lab_p3_payInfo.text = string.Format(vop.des, SDKInterface.instance.getLibaoPrice(3));

                // Each coroutine is stopped by name before it is started, so a reopened window
                // never runs two copies of a timer loop. Only the string overload of
                // StartCoroutine lets StopCoroutine find them by name.
                StopCoroutine("showTime_All");
                StopCoroutine("showTime_Now");
                StopCoroutine("showTime_Next");

                StartCoroutine("showTime_All");
                StartCoroutine("showTime_Now");
                StartCoroutine("showTime_Next");
                // Called once, after p_3 is activated above, because it checks p_3.activeSelf and
                // does not loop.
                showTime_Every();
                break;
            case "P_4":
                lab_payInfo.text = string.Format(vop.des, SDKInterface.instance.getLibaoPrice(4));
                p_4.SetActive(true);
                txt_buy.SetActive(true);
                setPCount(vop);
                break;
            case "P_5":
                lab_payInfo.text = string.Format(vop.des, SDKInterface.instance.getLibaoPrice(5));
                p_5.SetActive(true);
                txt_buy.SetActive(true);
                setPCount(vop);
                break;
            case "P_6":
                lab_payInfo.text = string.Format(vop.des, SDKInterface.instance.getLibaoPrice(6));
                p_6.SetActive(true);
                txt_buy.SetActive(true);
                setPCount(vop);
                break;
            case "P_7":
                lab_payInfo.text = string.Format(vop.des, SDKInterface.instance.getLibaoPrice(7));
                setP_7(vop);
                txt_buy.SetActive(true);
                break;
            case "P_101":
                p_101.SetActive(true);
                // Claim-only cases hide the close button, leaving btn_GetGift as the window's only
                // button.
                btn_Close.gameObject.SetActive(false);
                txt_get.SetActive(true);
                break;
            case "P_102":
                // P_102 and P_103 reuse the P_7 panel and its three item labels. They show txt_get
                // instead of txt_buy and fill no price text.
                setP_7(vop);
                btn_Close.gameObject.SetActive(false);
                txt_get.SetActive(true);
                break;
            case "P_103":
                setP_7(vop);
                btn_Close.gameObject.SetActive(false);
                txt_get.SetActive(true);
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Only the first buyList entry is shown. An empty list keeps the label blank.
    /// </summary>
    private void setPCount(Vo_Pay vop)
    {
        if (vop.buyList.Count > 0)
        {
            lab_p_num.text = string.Format("x{0}", vop.buyList[0].count);
        }
    }
    /// <summary>
    /// Maps buyList entries to the three fixed labels by objId. Other ids are ignored, and if an id
    /// repeats, the later entry wins.
    /// </summary>
    private void setP_7(Vo_Pay vop)
    {
        p_7.SetActive(true);
        foreach (Vo_ItemPay item in vop.buyList)
        {
            if (item.objId.Equals("DJ_7"))
            {
                lab_p7_dj7.text = string.Format("x{0}", item.count);
            }
            else if (item.objId.Equals("DJ_8"))
            {
                lab_p7_dj8.text = string.Format("x{0}", item.count);
            }
            else if (item.objId.Equals("DJ_9"))
            {
                lab_p7_dj9.text = string.Format("x{0}", item.count);
            }
        }
    }
    /// <summary>
    /// 清除窗口
    /// </summary>
    private void clear()
    {

        // Resets every label and panel that init may touch. It also restores the close button and
        // main item rows that some cases hide, so a reused window keeps nothing from the previous
        // id.
        lab_payInfo.text = string.Empty;

        lab_p7_dj7.text = string.Empty;
        lab_p7_dj8.text = string.Empty;
        lab_p7_dj9.text = string.Empty;

        lab_p_num.text = string.Empty;
        lab_g_num.text = string.Empty;
        lab_p_name.text = string.Empty;
        p_1.SetActive(false);
        p_2.SetActive(false);
        p_3.SetActive(false);
        p_4.SetActive(false);
        p_5.SetActive(false);
        p_6.SetActive(false);
        p_7.SetActive(false);
        p_101.SetActive(false);
        txt_buy.SetActive(false);
        txt_get.SetActive(false);
        btn_Close.gameObject.SetActive(true);

        item_main_name.SetActive(true);
        item_main_num.SetActive(true);
        item_pay_text.SetActive(true);
    }

    private void obc_Close(GameObject go)
    {
       
        OnDisableWindow(m_WindowID);
        
    }

    private void obc_GetGift(GameObject go)
    {

         
        // Sends an event string built from the id, e.g. "wg_clickGet_P_3".
        SDKInterface.instance.evt_send(string.Format("wg_clickGet_{0}", w_payId));

        // The window closes right after the request is issued, without waiting for a payment
        // result.
        getGift_money();
   
        OnDisableWindow(m_WindowID);
    }
    private void getGift_android()
    {
        if (w_payId.Equals("P_101") || w_payId.Equals("P_102") || w_payId.Equals("P_103"))
        {
            Service.getInstance().pay_SuccessPay(w_payId);
        }
        else
        {
            Service.getInstance().pay_SuccessPay(w_payId);
        }
        OnDisableWindow(m_WindowID);
    }
    private void getGift_editor()
    {
        if (w_payId.Equals("P_101") || w_payId.Equals("P_102") || w_payId.Equals("P_103"))
        {
            Service.getInstance().pay_SuccessPay(w_payId);
        }
        else
        {
            Service.getInstance().pay_SuccessPay(w_payId);
        }
        OnDisableWindow(m_WindowID);
    }


    private void getGift_ios()
    {
        if (w_payId.Equals("P_101") || w_payId.Equals("P_102") || w_payId.Equals("P_103"))
        {

            Service.getInstance().pay_SuccessPay(w_payId);

            OnDisableWindow(m_WindowID);
        }
        else
        {
            ManagerPay.ios_payRequset(w_payId);
        }
    }

    private static void getGift_money()
    {
        // P_101 to P_103 complete at once through pay_SuccessPay. P_1 to P_7 call SDKInterface.pay
        // with the gift number and 1, e.g. "P_4" calls pay(4, 1). Any other id also completes
        // directly.
        if (w_payId.Equals("P_101") || w_payId.Equals("P_102") || w_payId.Equals("P_103"))
        {
            Service.getInstance().pay_SuccessPay(w_payId);
        }
        else
        {
            if (w_payId.Equals("P_7"))
            {
                SDKInterface.instance.pay(7, 1);
            }
            else if (w_payId.Equals("P_6"))
            {
                SDKInterface.instance.pay(6, 1);
            }
            else if (w_payId.Equals("P_5"))
            {
                SDKInterface.instance.pay(5, 1);
            }
            else if (w_payId.Equals("P_4"))
            {
                SDKInterface.instance.pay(4, 1);
            }
            else if (w_payId.Equals("P_3"))
            {
                SDKInterface.instance.pay(3, 1);
            }
            else if (w_payId.Equals("P_2"))
            {
                SDKInterface.instance.pay(2, 1);
            }
            else if (w_payId.Equals("P_1"))
            {
                SDKInterface.instance.pay(1, 1);
            }
            else
            {
                Service.getInstance().pay_SuccessPay(w_payId);
            }
        }
    }

    private static void getGift_green()
    {
        if (w_payId.Equals("P_101") || w_payId.Equals("P_102") || w_payId.Equals("P_103"))
        {
            Service.getInstance().pay_SuccessPay(w_payId);
        }
        else
        {

      
            Service.getInstance().pay_SuccessPay(w_payId);
        }
    }




    /// <summary>
    /// 全部恢复时间
    /// </summary>
    IEnumerator showTime_All()
    {
        // Refreshes once a second and writes only while p_3 is active. Unity stops coroutines when
        // the GameObject is deactivated, which is why init starts them again.
        while (true)
        {
            if (p_3.activeSelf)
            {
               
                Service service = Service.getInstance();
                if (service != null)
                {
                    // Units missing are how far the DJ_6 count is below opportunity_max. At or
                    // above the max, the label is blanked.
                    int maxOpp = service.f_getConfig().opportunity_max;
                    int jb_now = service.p_getItemCount("DJ_6");
                    if (jb_now < maxOpp)
                    {
                        CountDown cd = Clock.getInstance().getCountDown();
                        if (cd != null)
                        {
                            if (jb_now < maxOpp)
                            {
                                int v_num = maxOpp - jb_now;
                                // The running countdown plus one full interval for each further
                                // missing unit. With max 5, count 2 and interval 600, v_num is 3
                                // and addSecond is 1200, which is passed to getCDStr4ACT.
                                int addSecond = (v_num - 1) * service.f_getConfig().opportunity_autoUp_time;
                                lab_time_all.text = cd.getCDStr4ACT(addSecond);
                            }
                            else
                            {
                                setTextNull(lab_time_all);
                            }
                        }
                        else
                        {
                            setTextNull(lab_time_all);
                        }
                    }
                    else
                    {
                        setTextNull(lab_time_all);
                    }
                }
                else
                {
                    setTextNull(lab_time_all);
                }
            }

            yield return new WaitForSeconds(1);
        }
    }

    private void showTime_Every()
    {
        if (p_3.activeSelf)
        {
            Service sv = Service.getInstance();
            if (sv != null)
            {
                // opportunity_autoUp_time is divided by 60 with integer division, e.g. 630 gives
                // "10", and the result is inserted into ctx_time_opportunity_autoUp.
                this.lab_time_every.text = string.Format(sv.f_getConfig().ctx_time_opportunity_autoUp, (sv.f_getConfig().opportunity_autoUp_time / 60).ToString());
            }
        }
    }
    /// <summary>
    /// 现在时间
    /// </summary>
    IEnumerator showTime_Now()
    {
        while (true)
        {
            if (p_3.activeSelf)
            {
                // Device local time in 24-hour format.
                this.lab_time_now.text = System.DateTime.Now.ToString("HH:mm:ss");
            }
            yield return new WaitForSeconds(1);
        }
    }


    /// <summary>
    /// 下次刷新
    /// </summary>
    IEnumerator showTime_Next()
    {
        while (true)
        {
            if (p_3.activeSelf)
            {
                Service service = Service.getInstance();
                // The && short-circuits, so p_getItemCount is never called when service is null.
                if (service != null && service.p_getItemCount("DJ_6") < service.f_getConfig().opportunity_max)
                {
                    CountDown cd = Clock.getInstance().getCountDown();
                    if (cd != null)
                    {
                        if (service.p_getItemCount("DJ_6") < service.f_getConfig().opportunity_max)
                        {
                            // Shows only the current countdown, without the extra intervals that
                            // showTime_All adds.
                            this.lab_time_next.text = cd.getCDStr4ACT();
                        }
                        else
                        {
                            setTextNull(lab_time_next);
                        }
                    }
                    else
                    {
                        setTextNull(lab_time_next);
                    }
                }
                else
                {
                    setTextNull(lab_time_next);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    private void setTextNull(UILabel label)
    {
        label.text = string.Empty;
    }

}
