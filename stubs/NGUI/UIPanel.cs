// Stand-in for the NGUI library's panels, sliced sprites, scroll bars and button tweens.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public float alpha = 1f;
}

public class UISlicedSprite : UISprite
{
}

public class UIScrollBar : MonoBehaviour
{
    public float scrollValue;
}

// On a click it plays the target's tweens forward; onFinished hears when one ends.
public class UIButtonTween : MonoBehaviour
{
    public UITweener.OnFinished onFinished;

    void OnClick()
    {
        foreach (UITweener tw in gameObject.GetComponents<UITweener>())
        {
            tw.onFinished = onFinished;
            tw.Reset();
            tw.Play(true);
        }
    }
}
