using UnityEngine;

/// <summary>
/// The loading screen's bar: it fills in a second and then lets the battle leader go on.
/// </summary>
public class loadingProcessBar : MonoBehaviour
{
    public float lastPrc = 0f;
    public UISlider bar;

    void Update()
    {
        if (lastPrc >= 1f)
            return;
        lastPrc = Mathf.Min(1f, lastPrc + Time.deltaTime);
        if (bar != null)
            bar.sliderValue = lastPrc;
        if (lastPrc >= 1f)
            xdBattleSceneLeader.inst.CB_LoadingFinish();
    }
}
