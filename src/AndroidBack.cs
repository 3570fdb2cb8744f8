 /*
  * Treats the Escape and Backspace keys as a back button. A single persistent instance keeps a
  * stack of open panels, and each entry may carry a callback. Each press either runs the newest
  * live panel's callback or fades that panel out. When the stack is empty, a quit prompt fades in,
  * and its yes button quits the application; in build index 5, scene 0 loads instead. While the
  * prompt is open in battle, AI flags and joystick movement are off and time freezes once the fade
  * ends. Other code can take over one press through the static isBackClick flag and backEvent
  * action.
  */
 using System;
 using System.Collections;
 using System.Collections.Generic;
 using DarkTonic.MasterAudio;
 using DG.Tweening;
 using UnityEngine;
 using UnityEngine.Events;
 using UnityEngine.SceneManagement;
 using UnityEngine.UI;
 
 
 public class AndroidBack : MonoBehaviour
 
 {
    public static AndroidBack instance;

     public TextView  textView;
   public static bool isBackClick = true;
       public static Action backEvent;
     private Stack<AndroidBackEvent> uiStack;
     [SerializeField]
     private CanvasGroup backGoup;
     [SerializeField] Button noBt;
     [SerializeField] Button yesBt;
     [SerializeField] Image shadowImg;
     Tween tween;
     
       bool isStoping;
 
     void Awake ()
     {
         // A later copy destroys itself, so the first instance and its stack stay in use across
         // scene loads.
         if (instance )
         {
             Destroy(gameObject);
             return;
         }
         instance = this;
         uiStack = new Stack<AndroidBackEvent>();
         uiStack.Clear();
         Hide( backGoup );
         DontDestroyOnLoad( this );
         noBt.onClick.AddListener(() =>
         {
             Hide( backGoup );
             if (!MonoSingleton<UITweenTool>.Instance.isMain)
             {
                shadowImg.enabled = false;
             }
         });
         yesBt.onClick.AddListener(() =>
         {
             Application.Quit();
         });
         // Sends play-time events at 15, 35 and 60 seconds, because the waits of 15, 20 and 25 add
         // up. Unity's WaitForSeconds uses scaled time, so while the prompt has frozen time these
         // events are delayed.
         StartCoroutine(GameAnalystic());
     }

     IEnumerator GameAnalystic()
     {
         yield return new WaitForSeconds(15);
         GameAnalysticCtrl.Instance.GA_GameTime("15s");
         yield return new WaitForSeconds(20);
         GameAnalysticCtrl.Instance.GA_GameTime("35s");
         yield return new WaitForSeconds(25);
         GameAnalysticCtrl.Instance.GA_GameTime("60s");
     }


       void SetTime()
       {
           Time.timeScale = 0;
       }
 
     void Update ()
     {
         if (Input.GetKeyDown( KeyCode.Escape ) || Input.GetKeyDown( KeyCode.Backspace ))
         {
            
                // Ignores presses while UITweenTool's current tween is playing, so a panel that is
                // still animating is not popped.
                if (MonoSingleton<UITweenTool>.Instance.uiTween != null && MonoSingleton<UITweenTool>.Instance.uiTween.IsPlaying())
                {
                    return;
                }
                // A false flag hands exactly one press to backEvent and resets the flag. The next
                // press goes back to the stack unless other code clears the flag again.
                if (!isBackClick)
                {
                    isBackClick=true;
                    if (backEvent!=null)
                    {
                    backEvent();
                    }
                }
                else{
                  OnClickAndroidBakc();
                }
            
          
 
         }
     }
 
    /// <summary>
    /// Passing a callback makes a later press run that callback instead of hiding the panel with
    /// sound.
    /// </summary>
    public void PushBackStack(CanvasGroup group,Action callBack=null)
     {
         AndroidBackEvent back =new AndroidBackEvent( group ,callBack);

         if (back!=null)
         {
            if (!uiStack.Contains(back))
            {
                 uiStack.Push(back);
            }
           
         }
        
     }
 
     public void OnClickAndroidBakc()
     {
        if(isStoping)
        return;
         if (uiStack.Count >0)
         {
             AndroidBackEvent back = uiStack.Pop();
           
             // Drops entries whose panel was destroyed, disabled or deactivated by other means,
             // then recurses to the next entry. A stale entry therefore never uses up a press, and
             // the recursion depth is at most the stack size.
             if (back.group==null || !back.group.interactable||!back.group.gameObject.activeInHierarchy)
             {
                 OnClickAndroidBakc();
                 return;
             }
             // A callback entry is left to close its own panel; no sound or Hide happens on this
             // path.
             if (back.BackEvent!=null)
             {
                 back.BackEvent();
             }
             else
             {
                 MasterAudio.PlaySound3DAtVector3AndForget(PathManager.ButtonClickbackAudio, Vector3.zero);

                 Hide( back.group );
             }
         }
         else
         {
          MasterAudio.PlaySound3DAtVector3AndForget(PathManager.ButtonClickbackAudio, Vector3.zero,  GlobalPersistanceData.Instance.SFXVolume);


             // Pushing the prompt itself means the next press pops it and hides it through the
             // normal stack path.
             if (SceneManager.GetActiveScene().buildIndex!=5)
             {
                 Show( backGoup );
                 PushBackStack( backGoup );
               if (!MonoSingleton<UITweenTool>.Instance.isMain)
               {
                shadowImg.enabled = true;
               }
             }
             else
             {
                 SceneManager.LoadSceneAsync( 0 );
             }
          
         }
        
     // The isStoping early return skips this. On the recursive path, the inner call reaches it and
     // the outer call returns before it.
     MonoSingleton<UITweenTool>.Instance.UpdateShadow();
     }
 
 
     void Show( CanvasGroup group )
     {
         // The group becomes interactable at once, so it accepts clicks during the 0.5 s fade-in.
         tween = group.DOFade( 1f,.5f );
         group.interactable = true;
         group.blocksRaycasts = true;
         if (TestCtrl.instance!=null&&group==backGoup )
         {
              TestCtrl.instance.ai攻击 = false;
            TestCtrl.instance.ai移动 = false;
            JoystickInputSystem.noMove = true;
            // Blocks further back presses until the fade finishes (or the prompt is closed), so a
            // second press cannot pop the prompt mid-fade.
            isStoping=true;
            tween.OnComplete(() =>
            {
                Time.timeScale = 0;
                isStoping=false;
            });
         }
     }
 
   void SetTimeStop()
     {
         Time.timeScale =0 ;
     }
     void Hide( CanvasGroup group)
     {
         // The 0.5 s fade-out starts right away, but interactable and blocksRaycasts drop at once,
         // so a fading panel takes no clicks.
         MonoSingleton<UITweenTool>.Instance.UIHide(group.transform,null,true);
       
         group.DOFade( 0,0.5f );
         group.interactable = false;
         group.blocksRaycasts = false;
         // Closing the quit prompt restores AI, movement, back presses and timeScale 1 in battle;
         // other panels leave these untouched. UIHide has killed a fade still running, whose end
         // would have cleared isStoping.
         if (TestCtrl.instance!=null&&group==backGoup)
         {
         TestCtrl.instance.ai攻击 = true;
            TestCtrl.instance.ai移动 = true;
             JoystickInputSystem.noMove = false;
         Time.timeScale =1 ;
            isStoping=false;
         }
     }
 
     /// <summary>
     /// Shared scratch field that both stack-scanning methods overwrite; it holds no state between
     /// calls.
     /// </summary>
     AndroidBackEvent temp;
    public bool isOnlyMainShow()
     {
         // Returns true when every entry is destroyed, disabled, inactive, or has a name
         // containing the given marker text. Scan order does not change the result.
         AndroidBackEvent[] entries = uiStack.ToArray();
        bool onlyMain = true;
         for (int i = entries.Length; i > 0; i--)
         {
             temp = entries[i - 1];
             if ( temp.group == null || !temp.group.interactable
                                       || !temp.group.gameObject.activeInHierarchy || temp.group.name.Contains("坦克升级系统"))
             {
                 continue;
             }
            onlyMain = false;
         }
         return onlyMain;
     }


      public CanvasGroup  GetUpestPanel()
     {
         // Stack.ToArray lists the most recent push first, so this returns the newest interactable
         // panel even if it is inactive, or null when none is interactable.
         AndroidBackEvent[] entries = uiStack.ToArray();
         for (int i = 0; i < entries.Length; i++)
         {
             temp = entries[i];
             if ( temp.group == null || !temp.group.interactable )
             {
                 continue;
             }
             return  temp.group;
         }
         return null;
     }
     public void ClearStack()
     {
         // Only forgets the entries; it does not hide the panels.
         uiStack.Clear();
     }
 
 }
 
 /// <summary>
 /// Pairs a panel with an optional back callback.
 /// </summary>
 public class AndroidBackEvent
 {
     public CanvasGroup group;
     public Action BackEvent;
     public AndroidBackEvent( CanvasGroup _group,Action back )
     {
         group = _group;
        // Adding a null delegate to a null field leaves it null, so BackEvent stays null when no
        // callback is given.
        BackEvent += back ;
     }
 }
