/*
 * Attaches the Loginregister component to this object when the scene starts, and holds
 * inspector-set references to the login screen's UI elements.
 */
using UnityEngine;

public class GameLoginDll : SceneBaseDll
{

    public GameObject serverlistPanel;

    public UISprite loginSprite;
    public UILabel versionLabel;
    public UICheckbox chkBox;
    public UILabel lblLoginId;
    public UILabel lblPwd;

    public UILabel errorLabel;

    public static UIAtlas atlas;

    public override void dllHandler()
    {
        NGUIDebug.Log(new object[] { "==========GameLoginDll  dllHandler  00000000000000000" });
        scriptNameArr = new string[] { "Loginregister" };
        base.dllHandler();
    }

}
