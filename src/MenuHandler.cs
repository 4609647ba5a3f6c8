/*
 * On start, gets one Android package's launch intent through the Unity player's current activity.
 * If an intent is found, it starts that app, finishes this task and quits. Otherwise it writes a
 * message to two text fields. Pressing Escape instead spawns a shell that runs a root command
 * asking Android to shut down, then logs the command's error and output.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.SceneManagement;
using Debug = UnityEngine.Debug;
using UnityEngine.UI;

public class MenuHandler : MonoBehaviour
{

    private string startversionnumber = "20191001";
    public Text TopText;
    public Text BottomText;
    public Text EvdatroText;


    // Use this for initialization
    void Start()
    {
        StartEvdatro();

    }


    // Update is called once per frame
    void Update()
    {
        // On Android, Unity reports the back button as Escape, so pressing back also requests a
        // shutdown.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            shutdownEvdatro();
        }

    }



    public void shutdownEvdatro()
    {

        Debug.Log("MenuHandler -> start process: shutdown evdatro");

        ProcessStartInfo process_start_info = new ProcessStartInfo("sh");


        process_start_info.CreateNoWindow = true;
        process_start_info.UseShellExecute = false;
        process_start_info.RedirectStandardInput = true;
        process_start_info.RedirectStandardOutput = true;
        process_start_info.RedirectStandardError = true;


        Process process = new Process();
        process.StartInfo = process_start_info;
        process.Start();

        // The request runs through su, so it only succeeds on a device that grants root to this
        // app.
        process.StandardInput.WriteLine("su -c 'am start -a android.intent.action.ACTION_REQUEST_SHUTDOWN --ez KEY_CONFIRM true --activity-clear-task'");

        // Closing standard input ends sh's input, so the shell exits after this one command and
        // the reads below can finish.
        process.StandardInput.Close();

        Debug.Log("MenuHandler -> process error: " + process.StandardError.ReadToEnd());

        Debug.Log("MenuHandler ->  process output: " + process.StandardOutput.ReadToEnd());

        process.WaitForExit();

        process.Close();

    }


    public void StartEvdatro()
    {

        Debug.Log("MenuHandler -> StartEvdatro()");


        // only target the evdatro app
        string package_name = "com.evdatro.evdatro";


        // Error stays false only when a launch intent came back and no Java exception was thrown.
        bool error = false;

        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");

        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");

        AndroidJavaObject packageManager = currentActivity.Call<AndroidJavaObject>("getPackageManager");

        AndroidJavaObject launchIntent = null;

        try
        {
            // check if package exists
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", package_name);

            // A null intent means the package is not installed or has no launcher activity.
            if (launchIntent == null)
            {
                error = true;
                SetText("Dit spel is niet geinstalleerd (apk).");
                Debug.Log("MenuHandler -> packageManager launchIntent == null");
            }
        }
        catch (System.Exception e)
        {
            error = true;
            Debug.Log("MenuHandler -> packageManager E: " + e);
        }



        if (error == false)
        { // start evdatro app

            // The target app is started first, then this task is finished and removed from
            // recents, and the Java handles are released before Unity quits.
            currentActivity.Call("startActivity", launchIntent);

            currentActivity.Call("finishAndRemoveTask");

            unityPlayer.Dispose();
            currentActivity.Dispose();
            packageManager.Dispose();
            launchIntent.Dispose();
            GC.Collect();

            Debug.Log("MenuHandler -> quitApplication");
            Application.Quit();

        }

    }


    public void SetText(string message)
    {
        // The same message is shown in both fields.
        TopText.text = message;
        BottomText.text = message;
    }


}
