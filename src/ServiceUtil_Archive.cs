/*
 * Keeps the player's save data in PlayerPrefs: current role, owned roles, item counts, the best
 * floor and time for each difficulty, and the time of the next free DJ_6. Constructing it runs
 * init, which writes starting values on the first run and then adds any DJ_6 earned by the timer
 * while the game was closed. The DJ_6 timer is stored as a date string. setGetGiftTime writes it
 * only while the count is below the configured maximum, and useItem restarts it when a use takes
 * the count below that maximum.
 */
using UnityEngine;
using System;
public class ServiceUtil_Archive  
{

    #region 静态变量

    private static string archive_CurRId = "2g_archive_CurRId";

    private static string archive_MaxFloor_d2 = "2g_archive_MaxFloor_d2";
    private static string archive_BestTime_d2 =  "2g_archive_BestTime_d2";

    private static string archive_MaxFloor_d3 =  "2g_archive_MaxFloor_d3";
    private static string archive_BestTime_d3 =  "2g_archive_BestTime_d3";

    private static string archive_MaxFloor_d4 =  "2g_archive_MaxFloor_d4";
    private static string archive_BestTime_d4 =  "2g_archive_BestTime_d4";

    /// <summary>
    /// {0} takes a role or item id, giving one key per id.
    /// </summary>
    private static string archive_OwnRId = "2g_archive_OwnRId_{0}";
    private static string archive_OwnIId = "2g_archive_OwnIId_{0}";

    private static string archive_newPlayer = "2g_archive_newPlayer";


    private static string archive_getDJ6_Time = "2g_archive_getDJ6_Time";

    #endregion

    Config su_config;
    public ServiceUtil_Archive(Config config) {
        su_config = config;
        init();
    }

    private void init()
    {

        // Runs only while the newPlayer key is absent; setting that key at the end keeps it from
        // running again.
        if (!PlayerPrefs.HasKey(archive_newPlayer))
        {

            // R_1 is the starting role, owned and selected unless those keys already exist.
            if (!PlayerPrefs.HasKey(string.Format(archive_OwnRId, "R_1")))
            {
                PlayerPrefs.SetInt(string.Format(archive_OwnRId, "R_1"), 1);
            }
            if (!PlayerPrefs.HasKey(archive_CurRId))
            {
                PlayerPrefs.SetString(archive_CurRId, "R_1");
            }

            #region 设置初始化游戏存档数据
            PlayerPrefs.SetInt(archive_MaxFloor_d2, 1);
            PlayerPrefs.SetFloat(archive_BestTime_d2, 0);

            PlayerPrefs.SetInt(archive_MaxFloor_d3, 1);
            PlayerPrefs.SetFloat(archive_BestTime_d3, 0);

            PlayerPrefs.SetInt(archive_MaxFloor_d4, 1);
            PlayerPrefs.SetFloat(archive_BestTime_d4, 0);   

            PlayerPrefs.SetInt(archive_newPlayer, 1);
            #endregion
        }

        // oppr倒计时
        if (getItem("DJ_6") < su_config.opportunity_max) // 补充倒计时
        {
            if (PlayerPrefs.HasKey(archive_getDJ6_Time))
            { 
                DateTime prefs_time = DateTime.Parse(PlayerPrefs.GetString (archive_getDJ6_Time));
                // Before the saved time nothing is granted and the saved time is left as it is.
                if (prefs_time > TimeGeter.getNow()) // 还没到时间
                {
                    
                }
                else // 存档时间到了
                {
                    DateTime now = TimeGeter.getNow ();
                    // The saved time marks the next grant, so counting from one interval earlier
                    // includes that grant. Example with interval 600 s and 1500 s past the saved
                    // time: pass is 2100 s, giving 3 grants. Dividing ticks by TimeGeter.tSecond
                    // turns them into seconds.
                    long pass = (now - prefs_time.AddSeconds (-1 * su_config.opportunity_autoUp_time)).Ticks / TimeGeter.tSecond;
                    // Assumes opportunity_autoUp_time is positive; only whole intervals count, and
                    // a partial one is dropped.
                    int givenNum = (int)(pass / su_config.opportunity_autoUp_time);

                    int owned = getItem("DJ_6");
                    if (owned + givenNum >= su_config.opportunity_max) // 可以补够了
                    {
                        // Tops up to exactly the maximum, and no new time is saved because none is
                        // needed while the count is full.
                        receiveItem("DJ_6", su_config.opportunity_max-owned);
                    }
                    else
                    {
                        // Grants before saving the new time; the count stays below the maximum in
                        // this branch, so setGetGiftTime still writes.
                        receiveItem("DJ_6", givenNum);
                        // dis is how far into the current interval now lies. With the example
                        // above, 1500 s past the saved time minus 2 full intervals of 600 s leaves
                        // 300 s, so the next grant is saved 600 - 300 = 300 s from now.
                        long dis = (now - prefs_time).Ticks - (givenNum-1)* su_config.opportunity_autoUp_time * TimeGeter.tSecond;

                        setGetGiftTime (now.Ticks + su_config.opportunity_autoUp_time * TimeGeter.tSecond - dis);
                    }
                }  
            } 
            else 
            {
                // With no saved time yet, the first grant is due one interval from now.
                setGetGiftTime (TimeGeter.getNow ().AddSeconds (su_config.opportunity_autoUp_time).Ticks);
            }
        } 
    }


    public void setGetGiftTime(long aimTime) {
        if (getItem("DJ_6") < su_config.opportunity_max) 
        {
            // aimTime is a tick count turned back into a DateTime; it is saved as that date's
            // default string, so fractions of a second are not kept.
            DateTime giftTime = new DateTime (aimTime);
            PlayerPrefs.SetString(archive_getDJ6_Time, giftTime.ToString());
        }
    }

