/*
 * Holds one player's run state (blood, role state, gem count, opening items) next to static mode,
 * difficulty and time settings that all instances share. Starting blood comes from Config, chosen
 * by the static difficulty.
 */
using System.Collections.Generic;
public class Vo_GData
    
{
    
    /// <summary>
    /// 游戏模式
    /// </summary>
	
	public static GameEnum.GameMode gameMode = GameEnum.GameMode.LimitTime;

	/// <summary>
	/// 游戏难度
	/// </summary>
	public static GameEnum.EnumDifficulty gameDifficulty = GameEnum.EnumDifficulty.D_2;

	//不同模式下不同含义
	public static float gameTime = 2;

	//特殊时间计算
	public static float time_startGame;
	public static float time_finishGame;

    /// <summary>
    /// 当前的血数
    /// </summary>
    public int blood;
	/// <summary>
	/// 角色状态
	/// </summary>
	public GameEnum.RoleState roleState = GameEnum.RoleState.alive;
	
	/// <summary>
	/// 当前氪珠的个数
	/// </summary>
	public int c_gemNum;
	/// <summary>
	/// 氪珠当前是否触发
	/// </summary>
	public bool c_strong_gem;
	

    /// <summary>
    /// 开局使用 的丁旧的信息
    /// </summary>
    public List<string> dj_useOnStart = new List<string>();
		
	public Vo_GData (Config config)
	{
		// Difficulty is read at construction, so it must be set first; D_3 gives blood_max_d3, 3
		// by default. Any other value leaves blood at 0.
		switch(gameDifficulty){
			case GameEnum.EnumDifficulty.D_2:
			blood = config.blood_max_d2;
			break;
			case GameEnum.EnumDifficulty.D_3:
			blood = config.blood_max_d3;
			break;
			case GameEnum.EnumDifficulty.D_4:
			blood = config.blood_max_d4;
			break;
			default:
			
			break;
		}   
	}
	
	private Vo_GData(){}
    public Vo_GData cloneVo()
    {
        Vo_GData c = new Vo_GData();
        c = DevTools.copy(this, c);
        c.roleState = roleState;
        //转值下集合
        foreach (string item in dj_useOnStart)
        {
            // Items go into the clone's own list, so later changes to either list stay separate.
            c.dj_useOnStart.Add(item);
        }
        return c;
    }
}
