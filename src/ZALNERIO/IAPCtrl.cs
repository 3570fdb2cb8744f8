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
        /// Returns at once without invoking iapResult.
        /// </summary>
        public static void BuyProduct(string productId, Action<bool> iapResult)
        {
        }

    }
}
