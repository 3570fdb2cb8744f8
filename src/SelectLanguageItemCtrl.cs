/*
 * Keeps a toggle in step with one Language. At start the toggle is on only if that language is
 * current. Turning it on saves that language, and turning it off changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class SelectLanguageItemCtrl : MonoBehaviour
{
    public Toggle toggle;
    public Language language;
    // Use this for initialization
    void Start()
    {
        if (GlobalPersistanceData.GetCurrentLanguage() == language)
        {
            toggle.isOn = true;
        }
        else
        {
            toggle.isOn = false;
        }
        toggle.onValueChanged.AddListener((value) =>
              {
                  if (value)
                  {
                      GlobalPersistanceData.SetCurrentLanguage(language);
                  }

              });

    }

    // Update is called once per frame
    void Update()
    {

    }
}
