// Stand-in for the Facebook SDK for Unity (Facebook.Unity; not the real SDK): no network, no
// dialog. ShareLink completes, uncancelled and with no error, a couple of frames later; SharedLinks
// keeps the links.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    public interface IResult
    {
        bool Cancelled { get; }
        string Error { get; }
    }

    public interface IShareResult : IResult
    {
        string PostId { get; }
    }

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public static class FB
    {
        /// <summary>Stand-in state: every link shared.</summary>
        public static readonly List<Uri> SharedLinks = new List<Uri>();

        static FB() { EngineHost.OnReset += SharedLinks.Clear; }

        class ShareResult : IShareResult
        {
            public bool Cancelled { get { return false; } }
            public string Error { get { return null; } }
            public string PostId { get; set; }
        }

        public static void ShareLink(Uri contentURL, string contentTitle = "", string contentDescription = "", Uri photoURL = null, FacebookDelegate<IShareResult> callback = null)
        {
            AdStandIn.Later(() =>
            {
                SharedLinks.Add(contentURL);
                if (callback != null) callback(new ShareResult { PostId = SharedLinks.Count.ToString() });
            });
        }
    }
}
