/// <summary>
/// Tuning values; every field is a public int, float or string with no logic attached.
/// </summary>
public class Config{
	/*
	 * 操作技巧的配置
	 * */
	
    	
	//火焰移动
	//初始速度的百分比
	public float flameMove_f1;
	//火焰移动 使用的次数
	public int flameMove_n_f1;	
	
	
    //火焰穿透
	//初始速度的百分比
	public float flameThrough_f2;
	/// <summary>
	/// No initializer: this and flameThrough_n_f1 start at 0, as do flameMove_f1 and flameMove_n_f1
	/// above.
	/// </summary>
	public float flameThrough_f1;
	//火焰穿透 使用的次数
	public int flameThrough_n_f2;
	public int flameThrough_n_f1;
	
	//减速
	public float f_Deceleration_f1;
	//加速
	public float f_Acceleration_f1;
	
	/// <summary>
	/// These two start at 0; only _f4 and _f3 further down have values.
	/// </summary>
	public float f_Acceleration_P_f2;
	public float f_Acceleration_P_f1;
	
	//难度1～4的关卡
	public int floor4=101;
	/// <summary>
	/// The four band floors rise 1, 31, 61, 101 from floor1 to floor4.
	/// </summary>
	public int floor3=61;
	public int floor2=31;
	public int floor1=1;
	//准备关卡
	public int floorPrepare = 6;
	
	//砖石发生概率
	public float gem_f4 = 0.5f;
	public float gem_f3 = 0.5f;
	public float gem_f2 = 0.5f;
	public float gem_f1 = 0.5f;
	//砖石发生最大块数
	public int gem_n_f4 = 1;
	public int gem_n_f3 = 1;
	public int gem_n_f2 = 1;
	public int gem_n_f1 = 1;
	
	//火焰阵出现概率
	public float flameFixed_f4 = 0.3f;
	/// <summary>
	/// Probabilities fall as the suffix rises, 1, 0.8, 0.3, 0.3, while the counts below rise from 1
	/// to 2.
	/// </summary>
	public float flameFixed_f3 = 0.3f;
	public float flameFixed_f2 = 0.8f;
	public float flameFixed_f1 = 1;
	//火焰阵出现块数
	public int flameFixed_n_f4 = 2;
	public int flameFixed_n_f3 = 2;
	public int flameFixed_n_f2 = 1;
	public int flameFixed_n_f1 = 1;
	
	//流动性火焰出现概率
	public float flameMove_f4 = 0.35f;
	public float flameMove_f3 = 0.35f;
	public float flameMove_f2 = 0.2f;
	
	//流动性火焰出现块数	
	public int flameMove_n_f4 = 1;
	public int flameMove_n_f3 = 1;
	public int flameMove_n_f2 = 1;
	
	//穿透性火焰出现概率
	public float flameThrough_f4 = 0.35f;
	public float flameThrough_f3 = 0.35f;
	
	//穿透性火焰出现块数	
	public int flameThrough_n_f4 = 1;
	public int flameThrough_n_f3 = 1;
	
	//平凡关减速
	public float f_Ordinary_f4 = 0.2f;
	public float f_Ordinary_f3 = 0.35f;
	public float f_Ordinary_f2 = 0.4f;
	public float f_Ordinary_f1 = 0.6f;
	//减速
	public float f_Deceleration_f4 = 0.1f;
	public float f_Deceleration_f3 = 0.1f;
	public float f_Deceleration_f2 = 0.1f;
	//加速
	public float f_Acceleration_f4 = 0.2f;
	public float f_Acceleration_f3 = 0.1f;
	public float f_Acceleration_f2 = 0.1f;
	//左加速(水流L)
	public float f_Acceleration_L_f4 = 0.2f;
	public float f_Acceleration_L_f3 = 0.2f;
	public float f_Acceleration_L_f2 = 0.2f;
	public float f_Acceleration_L_f1 = 0.2f;
	//右加速(水流L)
	public float f_Acceleration_R_f4 = 0.2f;
	public float f_Acceleration_R_f3 = 0.2f;	
	public float f_Acceleration_R_f2 = 0.2f;	
	public float f_Acceleration_R_f1 = 0.2f;	
	//加速(水压)
	public float f_Acceleration_P_f4 = 0.1f;
	public float f_Acceleration_P_f3 = 0.05f;
	
	
	
