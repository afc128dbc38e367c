/*
 * Shows a description text by setting the label and opening the panel, and Awake keeps the latest
 * instance in inst.
 */
using UnityEngine;

/// <summary>
/// The reward description panel.
/// </summary>
public class uiBattleFieldRewardMag : MonoBehaviour
{
    public static uiBattleFieldRewardMag inst;

    public GameObject panel;
    public UILabel describe;

    void Awake()
    {
        inst = this;
    }

    public void openBattleFieldReward(string des, GameObject from, int type)
    {
        describe.text = des;
        panel.SetActive(true);
    }
}
