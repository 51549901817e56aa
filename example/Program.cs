/*
 * Plays the Unity player's part on the stand-ins: starts codeUpdateTest, builds the objects of the
 * AutoUpdate scene, shows the loading overlay with rising progress, hides it, and prints the log
 * and the resulting tree of objects.
 */
using System;
using UnityEngine;

public static class Program
{
    public static void Main()
    {
        // UTF-8 output lets the non-ASCII progress text below print as written.
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        // Debug.Log output reaches the console through this handler, and the stack trace and log
        // type are dropped.
        Application.logMessageReceived += (message, stackTrace, type) => Console.WriteLine("[log] " + message);
        Screen.SetResolution(1136, 640, true);

        new GameObject().AddComponent<codeUpdateTest>();
        // One frame runs Start on the new codeUpdateTest, because Player.Frame starts each
        // behaviour it has not started yet.
        Player.Frame();
        // loadedLevelName is what Application.LoadLevel recorded. If no level was asked for it is
        // null, and the line ends after the colon.
        Console.WriteLine("Level asked for: " + Application.loadedLevelName);

        GameObject root = new GameObject { name = "AutoUpdate" };
        root.AddComponent<UIRoot>();
        GameObject camera = new GameObject { name = "Camera" };
        camera.transform.parent = root.transform;
        GameObject anchor = new GameObject { name = "Anchor" };
        anchor.transform.parent = camera.transform;
        // The Camera and Anchor children exist before autoUpdateDll is added. None of root's
        // behaviours start until the first frame inside the loop below.
        root.AddComponent<autoUpdateDll>();
        MapConfigC.updateScreen();

        LoadingScreenC.getInstance().show(LoadingScreenC.BEGIN_LOAD);
        // The loop takes five steps (0, 25, 50, 75 and 100), each followed by one second of game
        // time, which Player.Run turns into 50 frames of 0.02 s.
        for (int progress = 0; progress <= 100; progress += 25)
        {
            LoadingScreenC.getInstance().setPrgress("正在检查更新..... " + progress + "%", progress);
            Player.Run(1f);
        }
        Print(root.transform, 0);

        LoadingScreenC.getInstance().hide();
        Player.Run(1f);
        Console.WriteLine("After hide:");
        Print(root.transform, 0);
    }

    /// <summary>
    /// Prints depth-first with two spaces of indent per level. It shows activeSelf, so a child of
    /// an inactive parent still reads active.
    /// </summary>
    private static void Print(Transform t, int indent)
    {
        string line = new string(' ', indent * 2) + t.name + (t.gameObject.activeSelf ? " active " : " inactive ") + t.localPosition;
        // GetComponent matches subclasses, so this also finds a UILabel, UISprite or UITexture.
        // Only the first widget of an object is described.
        UIWidget widget = t.GetComponent<UIWidget>();
        if (widget != null)
        {
            line += " size " + widget.width + "x" + widget.height + " depth " + widget.depth;
        }
        if (widget is UILabel label)
        {
            line += " text \"" + label.text + "\"";
        }
        else if (widget is UISprite sprite)
        {
            line += " sprite " + sprite.spriteName;
        }
        else if (widget is UITexture texture)
        {
            line += " picture " + (texture.mainTexture != null ? "loaded" : "not loaded");
        }
        SimpleBgC bg = t.GetComponent<SimpleBgC>();
        if (bg != null)
        {
            line += " url " + bg.Url;
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Print(t.GetChild(i), indent + 1);
        }
    }
}
