/*
 * Holds one main-line reward row with DateTime start and end times. initTable fills icon_atlas and
 * icon_spriteName from the comma-split icon, then overwrites description and reward from the
 * rewardDB row for reward_id.
 */
using UnityEngine;
using System;

public class mainLineRewardData
{
    public int id ;
    public string title ;
    public string description ;
    public string icon ;
    public int type ;
    public int required ;
    public string target;
    public string reward ;
    public DateTime start_time ;
    public DateTime end_time ;
    public int quality;
	
    public string icon_atlas;
    public string icon_spriteName;
    private rewardContent _reward_content;
    public int reward_id;
    /// <summary>
    /// Parsed lazily and cached, so later changes to reward are not reflected after the first read.
    /// </summary>
    public rewardContent RewardContent
    {
        get
        {
            if (_reward_content == null)
            {
                _reward_content =new rewardContent();
                _reward_content.init(reward);
            }
            return _reward_content;
        }
    }

    public void initTable()
    {
        string[] spriteID=icon.Split(',');
        if (spriteID.Length == 2)
        {
            icon_atlas = spriteID[0];
            icon_spriteName = spriteID[1]; 
        }
        else
        {
            icon_atlas=string.Empty;
            icon_spriteName=string.Empty;
            // The logged description is still the table value, because the rewardDB copy has not
            // happened yet.
            Debug.LogError("图标不对....."+this.description);
        }
        rewordContentData ret=rewardDB.Ins.getRewordContentData(this.reward_id);
        if (ret == null)
        {
            Debug.LogError("未找到任务奖励的描述：  "+this.description);
            return;
        }
        description = ret.describe;
        reward = ret.reward;//比如20金币，一个道具x3等等...
    }




}
