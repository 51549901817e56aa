/*
 * Stand-in of Unity's AssetBundle and of the Android bridge classes. A bundle is made from a list
 * of objects; AndroidJavaObject records what the game asks of the Android activity.
 */
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        private Object[] assets;

        public AssetBundle(params Object[] assets)
        {
            this.assets = assets;
        }

        public Object[] LoadAssetWithSubAssets(string name)
        {
            return Array.FindAll(assets, a => a.name == name);
        }

        public Object[] LoadAllAssets()
        {
            return (Object[])assets.Clone();
        }

        /// <summary>Once unloaded, the bundle holds nothing.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            assets = new Object[0];
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        /// <summary>Every field and method asked for, as "class.member".</summary>
        public static readonly List<string> asked = new List<string>();
        protected readonly string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            asked.Add(className + "." + fieldName);
            return (T)Activator.CreateInstance(typeof(T), className + "." + fieldName);
        }

        public void Call(string methodName, params object[] args)
        {
            asked.Add(className + "." + methodName);
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
