/*
 * Stores store prices in local currency, keyed by good id, and writes them into shop labels. The
 * first instance is kept in the static field, and any later copy destroys its own object in Awake.
 * SetLocalMoneyDic fills two parallel dictionaries, one holding the display price and one holding
 * amount and currency. Refresh copies the prices into labels, and GetLocalInfo returns the amount
 * and currency.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LocalMoney : MonoBehaviour {

    public static LocalMoney instance;

    private Dictionary<string, LocalMoneyInfo> localMoneyInfoDic;

    private Dictionary<string, string> goodOfPriceDic;

    private bool _isLocalMoney = true;

    public bool isLocalMoney {
        get {
            return _isLocalMoney;
        }
    }


    void Awake() {
        if(instance != null)
        {
            GameObject.Destroy(this.gameObject);
            return;
        }
        instance = this;
        MyLog.DebugLog("awake",MyLog.LogColor.yellow);
    }

    public void SetIsLocalMoney(bool bl) {
        _isLocalMoney = bl;
    }

    public void SetLocalMoneyDic(string good, string price, string amount, string currency) {
        
        // Both dictionaries are created together on the first call. Until then GetLocalInfo
        // returns null and Refresh writes nothing.
        if (goodOfPriceDic == null) {
            goodOfPriceDic = new Dictionary<string, string>();
            localMoneyInfoDic = new Dictionary<string, LocalMoneyInfo>();
        }

        // A repeated good overwrites both entries, so the last reported price wins.
        if (goodOfPriceDic.ContainsKey(good))
        {
            goodOfPriceDic[good] = price;
            localMoneyInfoDic[good] = new LocalMoneyInfo(amount, currency);
        }
        else {
            goodOfPriceDic.Add(good, price);
            localMoneyInfoDic.Add(good, new LocalMoneyInfo(amount, currency));
        }

        
    }

    public void Refresh(List<BuyShowInfo> buyShowInfo) {
        StartCoroutine(_refresh(buyShowInfo));
    }

    IEnumerator _refresh(List<BuyShowInfo> buyShowInfo) {
        // Labels change one second after the call. Goods with no stored price, or with no label,
        // keep their current text.
        yield return new WaitForSeconds(1);


        if (goodOfPriceDic != null)
        {
            foreach (BuyShowInfo info in buyShowInfo) {
                if (goodOfPriceDic.ContainsKey(info.goodId) && info.priceTxt != null) {
                    info.priceTxt.text = goodOfPriceDic[info.goodId];
                }
            }
        }
    }


    public LocalMoneyInfo GetLocalInfo(string good) {
        if (localMoneyInfoDic == null) {
            return null;
        }
        if (localMoneyInfoDic.ContainsKey(good))
        {
            return localMoneyInfoDic[good];
        }
        return null;
    }
}
