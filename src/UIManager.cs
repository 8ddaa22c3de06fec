using UnityEngine;

/// <summary>
/// Opens the gift window on a pack. The once-only offers (P_101 on the first start, P_102 once a
/// day, P_103 after the first share) mark themselves as shown.
/// </summary>
public class UIManager : MonoBehaviour {
    private static UIManager instance;

    void Awake() {
        instance = this;
    }

    public static UIManager getInstance() {
        return instance;
    }

    public void showP1() {
        WindowManager.EnableWindow_G(false, "P_1");
    }

    public void showP2() {
        WindowManager.EnableWindow_G(false, "P_2");
    }

    public void showP7() {
        WindowManager.EnableWindow_G(false, "P_7");
    }

    public void showP101() {
        WindowManager.EnableWindow_G(false, "P_101");
        ManagerShowGift.msg_showP101_F();
    }

    public void showP102() {
        WindowManager.EnableWindow_G(false, "P_102");
        ManagerShowGift.msg_showP102_Menu_F();
    }

    /// <summary>
    /// Only the first share offers P_103; the finish window's share-gift badge then goes off.
    /// </summary>
    public void showP103_Share() {
        if (!ManagerShowGift.msg_showP103_Share()) {
            WindowManager.EnableWindow_G(false, "P_103");
            ManagerShowGift.msg_showP103_Share_F();

            GameObject wFinish = GameObject.FindGameObjectWithTag("Win_Finish");
            if (wFinish != null && wFinish.activeSelf) {
                wFinish.GetComponent<Win_Finish>().showShareGift_f(false);
            }
        }
    }
}
