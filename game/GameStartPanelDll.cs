/*
 * On start, attaches StartPanel; version label and start button are inspector-set.
 */
using UnityEngine;

public class GameStartPanelDll : SceneBaseDll
{
    public UILabel lblVersion;
    public UISprite btnStart;
    public override void dllHandler()
    {
        scriptNameArr = new string[] { "StartPanel" };

        base.dllHandler();
    }
}
