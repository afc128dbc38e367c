using UnityEngine;

/// <summary>
/// The loading spinner, shown while the game waits for the server.
/// </summary>
public class Loading : MonoBehaviour
{
    public static Loading Ins;

    public GameObject spinner;

    void Awake()
    {
        Ins = this;
    }

    public void StartLoading()
    {
        spinner.SetActive(true);
    }

    public void StopLoading()
    {
        spinner.SetActive(false);
    }
}