    public DateTime getGiftTime() {
        // With no saved time, returns the current time, so a later comparison with now finds it
        // already reached.
        return DateTime.Parse (PlayerPrefs.GetString (archive_getDJ6_Time,TimeGeter.getNow().ToString()));
    }

    /// <summary>
    /// 当前角色
    /// </summary>
    /// <returns>The current role id.</returns>
    public string getCurRId()
    {
        return PlayerPrefs.GetString(archive_CurRId);
    }
    public void setCurRId(string RId)
    {
        PlayerPrefs.SetString(archive_CurRId, RId);
    }
    /// <summary>
    /// 历史记录最大层数
    /// </summary>
    /// <returns>The best record floor.</returns>
    public int getMaxFloor(GameEnum.EnumDifficulty diff) {

        if (diff == GameEnum.EnumDifficulty.D_2)
        {
            // Unsaved floors default to 1, and an unrecognised difficulty falls back to the D_2
            // value.
            return PlayerPrefs.GetInt(archive_MaxFloor_d2, 1);

        }
        else  if (diff == GameEnum.EnumDifficulty.D_3)
        {
            return PlayerPrefs.GetInt(archive_MaxFloor_d3, 1);

        }
        else if (diff == GameEnum.EnumDifficulty.D_4)
        {
           return PlayerPrefs.GetInt(archive_MaxFloor_d4, 1);

           
        }
        return PlayerPrefs.GetInt(archive_MaxFloor_d2, 1);
      
    }

    public void setMaxFloor(int maxFloor, GameEnum.EnumDifficulty diff) {
        // Only raises the record: a floor of 0 or less, or one not above the saved value, is
        // ignored, and an unrecognised difficulty is not saved.
        if (maxFloor > 0 && maxFloor > getMaxFloor(diff))
        {
            if (diff == GameEnum.EnumDifficulty.D_2)
            {
                PlayerPrefs.SetInt(archive_MaxFloor_d2, maxFloor);
            }
            else if(diff == GameEnum.EnumDifficulty.D_3)
            {
                PlayerPrefs.SetInt(archive_MaxFloor_d3, maxFloor);
               
            }
            else if (diff == GameEnum.EnumDifficulty.D_4)
            {
                PlayerPrefs.SetInt(archive_MaxFloor_d4, maxFloor);
            }
        }
    }

    /// <summary>
    /// 历史记录最好成绩
    /// </summary>
    /// <returns>The best record time.</returns>

    public float getBestTime(GameEnum.EnumDifficulty diff) {

        if (diff == GameEnum.EnumDifficulty.D_2)
        {
            return PlayerPrefs.GetFloat(archive_BestTime_d2, 0);
        }
        else if (diff == GameEnum.EnumDifficulty.D_3)
        {

            return PlayerPrefs.GetFloat(archive_BestTime_d3, 0);
        }
        else if (diff == GameEnum.EnumDifficulty.D_4)
        {
            return PlayerPrefs.GetFloat(archive_BestTime_d4, 0);
        }


        return PlayerPrefs.GetFloat(archive_BestTime_d2, 0);
    }
    public void setBestTime(float bestTime , GameEnum.EnumDifficulty diff) {

        // Overwrites without comparing to the stored time; an unrecognised difficulty writes
        // nothing.
        if (diff == GameEnum.EnumDifficulty.D_2)
        {
           PlayerPrefs.SetFloat(archive_BestTime_d2, bestTime);
        }
        else if (diff == GameEnum.EnumDifficulty.D_3)
        {

             PlayerPrefs.SetFloat(archive_BestTime_d3, bestTime);
            
        }
        else if (diff == GameEnum.EnumDifficulty.D_4)
        {
             PlayerPrefs.SetFloat(archive_BestTime_d4, bestTime);
        }

    }

    #region ItemAndRole
    public bool ownRole(string rId)
    {
        // Ownership is the presence of the key; the stored value is not read.
        return PlayerPrefs.HasKey(string.Format(archive_OwnRId, rId));
    }

    public void receiveARole(string rId)
    {
        if (rId!=null && rId.Length>0)
        {
            PlayerPrefs.SetInt(string.Format(archive_OwnRId, rId), 1);
        }
    }
    public int getItem(string itemId)
    {
        // An item never received counts as 0.
        return PlayerPrefs.GetInt(string.Format(archive_OwnIId, itemId), 0);
    }

    public void receiveItem(string itemId, int count)
    {
        // Null or empty ids and counts of 0 or less change nothing.
        if (itemId != null && itemId.Length > 0 && count>0)
        {
            int num = getItem(itemId) + count;
            PlayerPrefs.SetInt(string.Format(archive_OwnIId, itemId),num);
        }
    }

    public bool useItem(string itemId, int count)
    {
        // Fails and changes nothing when the id is empty, the count is not positive or there are
        // too few items.
        if (itemId != null && itemId.Length > 0 && count>0 && getItem(itemId) >= count)
        {
            int now = getItem(itemId) - count;
            PlayerPrefs.SetInt(string.Format(archive_OwnIId, itemId), now);

            if (itemId.Equals ("DJ_6")) 
            {
                // Starts the refill timer only when this use drops the count from the cap or above
                // to below it; below that a timer is already running.
                if (now < su_config.opportunity_max && now + count >= su_config.opportunity_max)
                {
                    // The next free DJ_6 is due one interval after this use.
                    setGetGiftTime (TimeGeter.getLongNow () + su_config.opportunity_autoUp_time * TimeGeter.tSecond);
                }
            }
            return true;
        }
        return false;
    }
    #endregion

}
