/*
 * Shows one card each for the gold, gem and experience buffers held by PlayerBufferCtrl, with the
 * card's text set to the buffer's count. Start subscribes to the three observables so each change
 * redraws its card. It also listens to eventUpdateBuffer, which re-reads the current value of the
 * named buffer. Both paths call UpdateBufferUI, and OnDestroy undoes both.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class BufferBar : MonoBehaviour {
    private GameObject preBuffer;
    public GameObject bufferGold;
    public GameObject bufferGem;
    public GameObject bufferExp;

    public HorizontalLayoutGroup horizontal;

    public Text goldTxt, gemTxt, expTxt;
    /// <summary>
    /// Kept so OnDestroy can end the subscriptions made in Start.
    /// </summary>
    IDisposable coinSub, gemSub, expSub;
    // Use this for initialization
    void Start() {
        coinSub = Singleton<PlayerBufferCtrl>.Instance.coinBuffer.Subscribe(x => {
            Debug.Log("更新金币卡");

            UpdateBufferUI(x, bufferGold, goldTxt);
        });
        gemSub = Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Subscribe(x => {
            UpdateBufferUI(x, bufferGem, gemTxt);
        });
        expSub = Singleton<PlayerBufferCtrl>.Instance.expBuffer.Subscribe(x => {
            UpdateBufferUI(x, bufferExp, expTxt);
        });
        GameEvent.eventUpdateBuffer.AddListener(UpdateBuffer);
    }

    void OnDestroy() {
        // The event and the buffers outlive this bar (Start has not run if it never had a frame).
        GameEvent.eventUpdateBuffer.RemoveListener(UpdateBuffer);
        if (coinSub != null) {
            coinSub.Dispose();
            gemSub.Dispose();
            expSub.Dispose();
        }
    }

    void UpdateBuffer(BufferType updateBufferType) {
        switch (updateBufferType) {
            case BufferType.coin:
            UpdateBufferUI(Singleton<PlayerBufferCtrl>.Instance.coinBuffer.Value, bufferGold, goldTxt);
            break;
            case BufferType.exp:
            UpdateBufferUI(Singleton<PlayerBufferCtrl>.Instance.expBuffer.Value, bufferExp, expTxt);
            break;
            case BufferType.gem:
            UpdateBufferUI(Singleton<PlayerBufferCtrl>.Instance.gemBuffer.Value, bufferGem, gemTxt);
            break;
            // Other buffer types change no card, but the layout still refreshes below.
            default:
            break;
        }
        // Turning the layout group off and on makes it lay out the cards again after some were
        // shown or hidden.
        horizontal.enabled = false;
        horizontal.enabled = true;
    }
    /// <summary>
    /// 更新UI
    /// </summary>
    /// <param name="dic">字典广播</param>
    /// <param name="buffer">卡界面</param>
    /// <param name="bufferTxt">卡的Text</param>
    void UpdateBufferUI(Dictionary<int, int> dic, GameObject buffer, Text bufferTxt) {
        // If the card or its text is missing, nothing changes.
        if (!buffer || !bufferTxt) return;
        bool isOpen = false;
        foreach (var item in dic) {
            // Only the doubleTimes entry counts. For example, a value of 3 shows the card with
            // text "3". A value of 0, or no such key, hides the card and leaves the old text.
            if (item.Key == PlayerBufferCtrl.doubleTimes && item.Value > 0) {
                isOpen = true;
                bufferTxt.text = item.Value.ToString();
            }
        }
        buffer.SetActive(isOpen);
    }
}
