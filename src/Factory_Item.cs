/*
 * Builds a fixed catalogue of three items (DJ_7, DJ_8, DJ_9) once, on first access to instance,
 * and serves them by id or as a whole list. Init must run buildData before building the Hashtable,
 * because the table is filled from the list.
 */
using System.Collections.Generic;
using System.Collections;

/// <summary>
/// 物品工厂
/// 构建物品数据
/// </summary>
public class Factory_Item
{
    private static Factory_Item s_Instance;
    private List<Vo_Item > list;
    
    private Hashtable hashTable;
    public Factory_Item() { }
    /// <summary>
    /// The first read creates the instance and runs Init; later reads return the same object, so
    /// every caller shares one list and table.
    /// </summary>
    public static Factory_Item instance {
        get {
            if (s_Instance == null) {
                s_Instance = new Factory_Item();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    private void Init() {
        list = new List<Vo_Item>();
        buildData();

        //创建hash表
        hashTable = new Hashtable();
        foreach (Vo_Item item in list)
        {
            // Hashtable.Add throws on a repeated key, so each item made in buildData needs a
            // distinct id.
            hashTable.Add(item.id, item);
        }
    }

    /// <summary>
    /// 根据ID 返回物品
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Vo_Item getVo(string id) {
        // An unknown id returns null instead of throwing, so callers must check the result.
        if (hashTable.ContainsKey(id)) {
            return hashTable[id] as Vo_Item;
        }
        return null;

    }



    /// <summary>
    /// Returns the internal list itself, not a copy; items added to it would not reach the id
    /// lookup.
    /// </summary>
    public List<Vo_Item> getList() {
        return list;
    }

    /// <summary>
	/// 制作数据
	/// </summary>
	private void buildData(){
        //超人出场 
        Vo_Item v_Item = new Vo_Item();
        v_Item.id = R.ItemId.DJ_7;
        v_Item.name = "超人出场";
        v_Item.iValue = 5;
        list.Add(v_Item);

        //防护盾 
        Vo_Item v_Item2 = new Vo_Item();
        v_Item2.id = R.ItemId.DJ_8;
        v_Item2.name = "防护盾";
        v_Item2.iValue = 1;
        list.Add(v_Item2);
        //吸心大法 
        Vo_Item v_Item3 = new Vo_Item();
        v_Item3.id = R.ItemId.DJ_9;
        v_Item3.name = "吸心大法";
        v_Item3.iValue = 0;
        list.Add(v_Item3);
	}
}
