/*
 * Static helpers that push blood, gem and floor values into the on-screen Win_Game window and read
 * back where its blood and gem displays sit. Each call looks the window up by the Win_Game tag.
 * Setters do nothing when the window is missing or inactive, and the position getters return
 * Vector3.zero in that case.
 */
using UnityEngine;

public class ManagerGame {
    public static void updateBlood(int blood) {
        GameObject wGame = GameObject.FindGameObjectWithTag("Win_Game");
        if (wGame != null && wGame.activeSelf) {
            Win_Game win_game = wGame.GetComponent<Win_Game>();
            win_game.setBlood(blood);
        }
    }

    public static void updateGem(int gem) {
        GameObject wGame = GameObject.FindGameObjectWithTag("Win_Game");
        if (wGame != null && wGame.activeSelf) {
            Win_Game win_game = wGame.GetComponent<Win_Game>();

            if (gem > 0) {
                int config_strong = Service.getInstance().f_getConfig().strong_condition_gemNum;
                // Shows the gem count within the current strong batch. With
                // strong_condition_gemNum 5, gem 7 shows 2 and gem 10 shows 5 rather than 0. Gem 0
                // or below shows 0.
                int r = gem % config_strong;
                if (r > 0) {
                    win_game.setGem(r);
                } else {
                    win_game.setGem(config_strong);
                }
            } else {
                win_game.setGem(0);
            }
        }
    }

    public static void updateFloor(int floor) {
        GameObject wGame = GameObject.FindGameObjectWithTag("Win_Game");
        if (wGame != null && wGame.activeSelf) {
            Win_Game win_game = wGame.GetComponent<Win_Game>();
            win_game.setFloor(floor);
        }
    }


    public static Vector3 getBloodPos() {
        GameObject wGame = GameObject.FindGameObjectWithTag("Win_Game");
        if (wGame != null && wGame.activeSelf) {
            Win_Game win_game = wGame.GetComponent<Win_Game>();
            Vector3 pos_ngui= win_game.getBloodPos();

            // The window reports an NGUI-space position, which NguiWorld.ngui2World converts into
            // world coordinates before it is returned.
            return NguiWorld.ngui2World(pos_ngui);
        }
        return Vector3.zero;
    }

    public static Vector3 getGemPos() {
        GameObject wGame = GameObject.FindGameObjectWithTag("Win_Game");
        if (wGame != null && wGame.activeSelf) {
            Win_Game win_game = wGame.GetComponent<Win_Game>();
            Vector3 pos_ngui = win_game.getGemPos();

            return NguiWorld.ngui2World(pos_ngui);
        }
        return Vector3.zero;
    }
}
