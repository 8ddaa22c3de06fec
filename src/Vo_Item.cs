/// <summary>
/// 物品对象
/// </summary>
public class Vo_Item
{
	public string id;
    public string name;
    public int iValue;

    /// <summary>
    /// Returns a new Vo_Item filled by DevTools.copy from this one.
    /// </summary>
    public Vo_Item cloneVo()
    {
        Vo_Item c = new Vo_Item();
        c = DevTools.copy(this, c);
        return c;
    }
}
