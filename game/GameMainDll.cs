/*
 * On start, attaches the LoginAinmation2 and OutLog components, in that order.
 */
using UnityEngine;
public class GameMainDll : SceneBaseDll
{
    public override void dllHandler()
    {
        scriptNameArr = new string[] { "LoginAinmation2", "OutLog" };
        base.dllHandler();
    }

}
