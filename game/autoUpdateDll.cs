/*
 * On start, attaches AutoUpdate, UpdateApk and UpdateResourceToSD in order; progress bar and
 * labels are inspector-set.
 */
using UnityEngine;

public class autoUpdateDll : SceneBaseDll
{
    public UISlider progressBar;
    public UILabel proLabel;
    public UILabel currentLoadingLabel;

    public override void dllHandler()
    {
        scriptNameArr = new string[] { "AutoUpdate", "UpdateApk","UpdateResourceToSD" };
        base.dllHandler();
    }
}
