/*
 * Starts the Text at size 40, then moves its font one point per frame: smaller while the
 * RectTransform's sizeDelta.y is above 8, larger while below -140.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class TextAutoFit : MonoBehaviour 
{
    Text text;
    RectTransform rect;

	// Use this for initialization
    void Awake()
    {
        text = GetComponent<Text>();
        rect = GetComponent<RectTransform>();
        text.fontSize = 40;
    }

	
	// Update is called once per frame
	void Update () 
    {
        if (rect.sizeDelta.y>8)
        {
            text.fontSize -= 1;            
        }
        else
        {
            if (rect.sizeDelta.y < -140)
            {
                text.fontSize += 1;       
            }
        }
    }
}
