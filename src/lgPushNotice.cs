/*
 * Schedules local notifications from a list of notices kept free of duplicate ids. Start queues
 * two notices, for 12:00 and 18:00 today, stored as seconds since the local-time 1970 epoch. All
 * scheduled notifications are cancelled when the app resumes. The whole list is scheduled again
 * when the app pauses, and on quit unless HasPushNotice is set.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class lgPushNotice : MonoBehaviour 
{
	public bool HasPushNotice = false;
	
	public List<PushNoticeData_> NoticeList = new List<PushNoticeData_>();
	
	public void StartPushNotice(List<PushNoticeData_> thisNoticeList)
	{
		for(int i = 0;i < thisNoticeList.Count;++i)
		{
			AddOneNotice(thisNoticeList[i]);
		}
	}
	
	#region 使用新的消息推送部分
	public void UpdataOncePushNotice()
	{
		CleanNotification();
		PushNowNoticeList();
	}
	
	
	public void CleanNotification()
	{
		NotificationServices.CancelAllLocalNotifications();
	}
	public void AddOneNotice(PushNoticeData_ thisNotice)
	{
		int cindex = 0;
		bool isHave = false;
		// A notice whose NoticeId is already in the list is dropped, so the first one added keeps
		// its place.
		for(cindex = 0;cindex < NoticeList.Count;++cindex)
		{
			if(NoticeList[cindex].NoticeId == thisNotice.NoticeId)
			{
				isHave = true;
				break;
			}
		}
		if(!isHave)
		{
			NoticeList.Add(thisNotice);
		}
	}
	private void PushNowNoticeList()
	{
		for(int i = 0;i < NoticeList.Count;++i)
		{
			// NoticeTime goes through GetTime, which selects the DateTime overload below.
			NotificationMessage(NoticeList[i].NoticeMsg, GetTime(NoticeList[i].NoticeTime.ToString()), NoticeList[i].isRepeatDay);
		}
	}
	#endregion
	
	public void NotificationMessage(string message ,int hour,bool isRepeatDay)
	{
		int nowYear = System.DateTime.Now.Year;
		int nowMonth = System.DateTime.Now.Month;
		int nowDay = System.DateTime.Now.Day;
		// Builds today's date at the given whole hour.
		System.DateTime newDate = new System.DateTime(nowYear,nowMonth,nowDay,hour,0 ,0);
		NotificationMessage(message,newDate,isRepeatDay);
	}
	
	public void NotificationMessage(string message ,DateTime newDate ,bool isRepeatDay)
	{		
		LocalNotification notif = new LocalNotification();
		notif.fireDate = newDate;
		notif.alertBody = message;
		if(isRepeatDay)
		{
			// A repeating notice fires again every day after fireDate.
			notif.repeatInterval = CalendarUnit.Day;
		}
		NotificationServices.ScheduleLocalNotification(notif);
	}
	
	void OnApplicationPause(bool paused) 
	{
		if(paused)
		{
			PushNowNoticeList();
		}
		else
		{
			CleanNotification();
		}
	}
	
	//获取时间
	public DateTime GetTime(string timeStamp)
	{
		DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		// Appending seven zeros turns seconds into ticks at 10,000,000 per second; "60" gives
		// 600000000 ticks, one minute after the epoch.
		long lTime = long.Parse(timeStamp + "0000000");
		TimeSpan toNow = new TimeSpan(lTime);
		return dtStart.Add(toNow);
	}
 
	void OnApplicationQuit()
	{
		if(!HasPushNotice)
		{
			UpdataOncePushNotice();
		}
	}
	
	void Start()
	{
		DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
		int nowYear = System.DateTime.Now.Year;
		int nowMonth = System.DateTime.Now.Month;
		int nowDay = System.DateTime.Now.Day;
		System.DateTime Time1200 = new System.DateTime(nowYear,nowMonth,nowDay ,12, 0 ,0);
		
		PushNoticeData_ tempdd = new PushNoticeData_();
		tempdd.NoticeId = 1;
		tempdd.NoticeMsg = "每天12点可以领体力了。";
		TimeSpan toNow = (Time1200 - dtStart);
		tempdd.NoticeTime = (int)toNow.TotalSeconds;
		tempdd.isRepeatDay = false;
		
		PushNoticeData_ tempdd2 = new PushNoticeData_();
		tempdd2.NoticeId = 2;
		tempdd2.NoticeMsg = "每天18点可以领体力了。";
		// Six hours after the 12:00 notice, which makes it 18:00 today.
		tempdd2.NoticeTime = tempdd.NoticeTime + 6 * 3600;
		tempdd2.isRepeatDay = false;
		
		List<PushNoticeData_> tempddlist = new List<PushNoticeData_>();
		tempddlist.Add(tempdd);
		tempddlist.Add(tempdd2);
		StartPushNotice(tempddlist);
	}
}
public class PushNoticeData_
{
	public int NoticeId;
	public string NoticeMsg;
	public int NoticeTime;
	public bool isRepeatDay;
}
