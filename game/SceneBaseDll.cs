using UnityEngine;

public class SceneBaseDll : MonoBehaviour
{
    protected string[] scriptNameArr;

    void Start()
    {
        dllHandler();
    }

    public virtual void dllHandler()
    {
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
            string path = scriptNameArr[i];
            System.Type tp = SceneData.assembly.GetType(path);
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
            string path = scriptNameArr[i];
            System.Type tp = DllUtils.GetClassType(path);
			if (tp != null)
			{
				gameObject.AddComponent(tp);
			}
			else
			{
				NGUIDebug.Log("SceneBaseDll.addScript type is null : " + path);
			}
        }
    }
}
