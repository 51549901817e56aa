/*
 * Base for scene behaviours that attach components by name: Start calls dllHandler, where
 * subclasses fill scriptNameArr before calling this base version.
 */
using UnityEngine;

public class SceneBaseDll : MonoBehaviour
{
    /// <summary>
    /// Must be set before base.dllHandler runs; a null array throws on Length.
    /// </summary>
    protected string[] scriptNameArr;

    void Start()
    {
        dllHandler();
    }

    public virtual void dllHandler()
    {
        // Without a loaded assembly, DllUtils resolves names and misses are logged; otherwise
        // unknown names are skipped silently.
        if (SceneData.assembly == null)
        {
            addScript();
        }
        else
        {
            addDllScript();
        }
    }

    private void addDllScript()
    {
        for (int i = 0; i < scriptNameArr.Length; i++)
        {
            string scriptName = scriptNameArr[i];
            System.Type tp = SceneData.assembly.GetType(scriptName);
            if (tp != null)
            {
                gameObject.AddComponent(tp);
            }
        }
    }

    private void addScript()
    {
        for (int i = 0; i < scriptNameArr.Length; i++)
        {
            string scriptName = scriptNameArr[i];
            System.Type tp = DllUtils.GetClassType(scriptName);
			if (tp != null)
			{
				gameObject.AddComponent(tp);
			}
			else
			{
				NGUIDebug.Log("SceneBaseDll.addScript type is null : " + scriptName);
			}
        }
    }
}
