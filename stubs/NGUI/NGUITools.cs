/*
 * Stand-in of NGUITools, UIEventListener, NGUIDebug and the input controls that the scene bridges
 * hold: a plain replacement written from the game's calls.
 */
using UnityEngine;

public static class NGUITools
{
    /// <summary>A new child GameObject on the parent's layer, carrying T.</summary>
    public static T AddChild<T>(GameObject parent) where T : Component
    {
        GameObject go = new GameObject();
        go.name = typeof(T).Name;
        go.layer = parent.layer;
        go.transform.parent = parent.transform;
        return go.AddComponent<T>();
    }

    public static T AddWidget<T>(GameObject go, int depth) where T : UIWidget
    {
        T widget = AddChild<T>(go);
        widget.depth = depth;
        return widget;
    }

    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        return go.AddComponent<BoxCollider>();
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    /// <summary>The object's listener, added the first time.</summary>
    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        if (listener == null)
        {
            listener = go.AddComponent<UIEventListener>();
        }
        return listener;
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}

public static class NGUIDebug
{
    public static void Log(params object[] objs)
    {
        Debug.Log(string.Join(" ", objs));
    }
}

public class UISlider : MonoBehaviour
{
}

public class UIInput : MonoBehaviour
{
}

public class UICheckbox : MonoBehaviour
{
}
