// Stand-in for the NGUI library's tweens: the factor runs from 0 to 1 over the duration, each frame applied by the tween.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public delegate void OnFinished(UITweener tween);

    public float duration = 1f;
    public OnFinished onFinished;
    float factor;
    bool forward = true;

    void Update()
    {
        // Uses scaled Time.deltaTime and plays linear and once, whereas NGUI by default ignores
        // time scale and also offers delay, easing curves and looping.
        factor = Mathf.Clamp01(factor + (forward ? 1 : -1) * Time.deltaTime / duration);
        OnUpdate(factor);
        if (factor == (forward ? 1f : 0f))
        {
            enabled = false;
            if (onFinished != null) onFinished(this);
        }
    }

    public void Play(bool forward)
    {
        this.forward = forward;
        enabled = true;
    }

    public void Reset()
    {
        factor = forward ? 0f : 1f;
        OnUpdate(factor);
    }

    protected abstract void OnUpdate(float factor);
}

public class TweenAlpha : UITweener
{
    public float from = 0f;
    public float to = 1f;

    protected override void OnUpdate(float factor)
    {
        float a = from + (to - from) * factor;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.alpha = a;
        else GetComponent<UIWidget>().alpha = a;
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void OnUpdate(float factor)
    {
        transform.localPosition = new Vector3(from.x + (to.x - from.x) * factor, from.y + (to.y - from.y) * factor, from.z + (to.z - from.z) * factor);
    }
}
