/*
 * Supplies the fixed list of playable roles, R_1 to R_3, each with an id and a display name. It
 * uses the same lazy singleton as the pay table: the list is built on the first read of instance
 * and indexed by id for getVo.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
public class Factory_Role {
    private static Factory_Role s_Instance;
    private List<Vo_Role> list;
    private Hashtable hashTable;

    public static Factory_Role instance {
        get { 
            if (s_Instance==null) {
                s_Instance = new Factory_Role();
                s_Instance.Init();
            }
            return s_Instance;
        }
    }

    private void Init() {
        list = new List<Vo_Role>();
        buildData();
        // Hashtable.Add throws on a repeated id, so role ids must be unique.
        hashTable = new Hashtable();
        foreach (Vo_Role item in list) {
            hashTable.Add(item.id,item);    
        }
    }

    /// <summary>
    /// Returns null for an id that is not in the table.
    /// </summary>
    public Vo_Role getVo(string id) {
        if (hashTable.ContainsKey(id)) {
            return hashTable[id] as Vo_Role;    
        } else {
            return null;
        }
    }

    public List<Vo_Role> getList() {
        return list;
    }

    #region build data
    private void buildData() {
        Vo_Role vo = new Vo_Role();
        vo.id = "R_1";
        vo.name = "小黄人";
        this.list.Add(vo);

        vo = new Vo_Role();
        vo.id = "R_2";
        vo.name = "胖胖";
        this.list.Add(vo);

        vo = new Vo_Role();
        vo.id = "R_3";
        vo.name = "小苹果";
        this.list.Add(vo);
    }
    #endregion
}
