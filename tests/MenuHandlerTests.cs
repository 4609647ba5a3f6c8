using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the stand-in's static state: keep them in one class.
public class MenuHandlerTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test reads only its own output.
    /// </summary>
    readonly StringWriter log = new StringWriter();

    MenuHandler StartWith(params string[] installed)
    {
        // The package list and the quit flag are static, so a previous test's values would carry
        // over without this reset.
        AndroidJavaObject.InstalledPackages.Clear();
        AndroidJavaObject.InstalledPackages.AddRange(installed);
        Application.HasQuit = false;
        // This is redirected before Start runs, so the calls Start logs are captured.
        Console.SetOut(log);
        return Engine.StartScene();
    }

    [Fact]
    public void StartOpensTheGameAppClosesTheTaskAndQuits()
    {
        MenuHandler menu = StartWith("com.other.app", "com.evdatro.evdatro");
        Assert.Contains("startActivity com.evdatro.evdatro", log.ToString());
        Assert.Contains("finishAndRemoveTask", log.ToString());
        Assert.True(Application.HasQuit);
        Assert.Null(menu.TopText.text);
        Assert.Null(menu.BottomText.text);
    }

    [Fact]
    public void StartWithoutTheGameAppShowsTheNoticeAndStays()
    {
        MenuHandler menu = StartWith("com.other.app");
        Assert.Equal("Dit spel is niet geinstalleerd (apk).", menu.TopText.text);
        Assert.Equal(menu.TopText.text, menu.BottomText.text);
        Assert.DoesNotContain("startActivity", log.ToString());
        Assert.False(Application.HasQuit);
    }

    [Fact]
    public void EscapeShutsTheDeviceDownThroughSuAndAm()
    {
        MenuHandler menu = StartWith();
        // A frame without Escape must log nothing about shutdown.
        Engine.Frame(menu, false);
        Assert.DoesNotContain("shutdown", log.ToString());
        Engine.Frame(menu, true);
        Assert.Contains("process output: am start -a android.intent.action.ACTION_REQUEST_SHUTDOWN", log.ToString());
    }
}