	//地板下滑速度(降低速度百分比)
	public float speed_floor_d = 0.6f;
   //地板上升速度(增加速度百分比)
	public float speed_floor_a = 0.6f;
	public float speed_floor_a_l = 1f;
	public float speed_floor_a_r = 1f;
	public float speed_floor_a_p = 0.8f;
	
   //下滑速度 基础速度
	public float speed_base_floor = 1.5f;
   //角色移动速度 基础速度
	public float speed_base_role = 2.3f;
   //火焰裤移动速度 基础速度
	public float speed_base_flame = 0.6f;
	
	
   //生命值最大值
	public int blood_max_d2 = 2;
	/// <summary>
	/// Each maximum equals its EnumDifficulty value, D_2=2, D_3=3, D_4=4; Vo_GData picks from
	/// these.
	/// </summary>
	public int blood_max_d3 = 3;
	public int blood_max_d4 = 4;
   //生命值消耗数
	public int blood_consumption = 1;
   //下滑过度速度
	public float blood_drop_d = 0.2f;
    //补血需要筑层数
	public int blood_buildFloor = 5;
	
/**
 * 增益
 */
	//氪珠收集多少触发增益
	public int strong_condition_gemNum = 5;
	public int strong_time = 3;
	
	
	//获得机会(自动)
	public int opportunity_autoUp_time = 360;
	public int opportunity_autoUp_num = 1;
	/// <summary>
	/// The cap equals the first-entry gift of 10.
	/// </summary>
	public int opportunity_max = 10;
	//新手赠送
	public int opportunity_gift_firstIn = 10;
	
	
	//限制层数最大值
	public int mode_floor_max = 100;
	//限制时间最大值
	public float mode_time_max = 60;
	
   //开局选择丁旧百分比限制
	public float pro_dj7_useDJ10 = 0.33f;
	/// <summary>
	/// The three shares sum to 1.00 (0.33 + 0.33 + 0.34).
	/// </summary>
	public float pro_dj8_useDJ10 = 0.33f;
	public float pro_dj9_useDJ10 = 0.34f;	
	
	//活到多少秒
	public string ctx_finish_lt = "俺坚挺了 {0}秒";
	public string ctx_finish_lt_v = "活着就是超神!";
	//跑到多少层
	public string ctx_finish_lf = "俺能跑到 {0}层";
	public string ctx_finish_lf_v = "俺在 100层等你!";
	//无限模式
	public string ctx_finish_i_1 = "俺用 {0}秒";
	/// <summary>
	/// _1 and _2 each take one {0} argument; _3 has none, so string.Format leaves it as written.
	/// </summary>
	public string ctx_finish_i_2 = "到了 {0}层";
	public string ctx_finish_i_3 = "求破!";
	
	//分享标题
	public string ctx_share_title = string.Empty;
	//分享文
	public string ctx_share_txt = "这游戏绝对的超级挑战,你们谁敢来挑战我?";
	
	
	//自动获得机会的文字描述格式
	public string ctx_time_opportunity_autoUp = "{0}分钟";
	
	/// <summary>
	/// Returns a new Config filled by DevTools.copy; all fields are value types or immutable
	/// strings, so no field copy shares mutable state.
	/// </summary>
	public Config cloneVo()
    {
        Config c = new Config();
        DevTools.copy(this,c);
        return c;
    }
    
}
/// <summary>
/// RoleState and GameMode start at 1, so the default value 0 of either names no member; EnumWindow
/// starts at W_None = 0.
/// </summary>
public class GameEnum{

