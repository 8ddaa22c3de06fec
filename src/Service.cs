/*
 * Scene-wide service component that owns the game configuration, the local save archive and the
 * data of the current run. Callers reach it through getInstance, which finds the object tagged
 * Service. It builds floors and pickups for each floor index by weighted random rolls against
 * config thresholds, drawing objects from ObjectPool. It applies pickup collisions to the running
 * Vo_GData, and on purchases it grants items or roles into the archive and notifies an open menu.
 * Awake must have run before any other method, because config, the archive and the game data are
 * created there.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Service : MonoBehaviour {
    /// <summary>
    /// Live configuration shared by all build and collision logic; f_getConfig hands out this same
    /// instance.
    /// </summary>
    private Config config;
    private ServiceUtil_Archive su_archive;
    /// <summary>
    /// Data of the current run. It is replaced by game_setDataOnStart and changed in place by
    /// collision handling.
    /// </summary>
    private Vo_GData gameData;


    /*******************************************/
    void Start () {
    
    }
    
    /// <summary>
    /// The factory singletons are touched first, then config is built. The archive and the first
    /// Vo_GData both take config, so it must exist before them.
    /// </summary>
    void Awake() {
        //初始化单例,可以避免被循环调用
        Factory_Pay.instance.ToString();
        Factory_Item.instance.ToString();
        Factory_Role.instance.ToString();

        config = new Config().cloneVo();

        ObjectPool.getInstance().Init();

        su_archive = new ServiceUtil_Archive(config);
        gameData=new Vo_GData(config);
    }

    /*********************************************/
    public static Service getInstance() {
        // Requires an active object tagged Service in the scene; the tag search runs again on
        // every call.
        GameObject go = GameObject.FindGameObjectWithTag("Service");
        return go.GetComponent<Service>();
    }

    /*********************************************/
    /*begin Config*/
    public Config f_getConfig_C() {
        return config.cloneVo();
    }
    public Config f_getConfig() {
        return config;
    }
    /*end Config*/


    /*begin Role*/
    public List<Vo_Role> f_getList_Role() {
        // Each factory role is passed through cloneVo into a new list, so the returned list is a
        // separate List object from the factory's.
        List<Vo_Role> list = Factory_Role.instance.getList();
        List<Vo_Role> new_list = new List<Vo_Role>();
        foreach (Vo_Role v in list) {
            new_list.Add(v.cloneVo());
        }
        return new_list;
    }
    /*end Role*/

    /*start Pay*/
    public Vo_Pay f_getVo_Pay(string id) {
        return Factory_Pay.instance.getVo(id).cloneVo();
    }
    /*end Pay*/

    /*start Item*/
    public Vo_Item f_getVo_Item(string id) {
        return Factory_Item.instance.getVo(id).cloneVo();
    }
   
    /*end Item*/

    /*********************************************/
    /*start ServiceUtil_Pay 使用本地存档服务*/
    /*start ServiceUtil_Archive_RId*/
    public string p_getCurRId() {
        // This group only delegates to ServiceUtil_Archive, which keeps roles, items, records and
        // the gift time.
        return su_archive.getCurRId();
    }

    public void p_setCurRId(string RId) {
        su_archive.setCurRId(RId);
    }
    /*end ServiceUtil_Archive_RId*/


    /*start ServiceUtil_Archive*/
    public void p_setMaxFloor(int maxFloor, GameEnum.EnumDifficulty diff) {
        su_archive.setMaxFloor(maxFloor, diff);
    }
    public int p_getMaxFloor(GameEnum.EnumDifficulty diff) {
        return su_archive.getMaxFloor(diff);
    }
    public void p_setBestTime(float bestTime, GameEnum.EnumDifficulty diff) {
        su_archive.setBestTime(bestTime, diff);
    }
    public float p_getBestTime(GameEnum.EnumDifficulty diff) {
        return su_archive.getBestTime(diff);
    }

    public bool p_ownRole(string rId) {
        return su_archive.ownRole(rId);
    }

    public int p_getItemCount(string itemId) {
        return su_archive.getItem(itemId);
    }

    public void p_receiveItem(string itemId, int count) {
        su_archive.receiveItem(itemId, count);
    }
    public bool p_useItem(string itemId, int count) {
        return su_archive.useItem(itemId, count);
    }

    public void p_setNextOpp(long aimTime) {
        su_archive.setGetGiftTime(aimTime);
    }
    public DateTime p_getGiftTime() {
        return su_archive.getGiftTime();
    }

    /*end ServiceUtil_Archive*/
    /*end ServiceUtil_Pay*/
    /*********************************************/
    /*start 道具建造*/
    GameObject blood_Build(int floor) {
        // Blood (DJ_5) can appear only after floorPrepare, on every blood_buildFloor-th floor, and
        // then with chance blood_drop_d. With blood_buildFloor 10 and floorPrepare 5, only floors
        // 10, 20 and 30 get the roll.
        if ((floor > config.floorPrepare) && (floor % config.blood_buildFloor == 0)) {
            float r = UnityEngine.Random.value;
            if (r < config.blood_drop_d) {
                return ObjectPool.getInstance().getGOInPool("DJ_5");
            }
        }
        return null;
    }

    //返回是否包含已使用的道具(道具时效)
    public bool clockGT_contain(string itemId) {
        // True while ClockGT still holds a countdown for this item.
        if (ClockGT.getInstance().containCountDownGT(itemId)) {
            return true;
        }
        return false;
    }

    public List<GameObject> dj_Build(int floor) {
        List<GameObject> re_list = new List<GameObject>();
        // Floors below floorPrepare get no pickups. Otherwise gems, flames and at most one blood
        // pickup are rolled independently and combined.
        if (floor < config.floorPrepare) {
            return re_list;
        }

        // gem_Build and flame_Build return null when their roll misses; dj_MergeList skips null or
        // empty lists.
        List<GameObject> list_gem = gem_Build(floor);
        dj_MergeList(ref re_list, list_gem);

        List<GameObject> list_flame = flame_Build(floor);
        dj_MergeList(ref re_list, list_flame);

        GameObject go_blood = blood_Build(floor);
        if (go_blood != null) {
            re_list.Add(go_blood);
        }
        return re_list;
    }
    void dj_MergeList(ref List<GameObject> re_list, List<GameObject> list) {
        if ((list != null) && (list.Count > 0)) {
            re_list.AddRange(list);
        }
    }
    public void dj_Release(GameObject go) {
        // Hands the object back to ObjectPool for reuse.
        ObjectPool.getInstance().releaseGOInPool(go);
    }

    //使用DJ10，返回生成DJ的图片资源id
    public string dj_useDJ10() {
        // One roll picks the reward from cumulative ranges. With pro_dj7_useDJ10 0.2 and
        // pro_dj8_useDJ10 0.3, r up to 0.2 gives DJ_7, up to 0.5 gives DJ_8, and anything higher
        // gives DJ_9. The chosen item is added to the archive and its id returned; DJ_10 itself is
        // not deducted here.
        float r = UnityEngine.Random.value;
        if (r <= config.pro_dj7_useDJ10) {
            p_receiveItem("DJ_7", 1);
            return "DJ_7";
        } else {
            if (r <= config.pro_dj7_useDJ10 + config.pro_dj8_useDJ10) {
                p_receiveItem("DJ_8", 1);
                return "DJ_8";
            } else {
                p_receiveItem("DJ_9", 1);
                return "DJ_9";
            }
        }
    }

    List<GameObject> flame_Build(int floor) {
        List<GameObject> dj_list = null;
        float r = UnityEngine.Random.value;
        // Tiers are checked from floor4 downward, so the highest threshold the floor reaches wins
        // and floors below floor2 use the f1 values. This ordering relies on floor2 < floor3 <
        // floor4.
        if (floor >= config.floor4) {
            dj_list = flame_BuildObjByP(r, config.flameFixed_f4, config.flameFixed_n_f4, config.flameMove_f4, config.flameMove_n_f4, config.flameThrough_f4, config.flameThrough_n_f4);
        } else if (floor >= config.floor3) {
            dj_list = flame_BuildObjByP(r, config.flameFixed_f3, config.flameFixed_n_f3, config.flameMove_f3, config.flameMove_n_f3, config.flameThrough_f3, config.flameThrough_n_f3);
        } else if (floor >= config.floor2) {
            dj_list = flame_BuildObjByP(r, config.flameFixed_f2, config.flameFixed_n_f2, config.flameMove_f2, config.flameMove_n_f2, config.flameThrough_f2, config.flameThrough_n_f2);
        } else {
            dj_list = flame_BuildObjByP(r, config.flameFixed_f1, config.flameFixed_n_f1, config.flameMove_f1, config.flameMove_n_f1, config.flameThrough_f1, config.flameThrough_n_f1);
        }
        return dj_list;
    }

    List<GameObject> flame_BuildObjByP(float f, float flameF_f, int flameF_n_f, float flameM_f, int flameM_n_f,
        float flameT_f, int flameT_n_f) {
        // One roll falls into cumulative ranges: fixed flames DJ_2 below flameF_f, moving DJ_3 in
        // the next flameM_f, through flames DJ_4 in the next flameT_f. With weights 0.2, 0.1 and
        // 0.1, r 0.25 gives flameM_n_f copies of DJ_3. r 0.45 gives null, meaning no flames.
        if (f < flameF_f) {
            return flame_buildObj(flameF_n_f, "DJ_2");
        } else if (f < (flameF_f + flameM_f)) {
            return flame_buildObj(flameM_n_f, "DJ_3");
        } else if (f < (flameF_f + flameM_f + flameT_f)) {
            return flame_buildObj(flameT_n_f, "DJ_4");
        }
        return null;
    }

    List<GameObject> flame_buildObj(int f_n_f, string itemId) {
        List<GameObject> list = new List<GameObject>();
        // Each copy is taken from the pool; a count of zero or less gives an empty list.
        for (int i = 0; i < f_n_f; i++) {
            list.Add(ObjectPool.getInstance().getGOInPool(itemId));
        }
        return list;
    }

    /*End 道具建造*/


    /*********************************************/
    /*start floor*/
    public GameObject floor_Build(int floor) {
        GameObject go_f = null;

        // Floors 1 to 5 are always the fixed guide floors, whatever the config says. Building
        // floor 5 also stores the finished-guide flag, so ManagerGuide.isGuide becomes false.
        if (floor == 1) {
            return ObjectPool.getInstance().getGOInPool("Guide_F_Jump");
        }
        if (floor == 2) {
            return ObjectPool.getInstance().getGOInPool("Guide_F_Flame");
        }
        if (floor == 3) {
            return ObjectPool.getInstance().getGOInPool("Guide_F_Gem");
        }
        if (floor == 4) {
            return ObjectPool.getInstance().getGOInPool("Guide_F_Blood");
        }
        if (floor == 5) {
            go_f     = ObjectPool.getInstance().getGOInPool("Guide_F_Go");
            ManagerGuide.finishGuide();
            return go_f;
        }

        // Floors after the guide but below floorPrepare are always ordinary; later floors roll by
        // tier as in flame_Build.
        if (floor < config.floorPrepare) {
            return ObjectPool.getInstance().getGOInPool("F_Ordinary");
        }
        
        float r = UnityEngine.Random.value;

        if (floor >= config.floor4) {
            go_f = floor_build_f(r, config.f_Deceleration_f4, config.f_Acceleration_f4,
                config.f_Acceleration_L_f4, config.f_Acceleration_R_f4, config.f_Acceleration_P_f4, config.f_Ordinary_f4);
        } else if (floor >= config.floor3) {
            go_f = floor_build_f(r, config.f_Deceleration_f3, config.f_Acceleration_f3,
                config.f_Acceleration_L_f3, config.f_Acceleration_R_f3, config.f_Acceleration_P_f3, config.f_Ordinary_f3);
        } else if (floor >= config.floor2) {
            go_f = floor_build_f(r, config.f_Deceleration_f2, config.f_Acceleration_f2,
                config.f_Acceleration_L_f2, config.f_Acceleration_R_f2, config.f_Acceleration_P_f2, config.f_Ordinary_f2);
        } else {
            go_f = floor_build_f(r, config.f_Deceleration_f1, config.f_Acceleration_f1,
                config.f_Acceleration_L_f1, config.f_Acceleration_R_f1, config.f_Acceleration_P_f1, config.f_Ordinary_f1);
        }

        return go_f;
    }

    public void floor_Release(GameObject go) {
        ObjectPool.getInstance().releaseGOInPool(go);
    }

    GameObject floor_build_f(float f, float f_d, float f_a, float f_a_l, float f_a_r, float f_a_p, float f_o) {
        // Cumulative ranges on one roll. With f_d 0.1 and f_a 0.2, r 0.05 gives deceleration and r
        // 0.25 gives acceleration. Any roll past the sum of the five special weights yields an
        // ordinary floor.
        if (f < f_d) {
            return ObjectPool.getInstance().getGOInPool("F_Deceleration");
        } else if (f < (f_d + f_a)) {
            return ObjectPool.getInstance().getGOInPool("F_Acceleration");
        } else if (f < (f_d + f_a + f_a_l)) {
            return ObjectPool.getInstance().getGOInPool("F_Acceleration_L");
        } else if (f < (f_d + f_a + f_a_l + f_a_r)) {
            return ObjectPool.getInstance().getGOInPool("F_Acceleration_R");
        } else if (f < (f_d + f_a + f_a_l + f_a_r + f_a_p)) {
            return ObjectPool.getInstance().getGOInPool("F_Acceleration_P");
        }
        return ObjectPool.getInstance().getGOInPool("F_Ordinary");
    }

    public Vo_Speed floor_jumpOnFloor(string floorType) {
        // Vo_Speed takes two role speeds and one floor speed. With speed_base_role 4 and
        // speed_floor_d 0.25, a deceleration floor gives 3, 3 and the base floor speed. L floors
        // raise only the first value, R floors only the second and P floors only the floor speed.
        // Unknown types get ordinary speeds.
        switch (floorType) {
            case "F_Ordinary":
                return new Vo_Speed(config.speed_base_role, config.speed_base_role, config.speed_base_floor);
            case "F_Deceleration":
                return new Vo_Speed(config.speed_base_role * (1 - config.speed_floor_d), config.speed_base_role * (1 - config.speed_floor_d), config.speed_base_floor);
            case "F_Acceleration":
                return new Vo_Speed(config.speed_base_role * (1 + config.speed_floor_a), config.speed_base_role * (1 + config.speed_floor_a), config.speed_base_floor);
            case "F_Acceleration_L":
                return new Vo_Speed(config.speed_base_role * (1 + config.speed_floor_a_l), config.speed_base_role, config.speed_base_floor);
            case "F_Acceleration_R":
                return new Vo_Speed(config.speed_base_role, config.speed_base_role * (1 + config.speed_floor_a_r), config.speed_base_floor);
            case "F_Acceleration_P":
                return new Vo_Speed(config.speed_base_role, config.speed_base_role, config.speed_base_floor * (1 + config.speed_floor_a_p));
            default:
                return new Vo_Speed(config.speed_base_role, config.speed_base_role, config.speed_base_floor);
        }
    }

    /*end floor*/

    /*********************************************/
    /*start Game*/

    static string key_gameTimes = "2g_key_gameTimes";

    public int game_getGameTimes() {
        // The play count persists in PlayerPrefs and reads as 0 before the first write.
        return PlayerPrefs.GetInt(key_gameTimes, 0);
    }
    public void game_addGameTimes() {
        PlayerPrefs.SetInt(key_gameTimes, game_getGameTimes() + 1);
    }

    /*start 游戏数据*/
    public Vo_GData game_getDataStart() {
        // Returns the result of gameData.cloneVo(), whereas game_getDataGaming returns the live
        // instance that collisions change.
        return gameData.cloneVo();
    }
    public Vo_GData game_getDataGaming() {
        return gameData;
    }

    public void game_setDataOnStart() {
        // A run starts from fresh config-based data; then the start items chosen in the menu are
        // spent.
        gameData = new Vo_GData(config);
        game_setStartDJ();
    }

    void game_setStartDJ() {
        // An item ticked in Win_Menu is recorded for the run only if p_useItem manages to spend
        // one from the archive. The list is acted on later by game_UseDJOnSG.
        if (Win_Menu.dj7_use) {
            if (p_useItem("DJ_7", 1)) {
                gameData.dj_useOnStart.Add("DJ_7");
            }
        }
        if (Win_Menu.dj8_use) {
            if (p_useItem("DJ_8", 1)) {
                gameData.dj_useOnStart.Add("DJ_8");
            }
        }
        if (Win_Menu.dj9_use) {
            if (p_useItem("DJ_9", 1)) {
                gameData.dj_useOnStart.Add("DJ_9");
            }
        }
    }

    public void game_UseDJOnSG() {//在管理器开始之后使用dj，使其生效
        // Only DJ_7 takes effect here. It registers a ClockGT countdown that ends iValue after the
        // current GMT time, and game_isStrong reports strong while it exists. DJ_8 and DJ_9
        // entries are not acted on here.
        foreach (string item in gameData.dj_useOnStart) {
            if (item.Equals("DJ_7")) {
                Vo_Item vo_item = f_getVo_Item("DJ_7");
                ClockGT.getInstance().addCountDownGT(new CDGT_DJ(ClockGT.getInstance().getGMTTime() + vo_item.iValue, "DJ_7"),
                    "DJ_7");

                //播放音效
                SoundSource.Instance.PlayClip("strong");
            }
        }
    }
    

    public Vo_GData game_Collision(string itemId) {
        // Every collision first clears c_strong_gem and refreshes the role state from the timers.
        // A c_flame state from the previous hit therefore lasts only until the next collision; the
        // item effect is then applied on top.
        setBaseData();

        // Null, empty or unrecognised ids only refresh the base state, and the result is returned
        // through cloneVo.
        if (itemId != null && itemId.Length > 0) {
            switch (itemId) {
                case "DJ_1":
                    game_C_gem();
                    break;
                case "DJ_2":
                case "DJ_3":
                case "DJ_4":
                    game_C_flame();
                    break;
                case "DJ_5":
                    game_C_blood();
                    //播放音效
                    SoundSource.Instance.PlayClip("blood");
                    break;
                default:
                    break;
            }
        }
        return gameData.cloneVo();
    }

    void setBaseData() {
        gameData.c_strong_gem = false;

        
        // setBaseData leaves a death state untouched; a living role becomes strong or alive
        // according to the ClockGT countdowns.
        if (gameData.roleState != GameEnum.RoleState.death) {
            if (game_isStrong()) {
                gameData.roleState = GameEnum.RoleState.strong;
            } else {
                gameData.roleState = GameEnum.RoleState.alive;
            }    
        }
    }

    void game_C_gem() {
        gameData.c_gemNum += 1;
        // Every strong_condition_gemNum-th gem triggers strong; with 5, that is the 5th, 10th and
        // so on. A running DJ_1 countdown gets updateAimTime with strong_time; otherwise a new one
        // is started at the current GMT time plus strong_time.
        if ((gameData.c_gemNum > 0) && (gameData.c_gemNum % config.strong_condition_gemNum == 0)) {
            gameData.c_strong_gem = true;
            gameData.roleState = GameEnum.RoleState.strong;
            //播放音效
            SoundSource.Instance.PlayClip("strong");

            if (ClockGT.getInstance().containCountDownGT("DJ_1")) {
                ClockGT.getInstance().getCountDownGT("DJ_1").updateAimTime(config.strong_time);
            } else {
                ClockGT.getInstance().addCountDownGT(new CDGT_DJ(ClockGT.getInstance().getGMTTime() + config.strong_time, "DJ_1"),
                    "DJ_1");
            }
            
            return;
        }
    }

    public int game_BloodMax() {
        // D_2 and D_3 have their own caps; every other difficulty uses blood_max_d4.
        if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_2) {
            return this.config.blood_max_d2;
        } else if (Vo_GData.gameDifficulty == GameEnum.EnumDifficulty.D_3) {
            return this.config.blood_max_d3;
        }
        return this.config.blood_max_d4;
    }
    void game_C_blood() {
        // Each blood pickup restores one point, never above game_BloodMax.
        if (gameData.blood < (game_BloodMax())) {
            gameData.blood++;
        }
    }

    void game_C_flame() {
        // Each flame costs one blood. Blood at 0 or below means death; otherwise the role is set
        // to c_flame.
        gameData.blood -= 1;
        if (gameData.blood > 0) {
            //灼伤状态处理切换Alive
            gameData.roleState = GameEnum.RoleState.c_flame;
        } else {
            gameData.roleState = GameEnum.RoleState.death;
        }
    }

    public bool game_isStrong() {
        // Strong while a countdown for either the gem-earned DJ_1 or the item DJ_7 exists in
        // ClockGT.
        if (ClockGT.getInstance().containCountDownGT("DJ_1") ||
            ClockGT.getInstance().containCountDownGT("DJ_7")) {
            return true;
        }
        return false;
    }
    /*End Game*/

    /*********************************************/
    /*start 道具建造*/
    List<GameObject> gem_Build(int floor) {
        List<GameObject> dj_list = null;
        float r = UnityEngine.Random.value;
        // Uses the same floor tiers as flame_Build. A single roll below the tier's gem chance
        // yields that tier's number of DJ_1 gems; otherwise the result is null.
        if (floor >= config.floor4) {
            dj_list = gem_build_f(r, config.gem_f4, config.gem_n_f4);
        } else if (floor >= config.floor3) {
            dj_list = gem_build_f(r, config.gem_f3, config.gem_n_f3);
        } else if (floor >= config.floor2) {
            dj_list = gem_build_f(r, config.gem_f2, config.gem_n_f2);
        } else {
            dj_list = gem_build_f(r, config.gem_f1, config.gem_n_f1);
        }
        return dj_list;
    }

    List<GameObject> gem_build_f(float f, float gem_f, int gem_n_f) {
        if (f < gem_f) {
            List<GameObject> list = new List<GameObject>();
            for (int i = 0; i < gem_n_f; i++) {
                list.Add(ObjectPool.getInstance().getGOInPool("DJ_1"));
            }
            return list;
        }
        return null;
    }

    /*End 道具建造*/

    /*********************************************/
    /*start Pay支付*/
    public void pay_SuccessPay(string PId) {
        // Grants every entry of the pay's buyList and then of its giftList through pay_getDX.
        Vo_Pay vo = f_getVo_Pay(PId);
        if (vo != null) {
            SoundSource.Instance.PlayClip("roleChoose");

            foreach (Vo_ItemPay itemPay in vo.buyList) {
                pay_getDX(itemPay.objId, itemPay.count);
            }

            foreach (Vo_ItemPay itemPay in vo.giftList) {
                pay_getDX(itemPay.objId, itemPay.count);
            }
        }
    }

    void pay_getDX(string id, int count) {
        // Ids are sorted by substring. One containing DJ_ adds that many items to the archive and
        // refreshes the menu count. One containing R_ unlocks that role, makes it the current role
        // and notifies the menu. Empty ids and counts of zero or less are ignored.
        if (id != null && id.Length > 0 && count > 0) {
            if (id.Contains("DJ_")) {
                su_archive.receiveItem(id, count);
                pay_refreshMenu_Num(id);
            } else if (id.Contains("R_")) {
                su_archive.receiveARole(id);
                refreshOther_m(id);
                p_setCurRId(id);
                onSelect_m();
            }
        }
    }

    public void pay_refreshMenu_Num(string dj) {
        GameObject wMenu = GameObject.FindGameObjectWithTag("Win_Menu");
        // Tells an open menu which count changed, DJ_7, DJ_8, DJ_9 or DJ_6; any other item passes
        // all false.
        if (wMenu != null && wMenu.activeSelf) {
            if (dj.Equals("DJ_7")) {
                wMenu.GetComponent<Win_Menu>().refreshNum(true, false, false, false);
            } else if (dj.Equals("DJ_8")) {
                wMenu.GetComponent<Win_Menu>().refreshNum(false, true, false, false);
            } else if (dj.Equals("DJ_9")) {
                wMenu.GetComponent<Win_Menu>().refreshNum(false, false, true, false);
            } else if (dj.Equals("DJ_6")) {
                wMenu.GetComponent<Win_Menu>().refreshNum(false, false, false, true);
            } else {
                wMenu.GetComponent<Win_Menu>().refreshNum(false, false, false, false);
            }
        }
    }

    void refreshOther_m(string rid) {
        GameObject wMenu = GameObject.FindGameObjectWithTag("Win_Menu");
        // The unlock event fires only while the menu window is active; the role is still unlocked
        // in the archive either way.
        if (wMenu != null && wMenu.activeSelf) {
            EventManager.NotifyOnUnlockRole(rid);
        }
    }

    static void onSelect_m() {
        GameObject wMenu = GameObject.FindGameObjectWithTag("Win_Menu");
        if (wMenu != null && wMenu.activeSelf) {
            EventManager.NotifyOnSelectRole();
        }
    }

    /*End Pay支付*/

    /*********************************************/
    /*start wall*/
    public GameObject wall_Build() {
        // Walls come from the pool like floors and pickups, and wall_Release returns them.
        return ObjectPool.getInstance().getGOInPool("Wall");
    }
    public void wall_Release(GameObject go) {
        ObjectPool.getInstance().releaseGOInPool(go);
    }
    /*end wall*/
}
