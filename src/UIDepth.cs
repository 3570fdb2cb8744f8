/*
 * In Start, sets the draw order once. As UI, it finds or adds a Canvas with overrideSorting so
 * this subtree draws at `order` apart from its parent canvas. Otherwise it gives every Renderer in
 * itself and its children that sortingOrder. With isClick it ensures a GraphicRaycaster, since
 * graphics under a nested Canvas need one to receive clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIDepth : MonoBehaviour {

    public int order;
    public bool isClick; // 是否点击
    public bool isUI = true;

	// Use this for initialization
	void Start () {
        if (isUI)
        {
            Canvas canvas = GetComponent<Canvas>();
            if (canvas == null)
            {
                canvas = gameObject.AddComponent<Canvas>();
            }
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        else
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in renderers)
            {
                renderer.sortingOrder = order;
            }
        }

        if (isClick)
        {
           GraphicRaycaster graphicRaycaster = GetComponent<GraphicRaycaster>();
            if (graphicRaycaster == null)
            {
                graphicRaycaster = gameObject.AddComponent<GraphicRaycaster>();
            }
        }
	}
	    

}
