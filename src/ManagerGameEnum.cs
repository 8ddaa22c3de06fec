/*
 * Maps the current Vo_GData mode and difficulty to small integer codes. LimitTime, LimitFloor and
 * Infinite give 1, 2 and 3. D_2, D_3 and D_4 give 2, 3 and 4.
 */
using UnityEngine;

public class ManagerGameEnum {
    public static int getCurrMode() {
        GameEnum.GameMode gameMode = Vo_GData.gameMode;
        if (gameMode == GameEnum.GameMode.LimitTime) {
            return 1;
        } else if (gameMode == GameEnum.GameMode.LimitFloor) {
            return 2;
        } else if (gameMode == GameEnum.GameMode.Infinite) {
            return 3;
        }
        // Any other mode falls back to 1, the LimitTime code.
        return 1;
    }

    public static int getCurrDiff() {
        GameEnum.EnumDifficulty gameDiff = Vo_GData.gameDifficulty;
        if (gameDiff == GameEnum.EnumDifficulty.D_2) {
            return 2;
        } else if (gameDiff == GameEnum.EnumDifficulty.D_3) {
            return 3;
        } else if (gameDiff == GameEnum.EnumDifficulty.D_4) {
            return 4;
        }
        // Any other difficulty falls back to 2, the D_2 code.
        return 2;
    }
}
