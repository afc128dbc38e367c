using UnityEngine;

/// <summary>
/// Music and sound effects. The engine here has no audio, so it keeps what plays.
/// </summary>
public class SoundMag : MonoBehaviour
{
    public static SoundMag Ins;

    public string bgName;
    public string lastEffect;

    void Awake()
    {
        Ins = this;
    }

    public void Play(string name, bool loop, PlayType type)
    {
        Debug.Log("sound " + name + (loop ? " (loop)" : ""));
        if (type == PlayType.PT_BG)
            bgName = name;
        else
            lastEffect = name;
    }
}
