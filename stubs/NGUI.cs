// Stand-in: a small working replacement of the NGUI widgets and tweens that the scripts use, not NGUI.
using System;
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    float shownAlpha = 1;
    public float alpha { get => shownAlpha; set => shownAlpha = Math.Clamp(value, 0f, 1f); }
}

public class UISlider : MonoBehaviour
{
    float sliderValue;
    public float value { get => sliderValue; set => sliderValue = Math.Clamp(value, 0f, 1f); }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour { }

public class UIScrollView : MonoBehaviour { }

public class UIButton : MonoBehaviour
{
    public static UIButton current; // the button being pressed, set by the host
}

// Runs tweenFactor from 0 (from) to 1 (to) with Play, or back with PlayReverse, after delay and over duration.
public abstract class UITweener : MonoBehaviour
{
    public float delay;
    public float duration = 1;
    public float tweenFactor;
    int direction;
    float waited;

    public void Play() => Begin(1);
    public void PlayReverse() => Begin(-1);

    void Begin(int playDirection)
    {
        direction = playDirection;
        waited = 0;
    }

    void Update()
    {
        if (direction == 0 || (waited += Time.deltaTime) < delay) return;
        tweenFactor = Math.Clamp(tweenFactor + direction * Time.deltaTime / duration, 0f, 1f);
        Apply(tweenFactor);
        if (tweenFactor == (direction > 0 ? 1 : 0)) direction = 0;
    }

    protected abstract void Apply(float factor);
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float factor) => transform.localPosition = Vector3.Lerp(from, to, factor);
}

public class TweenScale : UITweener
{
    public Vector3 from, to;
    protected override void Apply(float factor) => transform.localScale = Vector3.Lerp(from, to, factor);
}

// While enabled, moves its transform's localPosition to target, then disables itself.
public class SpringPanel : MonoBehaviour
{
    public static SpringPanel instance;
    public Vector3 target;

    void Awake() => instance = this;

    void Update()
    {
        transform.localPosition = Vector3.Lerp(transform.localPosition, target, 10 * Time.deltaTime);
        var gap = target - transform.localPosition;
        if (Math.Abs(gap.x) + Math.Abs(gap.y) + Math.Abs(gap.z) < 1)
        {
            transform.localPosition = target;
            enabled = false;
        }
    }
}
