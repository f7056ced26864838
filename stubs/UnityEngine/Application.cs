// Stand-in for the Unity engine (not on this machine): Application — play/edit mode, OpenURL (printed),
// Quit (tells the host loop to stop) and scene loading from the scenes the host registered.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static bool isPlaying { get { return !Host.EditMode; } }
        public static bool isEditor { get { return false; } }
        public static string loadedLevelName { get { return Host.LoadedScene; } }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Host.QuitRequested = true;
        }

        /// <summary>Loads a registered scene over the next frames; it replaces the current one at the end of the frame
        /// in which progress has reached 0.9 and allowSceneActivation is true.</summary>
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            if (!Host.HasScene(levelName))
            {
                Debug.LogError("Level '" + levelName + "' couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            AsyncOperation op = new AsyncOperation(levelName);
            Host.s_AsyncOps.Add(op);
            return op;
        }

        /// <summary>Replaces the current scene at the end of this frame.</summary>
        public static void LoadLevel(string levelName)
        {
            AsyncOperation op = LoadLevelAsync(levelName);
            if (op != null) op.m_Progress = 0.9f;
        }
    }
}
