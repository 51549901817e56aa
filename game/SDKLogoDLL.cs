/*
 * On start, attaches the SDKLogo component to this game object.
 */
using UnityEngine;

public class SDKLogoDLL : SceneBaseDll
{
    public override void dllHandler()
    {
        scriptNameArr = new string[] { "SDKLogo" };

        base.dllHandler();
    }
}
