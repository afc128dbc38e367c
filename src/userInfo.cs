/*
 * Keeps account credentials and syncs them with PlayerPrefs: setup restores them, the initNetAcc
 * overloads take token and id from server replies, and backupAccount or backupBand write them
 * back, with UI input entering only through copyAcc.
 */
using UnityEngine;
using DotaHttp;

public class userInfo  {

	public string strAccount;
	public string token;
	public string player_id;

	public accType userAccType;
	public enum accType
	{
		ct_first,
		ct_guest,
		ct_email
	}

	public string email;	
	public string password;
	public string guestID;
	public string uiCopy_email;
	public string uiCopy_password;

	public userInfo()
	{
	

	}
	public void setup()
	{
		string pEmail = PlayerPrefs.GetString("email_1");
		string pPsw = PlayerPrefs.GetString("password_1");
		string pAcc = PlayerPrefs.GetString("strAccount");

		password = pPsw;
		strAccount = pAcc;

		token = PlayerPrefs.GetString("token");

		// GetString returns an empty string for missing keys, so a saved email means ct_email, an
		// account alone ct_guest, neither ct_first.
		if(pAcc == string.Empty && pEmail == string.Empty)
		{
			userAccType = accType.ct_first;
		}
		else
		{
			if(pEmail != string.Empty)
			{
				userAccType = accType.ct_email;
				email = pEmail;
			}
			else
			{
				userAccType = accType.ct_guest;
			}
		}
	}

	public void copyAcc()//窗口里的东西复制进来
	{
		email = uiCopy_email;
		password = uiCopy_password;
	}

	public void backupAccount()//代码里的东西备份出去
	{
		PlayerPrefs.SetString("email_1",this.email);
		// Any stored password is removed rather than saved.
		PlayerPrefs.DeleteKey("password_1");
		PlayerPrefs.SetString("guestNo",this.guestID);
		PlayerPrefs.SetString("token",this.token);
		PlayerPrefs.SetString("strAccount",this.strAccount);

		PlayerPrefs.Save();
		if(dotaClient.Ins.isTestMod)
		{
			Debug.LogError("======PlayerPrefs.Save()=====email:  "+email);
		}
	}

	/// <summary>
	/// Only the token and id change here, and nothing is persisted, unlike the guest overload.
	/// </summary>
	public void initNetAcc(json_login msg)
	{
		token = msg.d.token;
		strAccount = msg.d.id;
	}					
	public void initNetAcc(json_guest msg)
	{
		token = msg.d.token;
		strAccount = msg.d.id;
		// The guest key stays in memory only.
		password = msg.d.key;

		PlayerPrefs.SetString("token",this.token);
		PlayerPrefs.SetString("strAccount",this.strAccount);
		PlayerPrefs.DeleteKey("password_1");

		PlayerPrefs.Save();
		Debug.Log("======PlayerPrefs.Save()=====strAccount:  "+strAccount);
	}

	public void backupBand(string id, string t)
	{
		userAccType = accType.ct_email;

		strAccount = id;
		token = t;
		// Email and password come from the uiCopy fields, which must be filled before this call.
		copyAcc();

		PlayerPrefs.SetString("email_1",this.email);
		PlayerPrefs.DeleteKey("password_1");
		PlayerPrefs.SetString("token",this.token);
		PlayerPrefs.SetString("strAccount",this.strAccount);

		PlayerPrefs.Save();
		Debug.LogError("======PlayerPrefs.Save()=====strAccount:  "+strAccount);
	}
}
