using UnityEngine;

/// <summary>
/// The pop-up windows over the lobby.
/// </summary>
public class PopInformationWindow : MonoBehaviour
{
    public static PopInformationWindow ins;

    public lgPvPLog PvpLog;
    public GameObject Panel_TeamSetting;
    /// <summary>
    /// The hero list over the team's slots.
    /// </summary>
    public GameObject Panel_TeamTop;

    void Awake()
    {
        ins = this;
    }

    /// <summary>
    /// Opens the team screen on the team CampInfoList holds: the hero list, the slots' heads, then the list's
    /// cards of the members marked.
    /// </summary>
    public void ShowInitCamp()
    {
        Panel_TeamSetting.SetActive(true);
        HeroGridList heroes = Panel_TeamTop.GetComponent<HeroGridList>();
        heroes.Init();
        CampGrid.Ins.LoadCamp(heroes.roleInfo_Prefab);
        heroes.Filter();
    }
}
