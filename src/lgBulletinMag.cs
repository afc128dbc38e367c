/*
 * Shows the announcement board at startup. IniBulletin reads the cached list of bulletins already
 * seen, sends their ids to the server through loginModule, and registers CB_GetServerShowBullet by
 * name on packCallBack for the reply. The reply is either "-1" or a JSON list of bulletins, which
 * is laid out as stacked items with separators under BulletinUIRoot. EndBulletin runs from the
 * quit button or when nothing is to be shown. It destroys the items, hides this object, tells
 * NoticeMsg, and empties every list so the next IniBulletin starts fresh.
 */
using UnityEngine;
using System.Collections.Generic;
using Net;
using LitJson;
using System.IO;

public class lgBulletinMag : MonoBehaviour 
{
	List<int> SendBulletinList = new List<int>();
	
	List<BulletinData_> ShowBulletinList = new List<BulletinData_>();	
	List<BulletinData_> HasBulletinList = new List<BulletinData_>();
	List<BulletinData_> ServerBackBulletinList = new List<BulletinData_>();
	
	/// <summary>
	/// Appended to Application.temporaryCachePath; the file holds either "-1" or a JSON array of
	/// BulletinData_.
	/// </summary>
	public string fileName = "//BulletinLog.txt";
	public string LoginLogName = "//LoginLog.txt";
	
	public bool NeedAskBulletin = true;
	
	bool b_waitServer = false;
	public bool ShowBulletin = true;
	
	void Start()
	{
	}
	
	//读取本地保存的一直参看的广播
	void ReadHasBulletin()
	{
		// A missing file is created as "-1", meaning nothing seen, and "-1" is never parsed as
		// JSON.
		string accountPath = Application.temporaryCachePath + fileName;
		if(!File.Exists(accountPath))
		{
			System.IO.File.WriteAllText(accountPath, "-1");
		}
		string jasonStr = System.IO.File.ReadAllText(accountPath);
		Debug.Log("ReadHasBulletin path:" + Application.temporaryCachePath + "  str =" + jasonStr);
		if(jasonStr != "-1")
		{
			HasBulletinList = JsonMapper.ToObject<List<BulletinData_>>(jasonStr);
		}
		UpdataSendBulletinList();
		
	}
	
	
	
	// 读取登陆数据
	// 如果是当日的就不需要自动弹出广播了
	void ReadLoginData()
	{
		string accountPath = Application.temporaryCachePath + LoginLogName;
		System.DateTime nowTime = System.DateTime.Now;
		if(!File.Exists(accountPath))
		{
			System.IO.File.WriteAllText(accountPath, nowTime.ToString());
			ShowBulletin = true;
			return;
		}
		string jasonStr = System.IO.File.ReadAllText(accountPath);
		System.DateTime winFlieTime = System.DateTime.Parse(jasonStr);
		// Only the calendar date is compared, so any earlier login on the same day turns off the
		// automatic display; an existing file is not rewritten here.
		if(winFlieTime.Year == nowTime.Year && winFlieTime.Month == nowTime.Month && winFlieTime.Day == nowTime.Day )
		{
			ShowBulletin = false;
		}
		else
		{
			ShowBulletin = true;
		}
	}
	
	void UpdataSendBulletinList()
	{
		// A null or empty seen-list sends the single id -1.
		if(HasBulletinList == null ||HasBulletinList.Count <= 0)
		{
			SendBulletinList.Add(-1);
			return;
		}
		for(int i = 0;i < HasBulletinList.Count;++i)
		{
			SendBulletinList.Add(HasBulletinList[i].Id);
		}
	}
	
	void SendMeHasBulletinList()
	{
		// Joins ids with commas and no trailing comma: [3, 7] gives "3,7", and the empty case
		// gives "-1".
		string SendStr = "";
		for(int i = 0;i < SendBulletinList.Count;++i)
		{
			SendStr += SendBulletinList[i].ToString();
			if(i != SendBulletinList.Count - 1)
			{
				SendStr += ",";
			}
		}
		// The reply is routed by name: packCallBack holds this object and method name until
		// CB_GetServerShowBullet clears them.
		packCallBack.bulletinobj = gameObject;
		packCallBack.cb_fun = "CB_GetServerShowBullet";
		loginModule.ask_first_board(SendStr);
	}
	
	public void CB_GetServerShowBullet(string strdata)
	{
		Loading.Ins.StopLoading();
		packCallBack.bulletinobj = null;
		packCallBack.cb_fun = string.Empty;
		
		ServerBackBulletinList.Clear();
		// A "-1" reply resets the seen file and skips the display.
		if(strdata == "-1")
		{
			string accountPath = Application.temporaryCachePath + fileName;
			System.IO.File.WriteAllText(accountPath, "-1");
			ShowBulletin = false;
		}
		else
		{
			ServerBackBulletinList = JsonMapper.ToObject<List<BulletinData_>>(strdata);
		}
		ShowBulletinList.Clear();
		if(ServerBackBulletinList != null)
		{
			for(int i = 0;i < ServerBackBulletinList.Count;++i)
			{
				ShowBulletinList.Add(ServerBackBulletinList[i]);
			}
		}
		
		b_waitServer = false;
		if(ShowBulletin)
		{
			ShowBulletinUI();
		}
		else
		{
			EndBulletin();
		}
	}
	
