/*
 * Base of every test class here: the constructor resets the player and the static settings the
 * tests change and starts collecting log messages, and Dispose stops it. Parallel runs are off
 * because those settings are static and shared.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene with the shared settings as the game starts them.</summary>
public abstract class SceneTest : IDisposable
{
    protected readonly List<string> logs = new List<string>();

    protected SceneTest()
    {
        Player.Reset();
        Application.platform = RuntimePlatform.WindowsPlayer;
        Screen.SetResolution(1136, 640, true);
        MapConfigC.V_width = MapConfigC.DEFAULT_WIDTH;
        MapConfigC.V_height = MapConfigC.DEFAULT_HEIGHT;
        LoadingScreenC.isShow = false;
        MyUISettingsC.atlas = MyUISettingsC.atlas2 = MyUISettingsC.atlas3 = MyUISettingsC.atlas4 = MyUISettingsC.atlasAutoUpdate = null;
        SceneData.assembly = null;
        UrlManagerC.serverRes = false;
        // Removed in Dispose, so a later test's messages never reach this list.
        Application.logMessageReceived += OnLog;
    }

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
    }

    private void OnLog(string message, string stackTrace, LogType type)
    {
        logs.Add(message);
    }

    /// <summary>ROOT/Camera/Anchor, as the launcher's scenes hold it.</summary>
    protected static GameObject Anchor(string root)
    {
        GameObject parent = null;
        // Each new object is parented to the one before, and the innermost is returned:
        // Anchor("AutoUpdate") gives AutoUpdate/Camera/Anchor.
        foreach (string name in new[] { root, "Camera", "Anchor" })
        {
            GameObject go = new GameObject { name = name };
            go.transform.parent = parent == null ? null : parent.transform;
            parent = go;
        }
        return parent;
    }

    protected static UIAtlas Atlas(params UISpriteData[] sprites)
    {
        UIAtlas atlas = new GameObject().AddComponent<UIAtlas>();
        atlas.spriteList.AddRange(sprites);
        return atlas;
    }

    protected static T Find<T>(string path) where T : Component
    {
        // GameObject.Find gives null for a missing path, so GetComponent then throws and the test
        // fails at the lookup.
        return GameObject.Find(path).GetComponent<T>();
    }
}
