// A stand-in for Unity's UnityEngine, which can't be had here: only the members that src/ calls,
// plus what the host (example/Player.cs) needs to see their effect. Not Unity itself.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;
    }

    // Writes to standard error, the player's log.
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogWarning(object message) => Console.Error.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
    }

    public static class Application
    {
        // The host listens here and quits.
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class GUIUtility
    {
        // The clipboard.
        public static string systemCopyBuffer { get; set; } = "";
    }

    public class TextEditor
    {
        public string text = "";
        private string selection = "";

        public void SelectAll() => selection = text;

        public void Copy() => GUIUtility.systemCopyBuffer = selection;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The host listens here and builds the scene of that name.
        public static event Action<string> sceneLoaded;

        public static void LoadScene(string sceneName) => sceneLoaded?.Invoke(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Button
    {
        public readonly ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            private readonly List<Action> listeners = new List<Action>();

            public void AddListener(Action call) => listeners.Add(call);

            // The host clicks the button.
            public void Invoke()
            {
                foreach (Action call in listeners.ToArray())
                    call();
            }
        }
    }
}
