/*
 * A button of a background sprite and a centred label. Values set before Start are kept, and Start
 * builds the widgets from them. A click calls onClick with the button's GameObject.
 */
using UnityEngine;

public class ButtonC : MonoBehaviour
{
    public UIAtlas atlas;
    public UILabel label;
    public UIEventListener.VoidDelegate onClick;

    private UISprite bg;
    private BoxCollider box;
    private string text = string.Empty;
    /// <summary>
    /// Start uses these defaults when no size or font size was set before it.
    /// </summary>
    private int w = 85;
    private int h = 45;
    private int fontSize = 18;
    private int depth = 0;

    void Start()
    {
        bg = UICreateC.createUISprite(gameObject, StyleC.getValue("Button", "upSkin"), 0, 0, null, atlas);
        bg.name = "bg";
        // The label covers the whole button and takes the stored font size, so a FontSize set
        // before Start still applies.
        label = UICreateC.createNormalLabel(gameObject, text, 0, 0, w, h, fontSize);
        label.name = "label";
        label.pivot = UIWidget.Pivot.Center;
        label.alignment = NGUIText.Alignment.Center;
        box = gameObject.AddComponent<BoxCollider>();
        // These are re-applied now that the widgets exist, which sizes the collider and stacks the
        // label over the background.
        setSize(w, h);
        setDepth(depth);
    }

    public void setText(string text)
    {
        this.text = text;
        if (label != null)
        {
            label.text = text;
        }
    }

    public void setSize(int w, int h)
    {
        this.w = w;
        this.h = h;
        // bg is null until Start has run, and until then only the stored values change. Start
        // makes the label and collider along with bg, so this one check covers all three.
        if (bg != null)
        {
            bg.SetDimensions(w, h);
            label.SetDimensions(w, h);
            box.size = new Vector3(w, h, 0f);
        }
    }

    public void setLocation(float x, float y, float z = 0)
    {
        transform.localPosition = new Vector3(x, y, z);
    }

    public int FontSize
    {
        get { return fontSize; }
        set
        {
            fontSize = value;
            if (label != null)
            {
                label.fontSize = value;
            }
        }
    }

    public void setDepth(int depth)
    {
        this.depth = depth;
        if (bg != null)
        {
            bg.depth = depth;
            label.depth = depth + 1;
        }
    }

    /// <summary>
    /// This runs when the object is clicked, and does nothing if no onClick is set.
    /// </summary>
    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
