// Plays the Unity player's part from the command line: builds the two scenes (MainMenu, Interface),
// wires their buttons as the scenes do, and clicks them as lines are typed. Not the Unity player.
using System;
using System.IO;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Drives the menu and interface controllers from typed lines, pressing whichever button of the
/// current scene a line names.
/// </summary>
public static class Player
{
    public static void Main() => Run(Console.In, Console.Out);

    /// <summary>
    /// Reads until input ends or Application.Quit raises quitting; screen stays null while MainMenu
    /// is shown and holds the Interface controller once that scene loads.
    /// </summary>
    public static void Run(TextReader input, TextWriter output)
    {
        var menu = new MenuController();
        InterfaceController screen = null;
        bool quit = false;
        Action onQuit = () => quit = true;
        Action<string> onSceneLoaded = scene =>
        {
            output.WriteLine("== " + scene + " ==");
            // Any scene other than Interface sets screen back to null, so the menu commands apply
            // again.
            screen = scene == "Interface" ? OpenInterface(output) : null;
        };
        // Subscribed before LoadScene, because LoadScene raises sceneLoaded at once and the
        // MainMenu heading would otherwise never print.
        SceneManager.sceneLoaded += onSceneLoaded;
        Application.quitting += onQuit;
        try
        {
            SceneManager.LoadScene("MainMenu");
            string line;
            // quit is tested before reading, so a quit raised by Exit stops the loop without
            // taking another line.
            while (!quit && (line = input.ReadLine()) != null)
            {
                // The first tuple element is true on MainMenu; for example, "Go" typed there
                // matches no case and falls to default.
                switch ((screen == null, line))
                {
                    case (true, "Encrypt"): menu.OnEncryptButtonClicked(); break;
                    case (true, "Decrypt"): menu.OnDecryptButtonClicked(); break;
                    case (true, "Exit"): menu.OnExitButtonClicked(); break;
                    case (false, "Back"): menu.OnBackButtonClicked(); break;
                    case (false, "Go"):
                        screen.goButton.onClick.Invoke();
                        // The result is printed only if the output panel is active after the
                        // click.
                        if (screen.outputPanel.activeSelf)
                            output.WriteLine(screen.outputTitleText.text + "\n" + screen.outputText.text);
                        break;
                    case (false, "Copy"):
                        screen.copyButton.onClick.Invoke();
                        output.WriteLine("Clipboard: " + GUIUtility.systemCopyBuffer);
                        break;
                    // "message: hi" gives "hi", since 9 is the length of "message: "; likewise 5
                    // is the length of "key: ".
                    case (false, _) when line.StartsWith("message: "): screen.inputField.text = line.Substring(9); break;
                    case (false, _) when line.StartsWith("key: "): screen.keyField.text = line.Substring(5); break;
                    default: output.WriteLine("No such button here: " + line); break;
                }
            }
        }
        finally
        {
            // The events are static, so without unsubscribing a later Run would keep writing to
            // this run's output.
            SceneManager.sceneLoaded -= onSceneLoaded;
            Application.quitting -= onQuit;
        }
    }

    // The Interface scene: its fields filled, Go wired to OnGoButtonClicked, then Start() called as Unity calls it.
    private static InterfaceController OpenInterface(TextWriter output)
    {
        var screen = new InterfaceController
        {
            inputField = new TMP_InputField(), keyField = new TMP_InputField(),
            outputText = new TMP_Text(), titleLabel = new TMP_Text(), outputTitleText = new TMP_Text(),
            outputPanel = new GameObject(), goButtonText = new TMP_Text(),
            goButton = new Button(), copyButton = new Button(),
        };
        screen.goButton.onClick.AddListener(screen.OnGoButtonClicked);
        // Start is not public, so it is found by reflection; it runs after the fields are filled
        // and Go is wired.
        typeof(InterfaceController).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, null);
        // Shows the title and Go label as Start left them.
        output.WriteLine(screen.titleLabel.text + "\n[" + screen.goButtonText.text + "]");
        return screen;
    }
}
