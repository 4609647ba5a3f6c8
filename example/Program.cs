// The start: does the Unity engine's part and no more. Its arguments are the packages installed on the
// stand-in device; each line of standard input is a frame, with Escape down where the line is "Escape".
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

AndroidJavaObject.InstalledPackages.AddRange(args);
MenuHandler menu = Engine.StartScene();
Console.WriteLine("TopText: " + menu.TopText.text);
Console.WriteLine("BottomText: " + menu.BottomText.text);
string line;
while (!Application.HasQuit && (line = Console.ReadLine()) != null)
{
    Engine.Frame(menu, line == "Escape");
}

// What the scene holds, and the calls that Unity makes to its script.
public static class Engine
{
    public static MenuHandler StartScene()
    {
        MenuHandler menu = new MenuHandler { TopText = new Text(), BottomText = new Text(), EvdatroText = new Text() };
        Send(menu, "Start");
        return menu;
    }

    public static void Frame(MenuHandler menu, bool escapeDown)
    {
        Input.KeyDown = escapeDown ? KeyCode.Escape : null;
        Send(menu, "Update");
    }

    // Unity calls Start and Update by name, private as they are.
    static void Send(MonoBehaviour script, string message)
    {
        script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(script, null);
    }
}
