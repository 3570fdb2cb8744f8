using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.Purchasing;
using Purchasing;

namespace ZALNERIO
{
    public class IAPCtrl
    {

        /// <summary>
        /// No store is linked in this build: every purchase answers unpaid at once.
        /// </summary>
        public static void BuyProduct(string productId, Action<bool> iapResult)
        {
            iapResult(false);
        }

    }
}
