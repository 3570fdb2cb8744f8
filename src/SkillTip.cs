/*
 * Shows kill-count tips one at a time. Push adds a number to a static stack and, when the tip
 * panel is hidden, starts Pull. Pull pops the newest number, sets its localized text, plays a
 * matching sound, shows the panel for two seconds, hides it, then starts itself again until the
 * stack is empty. A game-over event drops pending tips.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
public class SkillTip : MonoBehaviour {
	private Text tipTxt;
	private GameObject ani;
	public static SkillTip Instance;
	/// <summary>
	/// Static, so it is shared by every instance; Start replaces it, so Push must not run before
	/// Start.
	/// </summary>
	private static Stack<int> tipStack;
	/// <summary>
	/// Cached so each Pull reuses one two-second wait object.
	/// </summary>
	private WaitForSeconds wait;
	void Start () {
		Instance = this;
		wait = new WaitForSeconds (2f);
		tipTxt = this.transform.Find ("ani/tipTxt").GetComponent <Text> ();
		ani = this.transform.Find ("ani").gameObject;
		tipStack = new Stack<int> ();
		ani.SetActive (false);
		GameEvent.evtGameOver.AddListener (ClearStack);
	}

	public void ClearStack (GameOverOperationType operate) {
		tipStack.Clear ();
	}

	public  void Push (int tipNum) {
		tipStack.Push (tipNum);
		// A tip on show takes the next one off the stack when its two seconds end.
		if (!ani.activeSelf)
			StartCoroutine (Pull ());
	}

	IEnumerator Pull () {
		if (tipStack.Count > 0) {
			{
				ani.gameObject.SetActive (true);
				// The stack is last in, first out: if 3 and then 4 are pushed while a tip shows, 4
				// is shown next and 3 after it.
				int killCount = tipStack.Pop ();
				switch (killCount) {
				// For -1, text "127" has its "{0}" placeholder removed rather than filled.
				case -1:
					tipTxt.text = MainMenuUICtrl.getContentTxt ("127").Replace ("{0}", string.Empty);
					break;
				case 1:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("159");
						MasterAudio.PlaySound3DAtVector3AndForget ("1", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				case 2:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("160");
						MasterAudio.PlaySound3DAtVector3AndForget ("2", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				case 3:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("161");
						MasterAudio.PlaySound3DAtVector3AndForget ("3", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				case 4:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("162");
						MasterAudio.PlaySound3DAtVector3AndForget ("4", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				case 5:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("163");
						MasterAudio.PlaySound3DAtVector3AndForget ("5", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				case 6:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("164");
						MasterAudio.PlaySound3DAtVector3AndForget ("6", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				case 7:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("165");
						MasterAudio.PlaySound3DAtVector3AndForget ("7", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				// Any other value, such as 0 or 8, uses text "166" and sound "8".
				default:
					{
						tipTxt.text = MainMenuUICtrl.getContentTxt ("166");
						MasterAudio.PlaySound3DAtVector3AndForget ("8", Vector3.zero, GlobalPersistanceData.Instance.SFXVolume);
					}
					break;
				}
				yield return wait;
				ani.gameObject.SetActive (false);
				// With an empty stack this new Pull does nothing, so the panel stays hidden and
				// the next Push starts the loop again.
				StartCoroutine (Pull ());
			}
		}

	}

	void OnDestroy () {
		GameEvent.evtGameOver.RemoveListener (ClearStack);
	}
}
