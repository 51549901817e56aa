/*
 * Shared fonts and atlases of the UI. The game's loader fills them; until then they are null, and
 * the widget code falls back on other art.
 */
public class MyUISettingsC
{
    public static UIFont font;
    public static UIFont assetFont;

    public static UIAtlas atlas;
    public static UIAtlas atlas2;
    public static UIAtlas atlas3;
    public static UIAtlas atlas4;
    public static UIAtlas atlasAutoUpdate;
}
