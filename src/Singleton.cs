using UnityEngine;

/// <summary>
/// The one component of type T in the loaded scenes, found among the live objects when first asked
/// for, and found again once the one found has been destroyed (after a scene reload).
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null)
                _instance = FindObjectOfType<T>();
            return _instance;
        }
    }
}