    /// <summary>
    /// Starts at 2 so each value equals its point count: D_3 is 3, D_4 is 4.
    /// </summary>
    public enum EnumDifficulty{
        /// <summary>
        /// 难度 两点
        /// </summary>
        D_2=2,
        /// <summary>
        /// 难度 三点
        /// </summary>
        D_3,
        /// <summary>
        /// 难度 四点
        /// </summary>
        D_4
    }
		//界面枚举
	public enum EnumWindow{
		/// <summary>
		/// 无界面
		/// </summary>
		W_None=0,
		/// <summary>
		/// 菜单界面
		/// </summary>
		W_Menu,
		/// <summary>
		/// 游戏中界面
		/// </summary>
		W_Game,
		/// <summary>
		/// 充值界面
		/// </summary>
		W_Gift,
		/// <summary>
		/// 结束界面
		/// </summary>
		W_Finish
	}
	
	
		/// <summary>
		/// 角色状态
		/// 
		/// </summary>
	public enum RoleState{
		/// <summary>
		/// 存活
		/// </summary>
		alive=1,
		/// <summary>
		/// 死亡
		/// </summary>
		death,
		/// <summary>
		/// 穿火焰
		/// </summary>
		c_flame,
		/// <summary>
		/// 超神
		/// </summary>
		strong
	}
	
		/// <summary>
		/// 游戏模式的
		/// </summary>
	public enum GameMode{
		//时间限制
		LimitTime=1,
		//层数限制
		LimitFloor,
		//失败方定义 当血用完
		Infinite
	}
}
/// <summary>
/// cd_dj is a format string: string.Format(cd_dj, R.ItemId.DJ_7) gives "cd_DJ_7".
/// </summary>
public class R
{
    /// <summary>
    /// 首先一个ID 在使用具体的 功能的时候
    /// 拼接CD的前缀 就可以确定具体的CD对应
    /// </summary>
    public static string cd_dj = "cd_{0}";
    /// <summary>
    /// Each value equals its constant name, so ids compare as plain strings.
    /// </summary>
    public class ItemId{
        public const string DJ_1="DJ_1";
        public const string DJ_2="DJ_2";
        public const string DJ_3="DJ_3";
        public const string DJ_4="DJ_4";
        public const string DJ_5="DJ_5";
        public const string DJ_6="DJ_6";
		public const string DJ_7="DJ_7";
		public const string DJ_8="DJ_8";
		public const string DJ_9="DJ_9";
    }
	
	///地板类型 常量定义
	public class FloorType{
		public const string F_Ordinary="F_Ordinary";
		public const string F_Deceleration="F_Deceleration";
		//左右加速
		public const string F_Acceleration="F_Acceleration";
		//向右加速
		public const string F_Acceleration_L="F_Acceleration_L";
		//向左加速
		public const string F_Acceleration_R="F_Acceleration_R";
		//压力条
		public const string F_Acceleration_P="F_Acceleration_P";
		
		//引导 火焰
		public const string Guide_F_Flame="Guide_F_Flame";
		//引导 砖石
		public const string Guide_F_Gem="Guide_F_Gem";
		//引导 跳
		public const string Guide_F_Jump="Guide_F_Jump";
		//引导 移动
		public const string Guide_F_Go="Guide_F_Go";
		//引导 医生
		public const string Guide_F_Blood="Guide_F_Blood";
		
		
	}
	///墙壁类型
	public class WallType{
		public const string Wall="Wall";
	}
	///角色ID
	public class RoleId{
		public const string R_1="R_1";
		public const string R_2="R_2";
		public const string R_3="R_3";
	}
	///PAYID
	public class PayId{
		public const string P_1="P_1";
		public const string P_2="P_2";
		public const string P_3="P_3";
		public const string P_4="P_4";
		public const string P_5="P_5";
		public const string P_6="P_6";
		public const string P_7="P_7";
		public const string P_101="P_101";
		public const string P_102="P_102";
		public const string P_103="P_103";
	}
	
	
	/// <summary>
	/// 对象类型
	/// 用于FLASH 的工厂方法 查找
	/// </summary>
	public class ObjectType{
		/// <summary>
		/// These are the prefixes of RoleId and ItemId values: "R_" plus "1" gives R_1.
		/// </summary>
		public const string R_="R_";
		public const string DJ_="DJ_";
	}
	//这是设置本机流媒体需要读取的数据资源地址
	//注:这里我们使用jar:file://这个协议,告诉系统去解压后的apk文件中读取.
    private string streamingAssetsPath = "jar:file://" + UnityEngine.Application.dataPath + "!/assets/";
}
