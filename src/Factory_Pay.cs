/*
 * Supplies the fixed table of purchase offers. The first read of instance creates the single
 * object, fills the list from the hard-coded entries in buildData and then indexes them by id. As
 * a result, getVo and getList both hand out the same Vo_Pay objects. Each offer has a price, a
 * description template whose {0} takes the price, the items bought and the items given with them.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class Factory_Pay {
    /// <summary>
    /// Created on the first access of instance and kept for the rest of the run.
    /// </summary>
    private static Factory_Pay s_Instance;
    private List<Vo_Pay> list;
    private Hashtable hashTable;

    public static Factory_Pay instance {
        get { 
            if (s_Instance==null) {
                s_Instance = new Factory_Pay();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    private void Init() {
        list = new List<Vo_Pay>();
        buildData();
        // Built only after buildData, so the index covers every entry; Hashtable.Add throws on a
        // repeated id, so ids in buildData must be unique.
        hashTable = new Hashtable();
        foreach (Vo_Pay item in list) {
            hashTable.Add(item.id,item);    
        }
    }

    /// <summary>
    /// Returns null for an id that is not in the table.
    /// </summary>
    public Vo_Pay getVo(string id) {
        if (hashTable.ContainsKey(id)) {
            return hashTable[id] as Vo_Pay;    
        } else {
            return null;
        }
    }

    /// <summary>
    /// Returns the factory's own list, so changes made through it are seen by every later caller.
    /// </summary>
    public List<Vo_Pay> getList() {
        return list;
    }

    /// <summary>
    /// Maps 1 to 7 to P_1 through P_7; any other index returns null, so the zero-price entries
    /// P_101 to P_103 cannot be reached through this method.
    /// </summary>
    public string getPayId(int waresIndes) 
    {
        string payID = null;
        switch (waresIndes)
        {
            case 1:
                payID = "P_1";
                break;
            case 2:
                payID = "P_2";
                break;
            case 3:
                payID = "P_3";
                break;
            case 4:
                payID = "P_4";
                break;
            case 5:
                payID = "P_5";
                break;
            case 6:
                payID = "P_6";
                break;
            case 7:
                payID = "P_7";
                break;
        }
		return payID;
    }
    #region build data
    private void buildData() {
        // Entries are added in this order, which is also the order getList returns.
        Vo_Pay vo = new Vo_Pay();
        vo.id = "P_1";
        vo.name = "胖胖";
        vo.money = 6f;
        vo.des = "您想以{0}元的价格购买新角色胖胖么？附赠5个生命果实。";
        vo.buyList.Add(new Vo_ItemPay("R_2",1));
        // Every entry in the table also gives 5 DJ_6 through its giftList.
        vo.giftList.Add(new Vo_ItemPay("DJ_6",5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_2";
        vo.name = "小苹果";
        vo.money = 6f;
        vo.des = "您想以{0}元的价格购买新角色小苹果么？附赠5个生命果实。";
        vo.buyList.Add(new Vo_ItemPay("R_3",1));
        vo.giftList.Add(new Vo_ItemPay("DJ_6",5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_3";
        vo.name = "生命果实";
        vo.money = 6f;
        vo.des = "花费{0}元将可获得3个生命果实v:smgs!还可获赠额外生命果实!";
        // This offer buys DJ_6 itself, so DJ_6 comes from both lists: 3 bought plus 5 given.
        vo.buyList.Add(new Vo_ItemPay("DJ_6",3));
        vo.giftList.Add(new Vo_ItemPay("DJ_6",5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_4";
        vo.name = "超人出场";
        vo.money = 6f;
        vo.des = "您想以{0}元的价格购买12个超人出场么？附赠5个生命果实。";
        vo.buyList.Add(new Vo_ItemPay("DJ_7",12));
        vo.giftList.Add(new Vo_ItemPay("DJ_6",5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_5";
        vo.name = "吸心大法";
        vo.money = 6f;
        vo.des = "您想以{0}元的价格购买40个吸心大法么？附赠5个生命果实。";
        vo.buyList.Add(new Vo_ItemPay("DJ_9",40));
        vo.giftList.Add(new Vo_ItemPay("DJ_6",5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_6";
        vo.name = "防护盾";
        vo.money = 6f;
        vo.des = "您想以{0}元的价格购买70个防护盾么？附赠5个生命果实。";
        vo.buyList.Add(new Vo_ItemPay("DJ_8",70));
        vo.giftList.Add(new Vo_ItemPay("DJ_6",5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_7";
        vo.name = "大礼包";
        vo.money = 6f;
        // P_7 bundles three item kinds in one buyList, 30 of each.
        vo.des = "您想以{0}元的价格购买30个超人出场、30个吸心大法、30个防护盾么？附赠5个生命果实。";
        vo.buyList.Add(new Vo_ItemPay("DJ_7", 30));
        vo.buyList.Add(new Vo_ItemPay("DJ_8", 30));
        vo.buyList.Add(new Vo_ItemPay("DJ_9", 30));
        vo.giftList.Add(new Vo_ItemPay("DJ_6",5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_101";
        vo.name = "超级挑战100层";
        // The P_101 to P_103 entries carry a price of 0.
        vo.money = 0f;
        vo.des = "感谢您支持我们的游戏,点击领取将获得人气角色小黄人,并额外赠送5个生命果实，祝您游戏愉快！";
        vo.buyList.Add(new Vo_ItemPay("R_1", 1));
        vo.giftList.Add(new Vo_ItemPay("DJ_6", 5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_102";
        vo.name = "大礼包";
        vo.money = 0f;
        vo.des = "感谢您支持我们的游戏,点击领取将获得每日登陆礼包一份,并额外赠送5个生命果实，祝您游戏愉快！";
        vo.buyList.Add(new Vo_ItemPay("DJ_7", 3));
        vo.buyList.Add(new Vo_ItemPay("DJ_8", 3));
        vo.buyList.Add(new Vo_ItemPay("DJ_9", 3));
        vo.giftList.Add(new Vo_ItemPay("DJ_6", 5));
        this.list.Add(vo);

        vo = new Vo_Pay();
        vo.id = "P_103";
        vo.name = "大礼包";
        vo.money = 0f;
        vo.des = "感谢您支持我们的游戏，点击领取将获得游戏大礼包一份,并额外赠送5个生命果实，祝您游戏愉快！";
        vo.buyList.Add(new Vo_ItemPay("DJ_7", 5));
        vo.buyList.Add(new Vo_ItemPay("DJ_8", 5));
        vo.buyList.Add(new Vo_ItemPay("DJ_9", 5));
        vo.giftList.Add(new Vo_ItemPay("DJ_6", 5));
        this.list.Add(vo);
    }
    #endregion
}
