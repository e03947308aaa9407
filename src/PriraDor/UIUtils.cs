using UnityEngine;

namespace PriraDor {
public class UIUtils {
    /// <summary>
    /// Makes an instance of the prefab `name` from Resources and stores its T component; the flags
    /// keep it across scene loads and make sure it is active.
    /// </summary>
    public static void LoadPrefab<T> (ref T instance, string name, bool dontDestroyOnLoad, bool active) where T : Component {
        GameObject obj = (GameObject)Object.Instantiate (Resources.Load (name));
        obj.name = name;
        if (dontDestroyOnLoad) {
            Object.DontDestroyOnLoad (obj);
        }
        if (active) {
            obj.SetActive (true);
        }
        instance = obj.GetComponent<T> ();
    }
}
}
