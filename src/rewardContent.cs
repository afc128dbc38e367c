/*
 * Parses a reward description, given as a JSON string or an already-decoded dictionary, into
 * currency amounts, item and resource packs, heroes and god equipment. init(string) decodes the
 * text with MiniJSON and passes the dictionary to init(IDictionary). That method first clears all
 * previous results so an instance can be reused, then sends each key to its own parser. Item ids
 * are resolved through itemDataDB, equipment through equipDB and roles through
 * helpFunction.createRole.
 */
using UnityEngine;
using System;
using System.Collections;
using MiniJSON;
using System.Collections.Generic;

public class rewardContent
{
    
    /// <summary>
    /// Currency fields are filled from keys of the same name, except diamand, which comes from
    /// "diamond", and yzCoin, which comes from "expe_coin".
    /// </summary>
    public int coin;
    public int merit;
    public int repute;
    public int exp;
    public int diamand;
    public int soul;
    public int sta;
    public int unionCoin;//联盟币
    public int yzCoin;
	
    //物品1 对象
    public List<itemPackObj<itemBase>> itemList=new List<itemPackObj<itemBase>>();
    //物品2  对象
    public List<itemPackObj<itemResourcesData>> itemResourceList=new List<itemPackObj<itemResourcesData>>();
    //宝宝
    public babyInTavern baby;
    /// <summary>
    /// Points at the last role created from "hero" or "troop", while list_thisBaby holds every one
    /// of them in order.
    /// </summary>
    public normalRoleBase thisBaby;
    public List<itemPackObj<itemResourcesData>> list_soul=new List<itemPackObj<itemResourcesData>>();
    public List<normalRoleBase> list_thisBaby = new List<normalRoleBase>();
    /// <summary>
    /// thisGodEquip is the last "hallow" lookup, and list_thisGodEquip keeps all of them.
    /// </summary>
    public godEquipData thisGodEquip;
    public List<godEquipData> list_thisGodEquip = new List<godEquipData>();

