// Stand-in for Master Audio (DarkTonic.MasterAudio) (not the real library): no sound. Calls are
// fire-and-forget and never throw; volumes, mute state, the sound groups playing and the current
// playlist are kept so they can be read back.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        public static float MasterVolumeLevel = 1f;
        public static float PlaylistMasterVolume = 1f;
        /// <summary>Stand-in state: true between MuteEverything and UnmuteEverything.</summary>
        public static bool IsMuted;
        /// <summary>Stand-in state: how many times each sound group was played, and the groups
        /// played since their last StopAllOfSound (looping sounds such as "move").</summary>
        public static readonly Dictionary<string, int> PlayCounts = new Dictionary<string, int>();
        public static readonly HashSet<string> Playing = new HashSet<string>();

        static MasterAudio()
        {
            EngineHost.OnReset += () =>
            {
                MasterVolumeLevel = PlaylistMasterVolume = 1f;
                IsMuted = false;
                PlayCounts.Clear();
                Playing.Clear();
            };
        }

        public static bool PlaySound3DAtVector3AndForget(string sType, Vector3 sourcePosition, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f, string variationName = null)
        {
            if (string.IsNullOrEmpty(sType)) return false;
            int n;
            PlayCounts.TryGetValue(sType, out n);
            PlayCounts[sType] = n + 1;
            Playing.Add(sType);
            return true;
        }

        public static void StopAllOfSound(string sType) { Playing.Remove(sType); }

        public static void MuteEverything() { IsMuted = true; Debug.Log("MasterAudio: mute everything"); }

        public static void UnmuteEverything() { IsMuted = false; Debug.Log("MasterAudio: unmute everything"); }
    }

    public class PlaylistController : MonoBehaviour
    {
        public float PlaylistVolume = 1f;
        /// <summary>Stand-in state: the playlist last started.</summary>
        public string currentPlaylist;

        public void StartPlaylist(string playlistName)
        {
            currentPlaylist = playlistName;
            Debug.Log("MasterAudio: playlist " + playlistName);
        }
    }
}
