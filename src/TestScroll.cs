/*
 * Scrolls the attached ScrollRect slowly from top to bottom and wraps back to the top, until a
 * pointer press on this object clears isMove.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TestScroll : MonoBehaviour 
{
    ScrollRect rect;
   /// <summary>
   /// Static, so a press on any instance stops every instance, and any instance's Start turns them
   /// all back on.
   /// </summary>
   public static bool isMove ;
	// Use this for initialization
	void Start () 
    {
        isMove = true;
        rect = GetComponent<ScrollRect>();
        rect.verticalNormalizedPosition = 1.0f;
        Singleton<TjTools>.Instance.AddEventTrigger( transform, EventTriggerType.PointerDown, ( data ) => 
        {
            isMove = false;
            return;
        } );
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (isMove)
        {
            ScrollValue();
        }
    }

    void ScrollValue()
    {
        if (rect.verticalNormalizedPosition <=0)
        {
            rect.verticalNormalizedPosition = 1.0f;
        }
        // At 0.05 per second, one pass from 1 down to 0 takes about 20 seconds.
        rect.verticalNormalizedPosition = rect.verticalNormalizedPosition-0.05f * Time.deltaTime;
    }
}
