/*
 * On start, attaches GameLoader then OutLog to this game object.
 */
using UnityEngine;

public class TestMainDll : SceneBaseDll
{
    public override void dllHandler()
    {
         scriptNameArr = new string[] { "GameLoader", "OutLog" };

        base.dllHandler();
    }
}
