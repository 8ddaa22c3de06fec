/*
 * Keeps one-time guide flags in PlayerPrefs. A key counts as done once it exists, whatever value
 * is stored.
 */
using UnityEngine;

public class ManagerGuide {
    static string gameGuide = "gameGuide";


    public static string gameGuide_f_flame = "2g_gameGuide_f_flame";
    public static string gameGuide_f_gem = "2g_gameGuide_f_gem";
    public static string gameGuide_f_blood = "2g_gameGuide_f_blood";
    public static string gameGuide_f_go = "2g_gameGuide_f_go";
    public static string gameGuide_f_jump = "2g_gameGuide_f_jump";

    public static bool usedGF_(string key) {
        return PlayerPrefs.HasKey(key);
    }
    public static void setGF_(string key) {
        PlayerPrefs.SetInt(key, 1);
    }

    //----------------------
    public static bool isGuide() {
        // Stays true until finishGuide writes the key; PlayerPrefs keeps it across sessions after
        // that.
        return !PlayerPrefs.HasKey(gameGuide);
    }

    public static void finishGuide() {
        PlayerPrefs.SetInt(gameGuide, 1);
    }
}
