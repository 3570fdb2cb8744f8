/*
 * Shows localized pop-up tips one at a time on a single persistent panel. setTips queues text IDs.
 * The head of the queue is shown at full opacity, held for two seconds, faded out and removed, and
 * then the next ID is shown. The list is the state that setTips and the fadeOut coroutine share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TipsCtrl : MonoBehaviour {
	private static TipsCtrl _instance;
	/// <summary>
	/// Created on first access from the Tips prefab in Resources and kept across scene loads.
	/// </summary>
	public static TipsCtrl instance
	{
		get{
			if(_instance == null){
				GameObject tips=GameObject.Instantiate(Resources.Load("Tips")as GameObject);
				_instance=tips.GetComponent<TipsCtrl>();
				GameObject.DontDestroyOnLoad(tips);
			}

			return _instance;
		}
	}

	public CanvasGroup _CanvasGroup;
	public Text tipsText;

	private float _time;
	public float fadeOutTime = 1.0f;

	/// <summary>
	/// Queue of pending text IDs; its head is the tip being shown.
	/// </summary>
	List<string> list=new List<string>();

	//获取多语言文字
	private string getContentTxt(string contentID)
	{
		// Reads the text entry's field for the current language; a language not listed here leaves
		// the result empty.
		string str = string.Empty;

		if (GlobalPersistanceData.GetCurrentLanguage() == Language.CNSimple)
		{
			str = MyInfoData.getTextConfigure(contentID).CNSimple;
		}
		else if (GlobalPersistanceData.GetCurrentLanguage() == Language.CNTrad)
		{
			str = MyInfoData.getTextConfigure(contentID).CNTrad;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.English)
		{
			str = MyInfoData.getTextConfigure(contentID).English;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Japanese)
		{
			str = MyInfoData.getTextConfigure(contentID).Japanese;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.German)
		{
			str = MyInfoData.getTextConfigure(contentID).German;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Swedish)
		{
			str = MyInfoData.getTextConfigure(contentID).Swedish;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Danish)
		{
			str = MyInfoData.getTextConfigure(contentID).Danish;
		}else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Thai)
		{
			str = MyInfoData.getTextConfigure(contentID).Thai;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Korean)
		{
			str = MyInfoData.getTextConfigure(contentID).Korean;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Arabic)
		{
			str = MyInfoData.getTextConfigure(contentID).Arabic;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Portuguese)
		{
			str = MyInfoData.getTextConfigure(contentID).Portuguese;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.French)
		{
			str = MyInfoData.getTextConfigure(contentID).French;
		}
		else if(GlobalPersistanceData.GetCurrentLanguage() == Language.Russian)
		{
			str = MyInfoData.getTextConfigure(contentID).Russian;
		}

		return str;
	}


	// Use this for initialization
	void Awake () {
		
	}
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnDestroy()
	{
	}
	public void setTips(string contentID)
	{
		// Checked before adding, so only a call on an empty queue starts the display; later IDs
		// wait for the running fade to reach them.
		if (list.Count == 0)
		{
			fadeIn(contentID);
		}

		list.Add(contentID);
	}
	private void fadeIn(string contentID)
	{
		tipsText.text = getContentTxt(contentID);
		
		_CanvasGroup.alpha=1f;
		
		StartCoroutine ("fadeOut");
	}
	IEnumerator fadeOut() {

		yield return new WaitForSeconds(2f);
		// Each loop pass waits two frames and subtracts twice deltaTime, so the fade lasts about
		// fadeOutTime seconds. At 60 fps with fadeOutTime 1, that is 30 passes over 60 frames.
		_time = fadeOutTime;
		
		while (_time > 0.0f) {
			yield return null;
			yield return null;
			_time -= Time.deltaTime*2f;
			if (_time <= 0.0f) {
				_time = 0.0f;
			}
			_CanvasGroup.alpha = _time/fadeOutTime;
		}

		yield return null;
		
		if (list.Count > 0)
		{
			// Drops the tip that just faded.
			list.RemoveAt(0);
		}
		
		if (list.Count > 0)
		{
			fadeIn(list[0]);
		}
	}
}
