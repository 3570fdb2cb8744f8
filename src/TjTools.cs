/*
 * Singleton of helpers that share no state between them. They cover a whole-second date
 * difference, EventTrigger wiring, ES2 loading with a default, sprite-aspect sizing, finding the
 * last active child, an underscore underline and placing UI over a world point. The sp, bounds,
 * length, wight and scal fields are scratch values for the two SetTextureFit overloads and are
 * overwritten on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;
using DG.Tweening;
using UnityEngine.EventSystems;

public class TjTools : Singleton<TjTools>
{
    TjTools() { }


    /// <summary>
    /// 获得两个时间的时间戳差值(秒)
    /// </summary>
    /// <param name="startTime"></param>
    /// <param name="endTime"></param>
    /// <returns></returns>
    public float GetSeconds(DateTime startTime, DateTime endTime)
    {
        // Summing the days, hours, minutes and seconds drops fractions, so 90.7 s returns 90. A
        // startTime later than endTime gives a negative result.
        TimeSpan timeSpan = new TimeSpan(endTime.Ticks - startTime.Ticks);
        return timeSpan.Seconds + (timeSpan.Minutes * 60) + (timeSpan.Hours * 60 * 60) + (timeSpan.Days * 24 * 60 * 60);

    }

    Sprite sp;
    Bounds bounds;
    float length;
    float wight;
    float scal;
    /// <summary>
    /// 给对象添加点击事件
    /// </summary>
    /// <param name="insObject"></param>
    /// <param name="eventType"></param>
    /// <param name="myFunction"></param>
    public void AddEventTrigger(Transform insObject, EventTriggerType eventType, UnityAction<BaseEventData> myFunction)
    {
        // The target must already carry an EventTrigger. Each call appends a new entry, so
        // registering twice fires the callback twice.
        EventTrigger myTrigger = insObject.GetComponent<EventTrigger>();
        EventTrigger.Entry myEntry = new EventTrigger.Entry();

        myEntry.eventID = eventType;
        myEntry.callback.AddListener(myFunction);

        myTrigger.triggers.Add(myEntry);
    }

    /// <summary>
    /// 读取ES2
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key">键值</param>
    /// <param name="defaultValue">默认值</param>
    /// <returns></returns>
    public T LoadES2<T>(string key, T defaultValue = default(T)) {
        // Returns defaultValue only when the key has never been saved. A stored value, even a
        // default one, is returned as loaded.
        if (ES2.Exists(key)) {
            return ES2.Load<T>(key);
        }
        else {
            return defaultValue;
        }
    }

    /// <summary>
    /// Sprite bounds are multiplied by 100, and the smaller of the two box-to-sprite ratios is
    /// used, so the result fits inside the box with the sprite's aspect ratio. Example: a 2×1
    /// sprite gives 200×100; a 100×100 box gives ratios 0.5 and 1, so 100×50.
    /// </summary>
    public void SetTextureFit(RectTransform traget, Vector2 tragetScal)
    {
        sp = traget.GetComponent<Image>().sprite;

        bounds = sp.bounds;

        length = (bounds.max.x - bounds.min.x) * 100;
        wight = (bounds.max.y - bounds.min.y) * 100;

        scal = 0;

        if (tragetScal.x/length<tragetScal.y/wight)
        {
            scal = tragetScal.x / length;
        }
        else
        {
            scal = tragetScal.y / wight;
        }

        traget.sizeDelta = new Vector2(length*scal,wight*scal);
    }

    /// <summary>
    /// Same fitting as the RectTransform overload, reading the sprite straight from the Image.
    /// </summary>
    public void SetTextureFit(Image traget, Vector2 tragetScal)
    {
        sp = traget.sprite;

        bounds = sp.bounds;

        length = (bounds.max.x - bounds.min.x) * 100;
        wight = (bounds.max.y - bounds.min.y) * 100;

        scal = 0;

        if (tragetScal.x / length < tragetScal.y / wight)
        {
            scal = tragetScal.x / length;
        }
        else
        {
            scal = tragetScal.y / wight;
        }

        traget.GetComponent<RectTransform>().sizeDelta = new Vector2(length * scal, wight * scal);
    }


    /// <summary>
    /// 获得父物体下最后一个子物体
    /// </summary>
    /// <param name="parentTf"></param>
    /// <returns></returns>
    public Transform GetLastChildInScenes(Transform parentTf)
    {
        // Later active children overwrite earlier ones, so inactive trailing children are skipped.
        // Null is returned when no child is active.
        Transform tf = null;

        for (int i = 0; i < parentTf.childCount; i++)
        {
            if (parentTf.GetChild(i).gameObject.activeInHierarchy)
            {
                tf = parentTf.GetChild(i);
            }
        }
        return tf;
    }

    /// <summary>
    /// 创建下划线
    /// </summary>
    /// <param name="text"></param>
    public Text CreateLink(Text text, UnityAction onClickBtn = null)
    {

        // The clone is made a child stretched over the original and filled with underscores to
        // about its width. Example: text width 120 and underscore width 10 round to 12
        // underscores.
        if (text == null)
        {
            return null;
        }


        Text underline = UnityEngine.Object.Instantiate<Text>(text);

        underline.name = "Underline";

        underline.transform.SetParent(text.transform);

        RectTransform rect = underline.rectTransform;

        rect.anchoredPosition3D = Vector3.zero;
        rect.offsetMax = Vector2.zero;
        rect.offsetMin = Vector2.zero;
        rect.anchorMax = Vector2.one;
        rect.anchorMin = Vector2.zero;

        underline.text = "_";

        float preferred_width = underline.preferredWidth;
        Debug.Log(preferred_width);
        float text_preferred_width = text.preferredWidth;
        Debug.Log(text_preferred_width);
        int underscoreCount = (int)Mathf.Round((text_preferred_width / preferred_width));
        Debug.Log(underscoreCount);
        // Starts at 1 because the clone already holds one underscore.
        for (int i = 1; i < underscoreCount; i++)
        {
            underline.text += "_";
        }

        if (onClickBtn != null)
        {
            //给Text添加一个Button组件
            Button btn = text.gameObject.AddComponent<Button>();

            btn.onClick.AddListener(onClickBtn);
        }
        return underline;
    }


    /// <summary>
    /// 3D世界坐标转换为UI坐标
    /// </summary>
    /// <param name="traget">3D物体</param>
    /// <param name="ui_Canvas">UI_Canvas</param>
    /// <param name="UI_Camera">UICamera</param>
    /// <param name="uiRect">UIRect</param>
    public void UpdateUIPosition(Vector3 traget, GameObject ui_Canvas, Camera UI_Camera, RectTransform uiRect)
    {
        //获取物体的屏幕坐标（将3D转为2D坐标）  
        Vector2 screenPos = Camera.main.WorldToScreenPoint(traget);
        //将2D坐标转换为UGUI坐标  
        Vector2 UGUIPos;


        // The world point is projected with Camera.main, then mapped into the canvas through
        // UI_Camera. uiRect moves only when that mapping succeeds, and its local z is then reset
        // to 0.
        bool isOK = RectTransformUtility.ScreenPointToLocalPointInRectangle(ui_Canvas.transform as RectTransform, screenPos, UI_Camera, out UGUIPos);
        if (isOK)
        {
            uiRect.anchoredPosition = UGUIPos;

            Vector3 targetTf = uiRect.transform.localPosition;
            targetTf.z = 0;
            uiRect.transform.localPosition = targetTf;
        }
    }
}
