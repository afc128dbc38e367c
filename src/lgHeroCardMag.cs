using UnityEngine;

/// <summary>
/// A hero card in the team screen's list, or a hero's head in a team slot. A list card puts its hero in the
/// first free slot; a head takes its hero out, or in captain mode makes it the captain.
/// </summary>
public class lgHeroCardMag : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Name;
    public UILabel Level;
    public GameObject SelectMark;
    public GameObject LeaderMark;
    public GameObject DeadMark;
    public UISlider HpLine;

    public normalRoleBase BabyInfo;
    public bool isleader = false;
    bool isUpCamp = false;
    bool isDownCamp = false;
    int posid = -1;

    public int Posid
    {
        get { return posid; }
        set { posid = value; }
    }

    public void SetPosid(int id)
    {
        posid = id;
    }

    /// <summary>
    /// Shows the hero: its face, its name in its quality's colour and, when showLevel, its level; grey when gray.
    /// </summary>
    public void InitTouxiang(normalRoleBase role, bool gray, bool showLevel)
    {
        BabyInfo = role;
        Icon.spriteName = "head_" + role.prop.id;
        Icon.color = gray ? new Color(0.5f, 0.5f, 0.5f, 1) : Color.white;
        Name.text = UIStringMag.inst.UI_QualityFrontColor[role.prop.quality - 1] + role.prop.Name;
        Level.text = "Lv." + role.lvl;
        Level.gameObject.SetActive(showLevel);
    }

    public bool IsEqual(normalRoleBase role)
    {
        return BabyInfo.uuid == role.uuid;
    }

    public void SetSelect(bool select)
    {
        SelectMark.SetActive(select);
    }

    public void SetIsUpCamp(bool up)
    {
        isUpCamp = up;
    }

    public void SetIsDownCamp(bool down)
    {
        isDownCamp = down;
    }

    public void SetIsLeader(bool leader)
    {
        isleader = leader;
        LeaderMark.SetActive(leader);
    }

    public void SetDead(bool dead)
    {
        DeadMark.SetActive(dead);
    }

    /// <summary>
    /// Asks for this hero to lead its team.
    /// </summary>
    public void BecomeLeader(bool istrigger)
    {
        CampInfoList info = CampInfoList.Ins;
        int teamId = info.formation == CampInfoList.Formation.kZY ? info.ZY_id : (int)info.formation;
        info.SetCaptain(BabyInfo, teamId, istrigger);
    }

    void OnClick()
    {
        CampInfoList info = CampInfoList.Ins;
        if (isUpCamp && !isDownCamp)
        {
            int pos = CampGrid.Ins.GetNearUIObjIndex;
            if (pos < 0 || SelectMark.activeSelf)
                return;
            info.target = gameObject;
            collider.enabled = false;
            if (info.formation == CampInfoList.Formation.kZY)
                info.SetCampData(BabyInfo, info.ZY_id, pos);
            else
                info.SetCampData(BabyInfo, pos);
        }
        else if (isDownCamp)
        {
            info.target = gameObject;
            if (CampGrid.Ins.IsChooseLeader)
            {
                if (!isleader)
                    BecomeLeader(true);
            }
            else if (info.formation == CampInfoList.Formation.kZY)
                info.RemoveCampData(BabyInfo, info.ZY_id, posid);
            else
                info.RemoveCampData(BabyInfo, posid);
        }
    }
}
