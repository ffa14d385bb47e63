using UnityEngine;

/// <summary>
/// A flag kept in PlayerPrefs under its tag, 1 or 0.
/// </summary>
public class PrefsBool
{
    private string tag;
    private bool defaultValue;

    public PrefsBool(string tag, bool defaultValue)
    {
        this.tag = tag;
        this.defaultValue = defaultValue;
    }

    public bool bValue
    {
        get
        {
            return PlayerPrefs.GetInt(tag, defaultValue ? 1 : 0) == 1;
        }
        set
        {
            PlayerPrefs.SetInt(tag, value ? 1 : 0);
        }
    }
}
