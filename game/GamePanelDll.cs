/*
 * On start, attaches the ServerProxy component; two panel objects are exposed for inspector
 * assignment.
 */
using UnityEngine;

public class GamePanelDll : SceneBaseDll
{
    public GameObject serverlistPanel;
    public GameObject rolePanel;
    public override void dllHandler()
    {
        scriptNameArr = new string[] { "ServerProxy" };

        base.dllHandler();
    }

}
