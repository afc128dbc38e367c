using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The trial screen: its trials, and the one about to be fought.
/// </summary>
public class lgUIExamMag : MonoBehaviour
{
    public List<shilianCfg> list_shiliancfg = new List<shilianCfg>();
    public int shiliantype;
    public int mapId;
    public bool isEnter = false;

    /// <summary>
    /// The server lets the trial start.
    /// </summary>
    void CB_JinRuTiaozhan()
    {
        isEnter = true;
    }
}
