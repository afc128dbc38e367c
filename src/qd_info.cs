/*
 * Holds string fields AppId, AppKey, ServerId and MerchentId plus qd_id, and init_qd only records
 * the id.
 */
using UnityEngine;

public class qd_info
{
    public string qd_id;
    
    public string AppId;
    public string AppKey;

    public string ServerId;
    public string MerchentId;

    public qd_info()
    {
        
    }
    public void init_qd(string id)
    {
        qd_id = id;

        if (qd_id == "10006")
        {
          
        }
        else if (qd_id == "10006")
        {
           
        }
        
    }
   

}
