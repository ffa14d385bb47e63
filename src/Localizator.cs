/*
 * Keeps one localization component alive across scenes, picks a language once in Awake and answers
 * key lookups through the SmartLocalization language manager.
 */
using UnityEngine;
using SmartLocalization;

public class Localizator : MonoBehaviour
{
    public static Localizator instance;
    private LanguageManager languageManager;
    public string curLanguage = string.Empty;

    private void Awake()
    {
        // Only the first instance survives; a later copy destroys its whole GameObject before
        // touching the language manager.
        if (instance != null)
        {
            Destroy(this.gameObject);
            return;
        }

        // get the language manager
        languageManager = LanguageManager.Instance;

        // An empty inspector value falls back to the device language: Russian gives "ru", anything
        // else "en".
        if (curLanguage.Length < 1)
        {
            curLanguage = GetCurrentLanguage();
        }
        languageManager.ChangeLanguage(curLanguage);

        instance = this;
        DontDestroyOnLoad(this);
    }
    private string GetCurrentLanguage()
    {
        if(Application.systemLanguage == SystemLanguage.Russian)
        { 
            return "ru";
        }
        return "en";
    }

    public string GetText(string key)
    {
        return languageManager.GetTextValue(key);
    }
}
