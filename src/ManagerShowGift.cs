/*
 * Records in PlayerPrefs whether the gift popups were already shown. P101 and the share popup are
 * one-time flags. P102 stores the date it was last marked, so it shows at most once per calendar
 * day.
 */
using System;
using UnityEngine;

public class ManagerShowGift {
    static string key_msg_showP101 = "2g_key_msg_showP101"; //进入游戏时是否弹出P101  
    static string key_msg_showP102 = "2g_key_msg_showP102"; //进入菜单时是否弹出P102
    static string key_msg_showP103_Share = "2g_key_msg_showP103_Share"; //分享时是否弹出Share

    public static bool msg_showP101() {
        return PlayerPrefs.HasKey(key_msg_showP101);
    }
    public static void msg_showP101_F() {
        PlayerPrefs.SetInt(key_msg_showP101, 1);
    }

    public static bool msg_showP102_Menu() {
        if (PlayerPrefs.HasKey(key_msg_showP102)) {
            // The stored date is read back with DateTime.Parse. A date of today or later
            // suppresses the popup, so after msg_showP102_Menu_F it returns true again from the
            // next day.
            DateTime dt = DateTime.Parse(PlayerPrefs.GetString(key_msg_showP102));
            if (dt >= DateTime.Now.Date) {
                return false;
            } else {
                return true;
            }
        } else {
            return true;
        }
    }
    public static void msg_showP102_Menu_F() {
        PlayerPrefs.SetString(key_msg_showP102, DateTime.Now.Date.ToString());
    }


    public static bool msg_showP103_Share() {
        return PlayerPrefs.HasKey(key_msg_showP103_Share);
    }
    public static void msg_showP103_Share_F() {
        PlayerPrefs.SetInt(key_msg_showP103_Share, 1);
    }
}
