using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;
using System;

public class UnityStoreKitMgr : MonoSingleton<UnityStoreKitMgr>
{
    bool isTiming;
    bool isArriveTime;
    bool hasShowComment;
    bool hasShowCommentToday = false;

    DateTime lastPlayTimeStoreKit;

#if UNITY_IOS
        [DllImport("__Internal")]
	    private static extern void _goComment();
#endif

    public void Init()
    {
        isTiming = false;
        isArriveTime = false;
        hasShowComment = false;

        hasShowComment = Singleton<TjTools>.Instance.LoadES2<bool>("hasShowComment", false);

        //如果已经请求过评价,则返回
        if (hasShowComment || hasShowCommentToday)
        {
            return;
        }

        lastPlayTimeStoreKit = Singleton<TjTools>.Instance.LoadES2<DateTime>("lastPlayTimeStoreKit", DateTime.Now);


        if (DateTime.Now.Year <= lastPlayTimeStoreKit.Year
            && DateTime.Now.Month <= lastPlayTimeStoreKit.Month
            && DateTime.Now.Day <= lastPlayTimeStoreKit.Day)
        {

        }
        else
        {
            isTiming = true;
        }

        if (isTiming)
        {
            StartCoroutine(Timming());
        }
    }

    IEnumerator Timming()
    {
        yield return new WaitForSeconds(5 * 60);

        isArriveTime = true;
    }

    public void GoToCommnet()
    {
        //如果已经请求过评价或已经弹过评价,就不弹
        if (isArriveTime == false || hasShowComment || hasShowCommentToday)
        {
            return;
        }
    }

    private void OnDestroy()
    {
        if (!ES2.Exists("lastPlayTimeStoreKit"))
        {
            ES2.Save(lastPlayTimeStoreKit, "lastPlayTimeStoreKit");
        }
    }

    public void GoComment()
    {
        hasShowComment = true;
        ES2.Save(hasShowComment, "hasShowComment");
        Application.OpenURL("https://play.google.com/store/apps/details?id=APP_ID_PLACEHOLDER");
    }
}
