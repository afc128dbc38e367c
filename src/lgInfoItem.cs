using UnityEngine;

/// <summary>
/// One bulletin row: its title and its text.
/// </summary>
public class lgInfoItem : MonoBehaviour
{
    public UILabel Name;
    public UILabel Data;

    public void SetShow(string title, string content)
    {
        Name.text = title;
        Data.text = content;
    }
}
