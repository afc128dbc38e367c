using System.Collections.Generic;
using UnityEngine;

public class UIStringMag
{
    private static UIStringMag _inst = null;
    public static UIStringMag inst
    {
        get
        {
            if (_inst == null)
                _inst = gameTable.load<UIStringMag>("strings");
            return _inst;
        }
    }

    public string UI_GrayColor;
    public string UI_ColorEnd;
    /// <summary>
    /// The notices' texts, by key.
    /// </summary>
    public Dictionary<string, string> notice;
    public string jihuma;
    /// <summary>
    /// The colour tag of each quality, from quality 1.
    /// </summary>
    public string[] UI_QualityFrontColor;
    public string str_reflash;
    public string paimingnoRank;
    public string str_noSaodang;
    public string str_Duchongzhi;
    public string ReCd;
    public string RefreshTime;
    public string cancelCaption;
    public string setCaption;
    public string noRole;
    public string hasCaptain;
    public string yz_can_not_battle;
    public string yz_can_not_up_by_dead;
    public string yz_can_not_up_by_captain;
    public string yz_Title;
    public string normaCamplTitle;

    /// <summary>
    /// Draws a number as digit sprites of the digit set nStyle under parent, from the left; the old digits in
    /// pics go first when bClear.
    /// </summary>
    public void Num_Pic(int nValue, List<GameObject> pics, GameObject parent,
        GameObject digitPrefab, int nStyle, bool bClear)
    {
        if (bClear)
        {
            foreach (GameObject pic in pics)
            {
                pic.transform.parent = null;
                Object.Destroy(pic);
            }
            pics.Clear();
        }
        string digits = nValue.ToString();
        for (int i = 0; i < digits.Length; i++)
        {
            GameObject pic = Object.Instantiate(digitPrefab) as GameObject;
            pic.transform.parent = parent.transform;
            pic.transform.localPosition = new Vector3(i * 20, 0, 0);
            pic.GetComponent<UISprite>().spriteName = nStyle + "_" + digits[i];
            pics.Add(pic);
        }
    }
}
