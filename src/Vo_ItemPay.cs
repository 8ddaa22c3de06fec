/// <summary>
/// Pairs an object id with a purchase count that is stored in count_ through Cxor.SetVal and read
/// back through Cxor.GetVal; cloneVo copies count_ directly, so the stored form carries over
/// unchanged.
/// </summary>
public class Vo_ItemPay
{
    /// <summary>
    /// 对象的ID
    /// </summary>
    public string objId;

    private int count_;
    /// <summary>
    /// 购买的数量
    /// </summary>
    public int count {
        get{return Cxor.GetVal(count_); }
        set { count_ = Cxor.SetVal(value); }
    }

    public Vo_ItemPay(string myObjId, int myCount) {
        objId = myObjId;
        count = myCount;
    }
    /// <summary>
    /// 私有构造- 在创建对象的时候 禁止使用
    /// </summary>
    private Vo_ItemPay() { }

    public Vo_ItemPay cloneVo()
    {
        Vo_ItemPay c = new Vo_ItemPay();
        c = DevTools.copy(this, c);
        c.count_ = count_;
        return c;
    }
    
}
