// Stand-in for NGUI (global namespace): widgets that hold their text, sprite, colour and alpha, the
// button message, the anchor, and tweens that really run on the engine stand-in's frames. Nothing is
// drawn; the host reads the widgets.
using UnityEngine;

public class UIWidget : MonoBehaviour {
    public Color color = Color.white;

    public float alpha {
        get { return color.a; }
        set { color.a = value; }
    }
}

public class UILabel : UIWidget {
    public string text = string.Empty;
    public UIFont font;
}

public class UISprite : UIWidget {
    public string spriteName = string.Empty;

    public void MakePixelPerfect() {
    }
}

public class UIPanel : MonoBehaviour {
    public float alpha = 1f;
}

public class UIFont : MonoBehaviour {
}

public class UISlider : MonoBehaviour {
    public float sliderValue = 1f;
}

public class UIGrid : MonoBehaviour {
    public float cellWidth = 200f;
}

/// <summary>Places its object on the first frame (no layout here), then removes itself.</summary>
public class UIAnchor : MonoBehaviour {
    void Update() {
        Destroy(this);
    }
}

/// <summary>On click, while enabled, sends functionName to target, or to its own object without one.</summary>
public class UIButtonMessage : MonoBehaviour {
    public GameObject target;
    public string functionName;

    void OnClick() {
        if (enabled && !string.IsNullOrEmpty(functionName)) {
            (target != null ? target : gameObject).SendMessage(functionName, SendMessageOptions.DontRequireReceiver);
        }
    }
}

public static class NGUITools {
    public static void SetActive(GameObject go, bool state) {
        go.SetActive(state);
    }

    public static bool GetActive(GameObject go) {
        return go != null && go.activeInHierarchy;
    }
}

/// <summary>
/// Moves its factor by deltaTime/duration each frame in the play direction; at the end the value is
/// exact, the tweener disables itself and sends callWhenFinished to eventReceiver.
/// </summary>
public abstract class UITweener : MonoBehaviour {
    public enum Method {
        Linear,
        EaseInOut
    }

    public Method method = Method.Linear;
    public float duration = 1f;
    public GameObject eventReceiver;
    public string callWhenFinished;

    private float factor;
    private bool forward = true;

    void Update() {
        float step = duration > 0f ? Time.deltaTime / duration : 1f;
        factor = System.Math.Clamp(factor + (forward ? step : -step), 0f, 1f);
        Sample(method == Method.EaseInOut ? factor * factor * (3f - 2f * factor) : factor);
        if (factor == (forward ? 1f : 0f)) {
            enabled = false;
            if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished)) {
                eventReceiver.SendMessage(callWhenFinished, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    protected abstract void Sample(float f);

    /// <summary>Puts the factor at the start of the current direction.</summary>
    public void Reset() {
        factor = forward ? 0f : 1f;
    }

    /// <summary>Runs on from the current factor in the given direction.</summary>
    public void Play(bool forward) {
        this.forward = forward;
        enabled = true;
    }

    /// <summary>Gets or adds the tweener on the object and starts it from the beginning.</summary>
    protected static T Prepare<T>(GameObject go, float duration) where T : UITweener, new() {
        T tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        tween.duration = duration;
        tween.forward = true;
        tween.factor = 0f;
        tween.enabled = true;
        return tween;
    }

    protected static float Lerp(float a, float b, float f) {
        return a + (b - a) * f;
    }

    protected static Vector3 Lerp(Vector3 a, Vector3 b, float f) {
        return a + (b - a) * f;
    }
}

public class TweenPosition : UITweener {
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float f) {
        transform.localPosition = Lerp(from, to, f);
    }

    public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) {
        TweenPosition tween = Prepare<TweenPosition>(go, duration);
        tween.from = go.transform.localPosition;
        tween.to = pos;
        return tween;
    }
}

public class TweenScale : UITweener {
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    protected override void Sample(float f) {
        transform.localScale = Lerp(from, to, f);
    }

    public static TweenScale Begin(GameObject go, float duration, Vector3 scale) {
        TweenScale tween = Prepare<TweenScale>(go, duration);
        tween.from = go.transform.localScale;
        tween.to = scale;
        return tween;
    }
}

/// <summary>Drives the alpha of the object's widget, or of its panel.</summary>
public class TweenAlpha : UITweener {
    public float from = 1f;
    public float to = 1f;

    public float alpha {
        get {
            UIWidget widget = GetComponent<UIWidget>();
            UIPanel panel = GetComponent<UIPanel>();
            return widget != null ? widget.alpha : panel != null ? panel.alpha : 1f;
        }
        set {
            UIWidget widget = GetComponent<UIWidget>();
            UIPanel panel = GetComponent<UIPanel>();
            if (widget != null) {
                widget.alpha = value;
            }
            if (panel != null) {
                panel.alpha = value;
            }
        }
    }

    protected override void Sample(float f) {
        alpha = Lerp(from, to, f);
    }

    public static TweenAlpha Begin(GameObject go, float duration, float alpha) {
        TweenAlpha tween = Prepare<TweenAlpha>(go, duration);
        tween.from = tween.alpha;
        tween.to = alpha;
        return tween;
    }
}

public class TweenColor : UITweener {
    public Color from = Color.white;
    public Color to = Color.white;

    protected override void Sample(float f) {
        GetComponent<UIWidget>().color = new Color(Lerp(from.r, to.r, f), Lerp(from.g, to.g, f), Lerp(from.b, to.b, f), Lerp(from.a, to.a, f));
    }

    public static TweenColor Begin(GameObject go, float duration, Color color) {
        TweenColor tween = Prepare<TweenColor>(go, duration);
        tween.from = go.GetComponent<UIWidget>().color;
        tween.to = color;
        return tween;
    }
}
