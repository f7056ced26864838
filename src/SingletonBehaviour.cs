using UnityEngine;

/// <summary>
/// Our base class for all MonoBehaviours that want to be "Singleton".
/// </summary>
public class SingletonBehaviour<T> : MonoBehaviour
                                     where T : MonoBehaviour {

    /// <summary>
    /// Cached after the first successful lookup; a destroyed object compares equal to null under
    /// Unity, which triggers a new search.
    /// </summary>
    protected static T instance;
    /// <summary>
    /// Gets the instance of the class T unheritated from SingletonBehaviour.
    /// </summary>
    /// <value>The instance.</value>
    public static T Instance {
        get {
            if (instance == null) {
                // FindObjectOfType scans the scene, so the cost is paid on each access while no
                // instance exists.
                instance = (T) FindObjectOfType(typeof(T));
                if (instance == null) {
                    // Logs and returns null instead of throwing; callers must handle null.
                    Debug.LogError("An instance of " + typeof(T) + 
                                 " is needed in the scene, but there is none.");
                }
            }
            return instance;
        }
    }
}
