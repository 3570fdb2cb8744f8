using UnityEngine;
using UnityEngine.UI;

/// <summary>A label that shows one of several localized texts: 0 gems, 1 gold by default.</summary>
public class TextView : MonoBehaviour
{
    public Text text;
    public string[] textIds = { "52", "51" };

    public void SetCurrentID(int index)
    {
        text.text = MainMenuUICtrl.getContentTxt(textIds[index]);
    }
}
