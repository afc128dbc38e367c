/*
 * Opens dailyLog.Ins.forumUrl through Application.OpenURL when OnClick runs.
 */
using UnityEngine;

public class BBSEvent : MonoBehaviour
{
    void OnClick()
    {
        Application.OpenURL(dailyLog.Ins.forumUrl);
    }
}