    /// <summary>
    /// Resets the counters, the single references and all the lists, so repeated init calls do not
    /// add to earlier results.
    /// </summary>
    private void _clear()
    {
        this.coin = 0;
        this.merit = 0;
        this.repute = 0;
        this.exp = 0;
        this.diamand = 0;
        this.soul = 0;
        this.sta = 0;
        this.unionCoin = 0;
        this.yzCoin = 0;
        this.thisBaby = null;
        this.thisBaby = null;
        this.thisGodEquip = null;

        this.itemList.Clear();
        this.itemResourceList.Clear();
        this.list_soul.Clear();
        this.list_thisBaby.Clear();
        this.list_thisGodEquip.Clear();
    }
    /// <summary>
    /// Any exception inside the loop, such as a value of the wrong shape for its key, is caught and
    /// logged; entries parsed before it stay set and the rest are skipped.
    /// </summary>
    public void init(IDictionary msg)
    {
        _clear();
        try
        {
            IDictionary ht=msg;
            foreach (DictionaryEntry kvp in ht)
            {
                // Each key is handled once because dictionary keys are unique, and values arrive
                // as MiniJSON types: arrays as List<object> and objects as dictionaries.
                string key=Convert.ToString(kvp.Key);
                switch (key)
                {
                    case "coin":
                        
                            // Convert.ToInt32 accepts the long values MiniJSON produces, but a
                            // value beyond int range throws and ends parsing through the catch.
                            coin=Convert.ToInt32(ht[key]);
                       
                        break;
                    case "merit":
                        
                            merit=Convert.ToInt32(ht[key]);
                        break;
                    case "repute":
                        
                            repute=Convert.ToInt32(ht[key]);
                        break;
                    case "soul":
                        
                            soul=Convert.ToInt32(ht[key]);
                        break;
                    case "diamond":
                        
                            diamand=Convert.ToInt32(ht[key]);
                        break;
                    case "exp":
                        
                            exp=Convert.ToInt32(ht[key]);
                        break;
                    case "sta":
                        
                            sta=Convert.ToInt32(ht[key]);
                        break;
                    case "unionCoin":
                        unionCoin = Convert.ToInt32(ht[key]);
                        break;
                    case "expe_coin":
                        yzCoin = Convert.ToInt32(ht[key]);
                        break;
                    // Expects a list of {"id","qtt"} objects, so {"id":5,"qtt":3} becomes one
                    // itemBase pack with uuID 5 and count 3.
                    case "item":
                        List<object> _il=(List<object>)ht["item"];
                        for (int i=0;i<_il.Count;i++)
                        {
                            IDictionary di=(IDictionary)_il[i];
                            int id=Convert.ToInt32(di["id"]);
                            int qt=Convert.ToInt32(di["qtt"]);
                            // A missing id or qtt reads as null, which Convert.ToInt32 turns into
                            // 0, so such entries land here and are skipped.
                            if (id <= 0 || qt <= 0)
                            {

                                Debug.LogError("奖励配置错误.");
                                continue;
                            }
                            itemPackObj<itemBase> ret=new itemPackObj<itemBase>();
                            ret.count=qt;
                            ret.uuID=id;
                            itemBase r=new itemBase();
                            r.itemRef = itemDataDB.Ins.getItem(id);
                            ret.item_data =r;
                            // Entries whose id has no item definition in itemDataDB are logged and
                            // dropped.
                            if (ret.item_data.itemRef == null)
                            {
                                Debug.LogError("奖励中未找到该道具.");
                                continue;
                            }
                            itemList.Add(ret);
                        }
                    break;
                    // All six resource keys share one parser and one list, so the result does not
                    // record which key an entry came from.
                    case "ore":
                    case "rune":
                    case "scroll":
                    case "spirit":
                    case "essence":
                    case "itemResource":
                        List<object> _ril=(List<object>)ht[key];
                        for (int i=0;i<_ril.Count;i++)
                        {
                            IDictionary di=(IDictionary)_ril[i];
                            int id=Convert.ToInt32(di["id"]);
                            int qt=Convert.ToInt32(di["qtt"]);
                            if (id <= 0 || qt <= 0)
                            {
                                Debug.LogError("奖励配置错误.");
                                continue;
                            }
                            itemPackObj<itemResourcesData> ret=new itemPackObj<itemResourcesData>();
                            ret.count=qt;
                            ret.uuID=id;
                            ret.item_data=itemDataDB.Ins.getItemResource(id);
                            if (ret.item_data == null)
                            {
                                Debug.LogError("奖励中未找到该道具.");
                                continue;
                            }
                            itemResourceList.Add(ret);
                        }
						break;
                    // Each listed id is looked up in equipDB and appended, and only id is read
                    // from each entry.
                    case "hallow"://成长英雄礼包
					List<object> _ell = (List<object>)ht["hallow"];
						for (int i = 0; i < _ell.Count; i++)
						{

							IDictionary di = _ell[i] as IDictionary;
							int id = Convert.ToInt32(di["id"]);
							thisGodEquip = equipDB.Ins.getGodEquipData(id);
                            list_thisGodEquip.Add(thisGodEquip);
							
						}
						break;
					// hero is a single object, not a list, and an id of 0 creates no role.
					case "hero":
						
						IDictionary heros = (IDictionary)ht["hero"];
						int roleID = Convert.ToInt32(heros["id"]);
						int level = Convert.ToInt32(heros["level"]);
						if (roleID != 0)
						{
							roleBaseData roleRef=roleDataDB.Ins.getRoleByID(roleID);
                            // createRole receives the configured level in this position, where
                            // troop entries pass 1.
                            thisBaby = helpFunction.createRole(roleID, 0, level);
                            list_thisBaby.Add(thisBaby);
						}
						break;
                    // Each troop entry adds one role, and a star below 1, such as 0, is raised to
                    // 1 before creation.
                    case "troop":
                        List<object> _trop=(List<object>)ht["troop"];
						for (int i = 0; i < _trop.Count; i++)
						{

							IDictionary di = _trop[i] as IDictionary;
							int id = Convert.ToInt32(di["id"]);
							int star = Convert.ToInt32(di["star"]);
							if (star < 1)
							{
								star = 1;
							}
							roleBaseData roleRef = roleDataDB.Ins.getRoleByID(id);
                            thisBaby = helpFunction.createRole(id, 0, 1,star);
                            list_thisBaby.Add(thisBaby);
						}

						break;
                    // Unknown keys are logged and ignored, and parsing continues with the next
                    // key.
                    default:
                        Debug.LogError("未知奖励类型"+key);
                    break;
                }
            }



        }
        catch
        { Debug.LogError("奖励解析错误"); }
        
    }

    /// <summary>
    /// The top-level JSON must be an object; a top-level array fails this cast, which sits outside
    /// init's try, and throws to the caller.
    /// </summary>
    public void init(string data)
    {
        IDictionary msg=(IDictionary)Json.Deserialize(data);
        init(msg);
    }
}
