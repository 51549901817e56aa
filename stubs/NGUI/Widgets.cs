/*
 * Stand-in of NGUI's widgets and panels (UIWidget, UISprite, UITexture, UILabel, UIPanel, UIRoot,
 * UIAtlas): a plain replacement written from the game's calls. Widgets keep their state; nothing
 * is drawn.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public enum Scaling
    {
        Flexible,
    }

    public Scaling scalingStyle;
    public int manualHeight;
    public int minimumHeight;
    public int maximumHeight;
}

public class UIWidget : MonoBehaviour
{
    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
        BottomLeft,
        Bottom,
        BottomRight,
    }

    public int depth;
    public Pivot pivot = Pivot.Center;
    public Color color = Color.white;
    public bool autoResizeBoxCollider;

    public int width { get; private set; } = 100;
    public int height { get; private set; } = 100;

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }

    /// <summary>
    /// This body is empty in this stub, whereas NGUI's version rounds the widget's position and
    /// scale to whole pixels.
    /// </summary>
    public virtual void MakePixelPerfect()
    {
    }
}

public class UIBasicSprite : UIWidget
{
    public enum Type
    {
        Simple,
        Sliced,
        Tiled,
        Filled,
        Advanced,
    }

    public enum Flip
    {
        Nothing,
        Horizontally,
        Vertically,
        Both,
    }

    public enum AdvancedType
    {
        Invisible,
        Sliced,
        Tiled,
    }

    public Type type = Type.Simple;
    public Flip flip = Flip.Nothing;
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;

    /// <summary>Takes the sprite's size from its atlas.</summary>
    public override void MakePixelPerfect()
    {
        UISpriteData data = atlas == null ? null : atlas.GetSprite(spriteName);
        if (data != null)
        {
            SetDimensions(data.width, data.height);
        }
    }
}

public class UITexture : UIBasicSprite
{
    public Texture mainTexture;
    public Shader shader;
    public Vector4 border;
    public AdvancedType topType;
}

public class UIFont : MonoBehaviour
{
}

public static class NGUIText
{
    public enum Alignment
    {
        Automatic,
        Left,
        Center,
        Right,
        Justified,
    }
}

public class UILabel : UIWidget
{
    public enum Effect
    {
        None,
        Shadow,
        Outline,
    }

    public enum Crispness
    {
        Never,
        OnDesktop,
        Always,
    }

    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight,
    }

    public string text = string.Empty;
    public UIFont bitmapFont;
    public int fontSize = 16;
    public NGUIText.Alignment alignment;
    public Effect effectStyle;
    public Color effectColor = Color.black;
    public Crispness keepCrispWhenShrunk;
    public Overflow overflowMethod;
    public int spacingY;

    /// <summary>The label's font, a bitmap font when one is given.</summary>
    public Object ambigiousFont
    {
        get { return bitmapFont; }
        // Anything other than a UIFont becomes null in this stub. NGUI also accepts a dynamic Font
        // here, which the getter would then return.
        set { bitmapFont = value as UIFont; }
    }
}

public class UIPanel : MonoBehaviour
{
    public enum RenderQueue
    {
        Automatic,
        StartAt,
        Explicit,
    }

    public int depth;
    public float alpha = 1f;
    public RenderQueue renderQueue;
    public int startingRenderQueue = 3000;
}

public class UISpriteData
{
    public string name;
    public int width;
    public int height;
    public int borderLeft;
    public int borderRight;
    public int borderTop;
    public int borderBottom;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    /// <summary>The sprite of that name, null when the atlas does not hold it.</summary>
    public UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}
