/*
 * Describes one top-up offer: id, name, description, a price held through Cxor, and lists of
 * bought and gifted items.
 */
using System.Collections.Generic;
/// <summary>
/// 充值数据
/// </summary>
public class Vo_Pay
{
    public  string id;
    public string name;
    private float money_;
    /// <summary>
    /// 美元价格
    /// </summary>
    public float money {
        get{return Cxor.GetVal(money_); }
        set { money_ = Cxor.SetVal(value); } 
    }
    /// <summary>
    /// 描述
    /// </summary>
    public string des;

    /// <summary>
    /// 购买列表
    /// </summary>
    public List<Vo_ItemPay> buyList = new List<Vo_ItemPay>();
    /// <summary>
    /// 赠送列表
    /// </summary>
    public List<Vo_ItemPay> giftList = new List<Vo_ItemPay>();

    public Vo_Pay cloneVo()
    {
        Vo_Pay c = new Vo_Pay();
        c = DevTools.copy(this, c);
        // The stored price is copied as held, without passing through the money setter.
        c.money_ = money_;
        foreach (Vo_ItemPay item in buyList)
        {
            // Each item is cloned, so the copy shares no Vo_ItemPay with the original.
            c.buyList.Add(item.cloneVo());
        }
        foreach (Vo_ItemPay item in giftList)
        {
            c.giftList.Add(item.cloneVo());
        }
        return c;
    }
    

}
