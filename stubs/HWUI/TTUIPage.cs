// Stand-in for the HW.UI page framework (a renamed TinyTeam TTUI; not the real library): pages are
// plain objects; ShowPage<T> creates page T once, keeps it, and marks it shown.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace HW.UI
{
    public class TTUIPage
    {
        static readonly Dictionary<Type, TTUIPage> pages = new Dictionary<Type, TTUIPage>();

        static TTUIPage() { EngineHost.OnReset += pages.Clear; }

        /// <summary>True while the page is shown.</summary>
        public bool isActive;

        public static void ShowPage<T>() where T : TTUIPage, new()
        {
            TTUIPage page;
            if (!pages.TryGetValue(typeof(T), out page)) pages[typeof(T)] = page = new T();
            page.isActive = true;
            Debug.Log("TTUIPage: show " + typeof(T).Name);
        }
    }
}
