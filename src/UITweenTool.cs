/*
 * Plays scale-pop open and close animations on UI panels and keeps one dimming backdrop behind the
 * top panel. UIShow and UIHide first kill the panel's tweens, then scale it and call back when
 * done. One frame later they call UpdateShadow, which acts only after Init has set isMain. It
 * fades the backdrop out when AndroidBack reports only the main screen. Otherwise it creates the
 * backdrop on first use, fades it in and reorders it under the top panel.
 */
using UnityEngine;
using HW.UI;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class UITweenTool : MonoSingleton<UITweenTool> {

    float showBigTimer = 0;
    float showSmallTimer = 0;
    WaitForSeconds showWaitTimer ;

    float hideBigTimer = 0;
    float hideSmallTimer = 0;
    WaitForSeconds hideWaitTimer;

    /// <summary>
    /// Must run before UIShow, which reads the show durations and the wait set here.
    /// </summary>
    public void Init()
    {
        isMain = true;

        showBigTimer = 0.2f;
        showSmallTimer = 0.1f;
        showWaitTimer = new WaitForSeconds(showBigTimer + showSmallTimer);


        hideBigTimer = 0.05f;
        hideSmallTimer = 0.25f;
        hideWaitTimer = new WaitForSeconds(hideBigTimer + hideSmallTimer);
    }

  

    /// <summary>
    /// Backdrop state. group is null until the first instance is made, and that null is what
    /// triggers instantiation.
    /// </summary>
    CanvasGroup group;
    Image shadowImg;

    public Tween uiTween;

    Button shadowBt;

 

    /// <summary>
    /// UI展示
    /// </summary>
    /// <param name="uiTf">UI的transform</param>
    public void UIShow(Transform uiTf, System.Action callBack = null, bool isAni = true)
    {
        StartCoroutine(_UIShow(uiTf, callBack, isAni));
    }

    public bool isMain=false;
    public bool isPlayingAni;

    private IEnumerator _UIShow(Transform uiTf, System.Action callBack = null, bool isAni = true)
    {
        //进来要把这个界面相关的动画杀死  
        uiTf.DOKill();
        // The panel's CanvasGroup tweens are killed as well, so an older fade cannot change alpha
        // during this animation.
        if (uiTf.GetComponent<CanvasGroup>() != null)
        {
            uiTf.GetComponent<CanvasGroup>().DOKill();
        }

       
        if (isAni)
        {
            uiTf.localScale = Vector3.one * 0.8f;
            // Grows from 0.8 to 1.2 in 0.2 s, then settles to 1 in 0.1 s; tfUiTween holds only the
            // first stage.
            tfUiTween = uiTf.DOScale(1.2f, showBigTimer);

            tfUiTween.OnComplete(delegate()
            {
                uiTf.DOScale(1f, showSmallTimer).OnComplete(() => {
                    if (callBack != null)
                    {
                        callBack();
                    }
                });
            });
        }
        else
        {
            uiTf.localScale = Vector3.one;
            if (callBack != null)
            {
                callBack();
            }

           
        }

        // Yielding a plain value waits one frame, so UpdateShadow runs on the next frame.
        yield return 2;

        UpdateShadow();

        yield return showWaitTimer;
    }

    public Tween tfUiTween;

    /// <summary>
    /// UI隐藏
    /// </summary>
    /// <param name="uiTf">UI的transform</param>
    public void UIHide(Transform uiTf, System.Action callBack = null, bool isAni = true)
    {
        StartCoroutine(_UIHide(uiTf, callBack, isAni));
    }

    private IEnumerator _UIHide(Transform uiTf, System.Action callBack = null, bool isAni = true)
    {
        //进来要把这个界面相关的动画杀死  
        uiTf.DOKill();
        if (uiTf.GetComponent<CanvasGroup>() != null)
        {
            uiTf.GetComponent<CanvasGroup>().DOKill();
        }

        if (isAni)
        {
            uiTf.localScale = Vector3.one;
            // Hide pops from 1 to 1.2 in 0.25 s, then shrinks to 0 in another 0.25 s before the
            // callback.
            uiTween = uiTf.DOScale(1.2f, 0.25f);
           
            uiTween.OnComplete(delegate()
            {
                uiTf.DOScale(0, 0.25f).OnComplete(() => {
                    if (callBack != null)
                    {
                        callBack();
                    }
                });
            });

        }
        else
        {
            // Without animation the panel collapses at once, and the callback runs in this same
            // frame.
            uiTf.localScale = Vector3.zero;
            if (callBack != null)
            {
                callBack();
            }

        }
        yield return 2;

        UpdateShadow();
    }

    public void playAnimation(Animation anim,string animationStr, System.Action actionCallBack = null, float speed = 1)
    {
        Debug.Log("播放动画："+ animationStr);
        // Stopping first makes Play restart the clip from the beginning; the speed is set on that
        // clip's state.
        anim.Stop();
        anim[animationStr].speed = speed;
        anim.Play(animationStr);
        if (actionCallBack != null)
        {
            StartCoroutine(waitingEndCallBack(anim, animationStr,actionCallBack));
        }
    }

    public IEnumerator waitingEndCallBack(Animation anim,string animationStr, System.Action actionCallBack)
    {
        // Polls each frame until the Animation stops playing, then calls back once.
        while(anim.isPlaying)
        {
            yield return null;
        }

        actionCallBack();

    }

    public void UpdateShadow()
    {
        if (!isMain)
        {
            return;
        }

        //如果是只有主界面在显示,直接取消遮罩
        if (AndroidBack.instance.isOnlyMainShow())
        {
            // Fades out only when the backdrop exists and is shown. Afterwards the image,
            // interaction and raycast blocking are all turned off.
            if (group != null && group.interactable)
            {
                uiTween = group.DOFade(0, 0.5f);

                uiTween.OnComplete(() =>
                {
                    shadowImg.enabled = false;
                    group.interactable = false;
                    group.blocksRaycasts = false;
                });
            }
            
        }
        else
        {
          
            if (group == null)
            {
                // The instance is parented under the object named "shadowBar". shadowImg is that
                // parent's Image, not the instance's.
                GameObject go = GameObject.Instantiate(Resources.Load<GameObject>(PathManager.shadow),
                    GameObject.Find("shadowBar").transform);

                

                go.GetComponent<Button>().onClick.AddListener(() => 
                {
                    // Taps are ignored while the latest backdrop or hide tween is playing, so a
                    // tap during a fade triggers no back action.
                    if (!uiTween.IsPlaying())
                    {

                        AudioSource.PlayClipAtPoint(Resources.Load<AudioClip>(PathManager.ButtonClickbackAudio),
                            Vector3.zero, GlobalPersistanceData.Instance.SFXVolume * 3f);
                        AndroidBack.instance.OnClickAndroidBakc();
                    }
                });

                shadowBt = go.GetComponent<Button>();

                group = go.GetComponent<CanvasGroup>();

                group.alpha = 0;

                shadowImg = GameObject.Find("shadowBar").GetComponent<Image>();

            }
          
            // A fade-out still running would hide the backdrop again when it ends; the image it
            // disabled is shown again.
            group.DOKill();
            shadowImg.enabled = true;
            group.interactable = true;
            group.blocksRaycasts = true;
            // The backdrop's button is re-enabled only once the fade-in finishes.
            uiTween = group.DOFade(1, 0.5f);
            uiTween.OnComplete(()=> 
            {
                shadowBt.enabled = true;
            });

            // A panel named "NetWork" puts the backdrop last among its siblings. For other panels,
            // the backdrop goes last first, so the panel's index is read after the backdrop has
            // left its old slot. The backdrop then lands directly before that panel when they
            // share a parent.
            if (AndroidBack.instance.GetUpestPanel() != null)
            {
                if (AndroidBack.instance.GetUpestPanel().gameObject.name == "NetWork")
                {
                    this.shadowImg.transform.SetAsLastSibling();
                }
                else
                {
                    this.shadowImg.transform.SetAsLastSibling();

                    this.shadowImg.transform.SetSiblingIndex(AndroidBack.instance.GetUpestPanel().transform.GetSiblingIndex());
                }
            }
        }
    }

  
}
