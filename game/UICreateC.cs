/*
 * Builds UI widgets in code and parents each one under a given GameObject. Most factories go
 * through createGameObject, which instantiates the "testGameObject" prefab from Resources, copies
 * the parent's layer and resets the local transform; then one widget is attached and given fixed
 * style defaults. createSimpleBgC and createButton instead start from a bare new GameObject and
 * let the attached component size and place itself. The sprite and label factories read the shared
 * atlases and font from MyUISettingsC, so those must be set before these calls.
 */
using UnityEngine;

public class UICreateC
{
    public UICreateC()
    {
    }
    /// <summary>
    /// The rotation and scale are reset after parenting, so the new child does not keep a transform
    /// from the prefab. The layer is copied from p so the child renders on the same layer as its
    /// parent.
    /// </summary>
    public static GameObject createGameObject(GameObject p, float x=0, float y=0, float z=0)
	{
        GameObject go = Object.Instantiate(Resources.Load("testGameObject")) as GameObject;		
		go.name = "gameObject";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
	}
    /// <summary>
    /// When no atlas is passed, the four shared atlases are searched in order and the first one
    /// that holds spriteName is used. If none of them has it, the sprite is still created, with a
    /// null atlas.
    /// </summary>
    public static UISprite createUISprite(GameObject p, string spriteName, float x=0, float y=0, UIEventListener.VoidDelegate onClick = null, UIAtlas atlas = null)
    {
        if (atlas == null)
        {
            if (null != MyUISettingsC.atlas && MyUISettingsC.atlas.GetSprite(spriteName) != null)
            {
                atlas = MyUISettingsC.atlas;
            }
            else if (null != MyUISettingsC.atlas2 && MyUISettingsC.atlas2.GetSprite(spriteName) != null)
            {
                atlas = MyUISettingsC.atlas2;
            }
            else if (null != MyUISettingsC.atlas3 && MyUISettingsC.atlas3.GetSprite(spriteName) != null)
            {
                atlas = MyUISettingsC.atlas3;
            }
            else if (null != MyUISettingsC.atlas4 && MyUISettingsC.atlas4.GetSprite(spriteName) != null)
            {
                atlas = MyUISettingsC.atlas4;
            }
        }
        GameObject g = createGameObject(p, x, y);
        UISprite spr = g.AddComponent<UISprite>();
        if (null != atlas)
        {
            UISpriteData spriteData = atlas.GetSprite(spriteName);
            if (spriteData != null)
            {
                // A nonzero border on any side marks a nine-slice sprite. For example, borderLeft
                // 4 with the other borders at 0 is enough to switch the sprite to Sliced.
                if (0 != spriteData.borderBottom || 0 != spriteData.borderTop || 0 != spriteData.borderLeft || 0 != spriteData.borderRight)
                {
                    spr.type = UIBasicSprite.Type.Sliced;
                }
            }
        }
        spr.depth = 0;
        spr.name = "UISprite";
        spr.atlas = atlas;
        spr.spriteName = spriteName;
        // Sizing has to run before the collider is added, because the collider takes its size from
        // the resulting width and height.
        spr.MakePixelPerfect();
        if (null != onClick)
        {
            UIEventListener listener = UIEventListener.Get(spr.gameObject);
            listener.onClick = onClick;
            // The collider is what lets the click listener receive input. autoResizeBoxCollider
            // keeps the collider matching the sprite if the sprite is resized later.
            BoxCollider sc = spr.gameObject.AddComponent<BoxCollider>();
            sc.size = new Vector3(spr.width, spr.height);
            spr.autoResizeBoxCollider = true;
        }
        return spr;
    }
    //创建一个组件
    public static T create<T>(GameObject p, float x = 0, float y = 0, float z = 0) where T : Component
	{		
		// Only x and y are passed, so the child starts at local z 0.
		GameObject go = createGameObject(p, x,y);
		T comp = go.AddComponent<T>();
        return comp;
	}
    /// <summary>
    /// A left pivot with ResizeFreely makes the label grow rightward to fit its text, so w and h
    /// are only starting dimensions.
    /// </summary>
    public static UILabel createLabel(GameObject p, string lab = "label", int x=0, int y=0, int w=100, int h=30)
    {
        UILabel ul = createGameObject(p, x, y).AddComponent<UILabel>();
        ul.bitmapFont = MyUISettingsC.font;
        ul.text = lab;
        ul.color = Color.white;
        ul.depth = 1;
        ul.pivot = UIWidget.Pivot.Left;
        ul.keepCrispWhenShrunk = UILabel.Crispness.Never;
        ul.transform.localScale = Vector3.one;
        ul.overflowMethod = UILabel.Overflow.ResizeFreely;
        ul.effectStyle = UILabel.Effect.Shadow;
        ul.effectColor = new Color(0, 0, 0, 255);
        ul.SetDimensions(w, h);
        ul.transform.localPosition = new Vector3(x, y, 0);
        return ul;
    }
    /// <summary>
    /// Unlike createLabel, this anchors the label at its top-left corner and shrinks the text to
    /// fit the w by h box. It uses no shadow and takes a font size.
    /// </summary>
    public static UILabel createNormalLabel(GameObject p, string lab = "label", int x = 0, int y = 0, int w = 100, int h = 30, int fontSize=20)
    {
        UILabel ul = createGameObject(p, x, y).AddComponent<UILabel>();
        ul.bitmapFont = MyUISettingsC.font;
        ul.text = lab;
        ul.color = Color.white;
        ul.depth = 1;
        ul.pivot = UIWidget.Pivot.TopLeft;
        ul.keepCrispWhenShrunk = UILabel.Crispness.Never;
        ul.transform.localScale = Vector3.one;
        ul.overflowMethod = UILabel.Overflow.ShrinkContent;
        ul.SetDimensions(w, h);
        ul.fontSize = fontSize;
        ul.transform.localPosition = new Vector3(x, y, 0);
        return ul;
    }
    /// <summary>
    /// setSize and setLocation on the component handle placement, so no transform reset is done
    /// here.
    /// </summary>
    public static SimpleBgC createSimpleBgC(GameObject p, string url="", int x = 0, int y = 0, int w = 10, int h = 10, float z = 0)
    {
        GameObject bg = new GameObject();
        SimpleBgC bgC = bg.AddComponent<SimpleBgC>();
        bg.name = "bg";
        bg.layer = p.layer;
        bg.transform.parent = p.transform;
        bgC.setSize(w, h);
        bgC.Url = url;
        bgC.setLocation(x, y, z);
        return bgC;
    }
    /// <summary>
    /// Matches createLabel except that the text is black and has no shadow effect.
    /// </summary>
    public static UILabel createBlackLabel(GameObject p, string lab = "label", int x = 0, int y = 0, int w = 100, int h = 30)
    {
        UILabel ul = createGameObject(p, x, y).AddComponent<UILabel>();
        ul.bitmapFont = MyUISettingsC.font;
        ul.text = lab;
        ul.color = new Color32(0, 0, 0, 255);
        ul.depth = 1;
        ul.pivot = UIWidget.Pivot.Left;
        ul.keepCrispWhenShrunk = UILabel.Crispness.Never;
        ul.transform.localScale = Vector3.one;
        ul.overflowMethod = UILabel.Overflow.ResizeFreely;

        ul.SetDimensions(w, h);
        ul.transform.localPosition = new Vector3(x, y, 0);
        return ul;
    }
    /// <summary>
    /// The button's local z is always -10, whatever the caller passes, while x and y come from the
    /// arguments.
    /// </summary>
    public static ButtonC createButton(GameObject p, string lab = "button", int x = 0, int y = 0, int w = 85, int h = 45, int fontSize = 18)
    {
        GameObject go = new GameObject();
        ButtonC b = go.AddComponent<ButtonC>();
        go.name = "mybutton";
        go.layer = p.layer;
        go.transform.parent = p.transform;
        b.setText(lab);
        b.setSize(w, h);
        b.setLocation(x, y, -10);
        b.FontSize = fontSize;
        return b;
    }
}
