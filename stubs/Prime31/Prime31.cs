// Stand-in for the Prime31 plug-ins' base class and helpers that the game's scripts use.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    /// <summary>Stand-in for Prime31's MonoBehaviour base for scripts that draw with the GUI.</summary>
    public class MonoBehaviourGUI : MonoBehaviour { }

    /// <summary>Stand-in for Prime31.Utils: logObject writes an object's contents to the log.</summary>
    public static class Utils
    {
        public static void logObject(object obj)
        {
            if (obj is Dictionary<string, object> d)
                foreach (var kv in d) Debug.Log(kv.Key + ": " + kv.Value);
            else
                Debug.Log(obj);
        }
    }
}
