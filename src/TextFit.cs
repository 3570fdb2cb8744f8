/*
 * Starts the Text at size 40, then each frame shrinks the font one point while sizeDelta.y is
 * above 8 and grows it while below -140. The object is also shown or hidden by
 * GameEvent.evtUpSkillShow.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.Events;

public class TextFit : MonoBehaviour
{
    Text text;
    RectTransform rect;

	// Use this for initialization
	void Awake ()
    {
        text = GetComponent<Text>();
        rect = GetComponent<RectTransform>();
        text.fontSize = 40;
        // The listener stays registered while the object is inactive, so a later show event can
        // reactivate it. It is removed only in OnDestroy.
        GameEvent.evtUpSkillShow.AddListener(EventUpSkillShow);
	}

	// Update is called once per frame
	void Update ()
    {
        if (rect.sizeDelta.y > 8)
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

    private void EventUpSkillShow(bool show)
    {
        if (show)
        {
            Show();
        }
        else
        {
            Hide();
        }
    }

    private void Hide()
    {
        this.gameObject.SetActive(false);
    }

    private void Show()
    {
        this.gameObject.SetActive(true);
    }

    private void OnDestroy()
    {
        GameEvent.evtUpSkillShow.RemoveListener(EventUpSkillShow);
    }
}
