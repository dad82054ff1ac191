// Stand-in for NGUI, the UI plug-in: click listener, label, sprite, slider, scroll bar, panel, button,
// the project's scroll view calls and the position and scale tweens. Written from the game's calls.
// A touch on a widget is NGUI's camera sending OnClick to it; the host does that.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null) onClick(gameObject);
    }

    /// <summary>The object's listener, added when it has none.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }
}

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public Color color = Color.white;
    public string spriteName;
}

public class UISlider : MonoBehaviour
{
    public float value;
}

public class UIScrollBar : MonoBehaviour
{
    public float value;
}

public class UIPanel : MonoBehaviour
{
    public Vector2 clipOffset;
}

public class UIButton : MonoBehaviour { }

/// <summary>A started scroll moves its panel's clipOffset every frame until ResetScroll.</summary>
public class UIScrollView : MonoBehaviour
{
    float step;

    public void MoveUpScroll(float speed = 10f) { step = speed; }
    public void MoveDownScroll(float speed = 10f) { step = -speed; }
    public void ResetScroll() { step = 0; }

    void Update()
    {
        if (step == 0) return;
        UIPanel panel = GetComponent<UIPanel>();
        panel.clipOffset = new Vector2(panel.clipOffset.x, panel.clipOffset.y + step);
    }
}

/// <summary>Moves a value to its target over the given seconds of real time, as NGUI's tweens ignore timeScale.</summary>
public abstract class UITweener : MonoBehaviour
{
    Vector3 from, to;
    float duration, elapsed;
    bool running;

    /// <summary>Moves the object's value to the target; a new Begin on the object replaces the old one.</summary>
    protected static T Begin<T>(GameObject go, float seconds, Vector3 end) where T : UITweener, new()
    {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.from = tween.value;
        tween.to = end;
        tween.duration = seconds;
        tween.elapsed = 0;
        tween.running = true;
        if (seconds <= 0) tween.Update();
        return tween;
    }

    protected void Update()
    {
        if (!running) return;
        elapsed += Host.frameSeconds;
        float t = duration <= 0 ? 1 : Mathf.Min(elapsed / duration, 1);
        value = Vector3.Lerp(from, to, t);
        if (t >= 1) running = false;
    }

    protected abstract Vector3 value { get; set; }
}

public class TweenPosition : UITweener
{
    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return Begin<TweenPosition>(go, duration, pos); }

    protected override Vector3 value { get { return transform.localPosition; } set { transform.localPosition = value; } }
}

public class TweenScale : UITweener
{
    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return Begin<TweenScale>(go, duration, scale); }

    protected override Vector3 value { get { return transform.localScale; } set { transform.localScale = value; } }
}
