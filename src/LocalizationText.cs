/*
 * Translates the text already on the same object at scene start: the current string of a TextMesh
 * and of a UI Text each serves as a key for Localizator, and is replaced only when the lookup
 * returns a non-empty value.
 */
using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

public class LocalizationText : MonoBehaviour
{
    private TextMesh text;
    private void Awake()
    {

    }
    void Start()
    {
        text = GetComponent<TextMesh>();
        string lozStr = string.Empty;
        if (text != null)
        {
            lozStr = Localizator.instance.GetText(text.text);
            if(!string.IsNullOrEmpty(lozStr))
                text.text = lozStr;
        }

        Text txt = GetComponent<Text>();
        if (txt != null)
        {
            lozStr = Localizator.instance.GetText(txt.text);
            if (!string.IsNullOrEmpty(lozStr))
                txt.text = lozStr;
        }        
    }
}
