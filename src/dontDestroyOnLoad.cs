using UnityEngine;

/// <summary>
/// Keeps the object this is attached to alive across scene loads.
/// </summary>
public class dontDestroyOnLoad : MonoBehaviour {
    // Use this for initialization
    void Start () {
        // Runs in Start, so the object survives only loads that happen after its first frame.
        DontDestroyOnLoad(gameObject);
    }
}
