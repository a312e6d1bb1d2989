/*
 * Holds only a singleton accessor: Instance returns the cached component, else the first
 * ComboPoints in the scene, else one added to a new GameObject.
 */
using UnityEngine;
using UnityEngine.UI;


public class ComboPoints : MonoBehaviour {

    private static ComboPoints instance;

    internal static ComboPoints Instance {
        get {
            if (instance != null) return instance;
            instance = FindObjectOfType(typeof(ComboPoints)) as ComboPoints;
            if (instance != null)
                return instance;
            GameObject obj = new GameObject("ComboPoints");
            instance = obj.AddComponent<ComboPoints>();
            return instance;
        }
    }
}
