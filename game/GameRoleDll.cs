/*
 * On start, attaches the CreateRole component; the input, button sprites, model and panel
 * references are set in the inspector.
 */
using UnityEngine;

public class GameRoleDll : SceneBaseDll
{
    public GameObject serverListPanel;
    public GameObject model;
    public UIInput txtInput;
    public UISprite btnRandom;
    public UISprite btnBack;
    public UISprite btnStart;
    public UISprite roleImg;
    public UISprite careerDesc;
    public override void dllHandler()
    {
        scriptNameArr = new string[] { "CreateRole" };
        base.dllHandler();
    }
}
