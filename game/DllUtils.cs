using System;
using System.Reflection;

public class DllUtils
{
    /// <summary>
    /// The type of that name among the assemblies loaded in the process, null when none holds it.
    /// </summary>
    public static Type GetClassType(string name)
    {
        foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            Type tp = asm.GetType(name);
            if (tp != null)
            {
                return tp;
            }
        }
        return null;
    }
}
