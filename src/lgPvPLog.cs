using UnityEngine;

/// <summary>
/// The arena's fight log panel.
/// </summary>
public class lgPvPLog : MonoBehaviour
{
    public void InitLgPvPLog()
    {
        gameObject.SetActive(true);
    }

    public void ShowLog()
    {
        gameObject.SetActive(true);
    }
}