	int FindIdInList(List<BulletinData_> thisdata,int id)
	{
		// Returns the index of the first entry with the given id, or -1 for a null list or no
		// match.
		int ReturnId = -1;//需要返回的id
		if(thisdata != null)
		{
			for(int i = 0;i < thisdata.Count;++i)
			{ 
				if(thisdata[i].Id == id)
				{
					ReturnId = i; 
					break;
				}
			}
		}
		return ReturnId;
	}
	public void IniBulletin()
	{
		SoundMag.Ins.Play("BG1", true, PlayType.PT_BG);
		for(int i = 0; i < showAnimList.Length && showAnimList[i] != null; i++)
		{
			showAnimList[i].Reset();
			showAnimList[i].Play(true);
		}
		this.ShowBulletin = true;
		if(ShowBulletin)
		{
			ReadHasBulletin();
			if(NeedAskBulletin)
			{
				SendMeHasBulletinList();
				b_waitServer = true;
				Loading.Ins.StartLoading();
			}
		}
		else
		{
			EndBulletin();
		}
	}
	
	public void EndBulletin()
	{
		ClearbulletinUiObjlist();
		this.gameObject.SetActive(false);
		NoticeMsg.Ins.CB_EndShowBulletin();
		// Clearing matters because UpdataSendBulletinList appends to SendBulletinList rather than
		// replacing it.
		SendBulletinList.Clear();
		ShowBulletinList.Clear();
		HasBulletinList.Clear();
		ServerBackBulletinList.Clear();
	}
	
	#region
	
	public GameObject BulletinUIRoot;
	public GameObject bulletinOnePrab;
	public GameObject jiangePrab;//分割线
	public GameObject QuitBt;
	List<GameObject> bulletinUiObjlist = new List<GameObject>();
	public float IniX = -402f;
	/// <summary>
	/// IniH is the y of the first item; each ShowBulletinUI call lays its items out down from it.
	/// </summary>
	public float IniH = 0f;
	public float IniZ = -10f;
	void ShowBulletinUI()
	{
		if(QuitBt != null)
		{
			UIButtonMessage BtMag = QuitBt.GetComponent<UIButtonMessage>();
			if(BtMag == null)
			{
				BtMag = QuitBt.AddComponent<UIButtonMessage>();
			}
			BtMag.target = gameObject;
			BtMag.functionName = "CB_Quit";
		}
		
		ClearbulletinUiObjlist();
		float y = IniH;
		// Stops at the first null entry. Each item sits at x 0, and the next y drops by the item's
		// height: title plus body, each localScale.y times relativeSize.y. A separator at IniX
		// follows every item but the last and lowers y by jiangeH. For example, IniH 0, item
		// height 120 and jiangeH 32 put the second item at -152.
		for(int i = 0;i < ShowBulletinList.Count && ShowBulletinList[i] != null;++i)
		{
			GameObject BulletinItem = Instantiate(bulletinOnePrab) as GameObject;
			bulletinUiObjlist.Add(BulletinItem);
			lgInfoItem ScriptIs = BulletinItem.GetComponent<lgInfoItem>();
			float ItemH = 0f;
			if(ScriptIs != null)
			{
				string thisName = ShowBulletinList[i].biaoti;
				string thisData = ShowBulletinList[i].neirong;
				ScriptIs.SetShow(thisName,thisData);
			}
			
			Vector3 scaleVec = ScriptIs.Name.gameObject.transform.localScale;
			Vector3 scaleVecData = ScriptIs.Data.gameObject.transform.localScale;
			// Scale is read before reparenting and set back afterwards, so the new parent does not
			// change the item's size.
			Vector3 scaleVecThis = BulletinItem.transform.localScale;
			Vector2 relativeSize = ScriptIs.Name.relativeSize;
			Vector2 relativeSizeData = ScriptIs.Data.relativeSize;
			ItemH += (scaleVec.y * relativeSize.y + scaleVecData.y * relativeSizeData.y);
			BulletinItem.transform.parent = BulletinUIRoot.transform;
			BulletinItem.transform.localScale = scaleVecThis;
			BulletinItem.transform.localPosition = new Vector3(0,y,IniZ);
			
			y = y - (ItemH);
			
			//如果是最后一个就不需要分割线
			if(i < ShowBulletinList.Count - 1)
			{
				GameObject jiangeObj = Instantiate(jiangePrab) as GameObject;
				Vector3 jiangeScal = jiangeObj.transform.localScale;
				jiangeObj.transform.parent = BulletinUIRoot.transform;
				jiangeObj.transform.localScale = jiangeScal;
				jiangeObj.transform.localPosition = new Vector3(IniX,y,IniZ);
				y = y - jiangeH;
				bulletinUiObjlist.Add(jiangeObj);
			}
		}
	}
	void ClearbulletinUiObjlist()
	{
		if(bulletinUiObjlist != null)
		{
			// The loop ends at the first null entry, and the list is cleared either way.
			for(int i = 0; i < bulletinUiObjlist.Count && bulletinUiObjlist[i] != null; i++)
			{
				bulletinUiObjlist[i].SetActive(false);
				bulletinUiObjlist[i].transform.parent = null;
				GameObject.Destroy(bulletinUiObjlist[i]);
			}
			bulletinUiObjlist.Clear();
		}
	}
	#endregion
	
	#region
	public float jiangeH = 32f;
	public UITweener[] showAnimList;
	#endregion
	
	#region Event2Game
	public void CB_Quit()
	{
		EndBulletin();
	}
	#endregion
}
/// <summary>
/// LitJson fills these public fields by matching their names to JSON keys, so the names must stay
/// in step with the server data.
/// </summary>
public class BulletinData_
{
		public int Id;
	    public string biaoti;
	    public string neirong;
}
