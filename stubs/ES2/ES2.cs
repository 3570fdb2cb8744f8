// Stand-in for Easy Save 2 (ES2) (not the real library): typed values saved under keys in one JSON
// file, ES2.json under Application.persistentDataPath (Newtonsoft.Json does the serialising), written
// at each Save and Delete, so a restart keeps them. DateTime round-trips exactly; lists and
// dictionaries load as fresh collections. Loading a missing key throws, as ES2 does.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class ES2
{
    static Dictionary<string, string> store;
    static readonly JsonSerializerSettings settings = new JsonSerializerSettings
    {
        DateTimeZoneHandling = DateTimeZoneHandling.RoundtripKind,
        DateParseHandling = DateParseHandling.None,
    };

    static string FilePath { get { return Path.Combine(Application.persistentDataPath, "ES2.json"); } }

    static Dictionary<string, string> Store
    {
        get
        {
            if (store != null) return store;
            EngineHost.OnReset -= Reset;
            EngineHost.OnReset += Reset;
            store = File.Exists(FilePath)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(FilePath)) ?? new Dictionary<string, string>()
                : new Dictionary<string, string>();
            return store;
        }
    }

    /// <summary>Drops the cache; the next call reads the file again.</summary>
    static void Reset() { store = null; }

    static void Write()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
        File.WriteAllText(FilePath, JsonConvert.SerializeObject(store, Formatting.Indented));
    }

    public static bool Exists(string key) { return Store.ContainsKey(key); }

    public static void Save<T>(T param, string key)
    {
        Store[key] = JsonConvert.SerializeObject(param, settings);
        Write();
    }

    public static T Load<T>(string key)
    {
        string json;
        if (!Store.TryGetValue(key, out json)) throw new Exception("ES2: no data saved under key \"" + key + "\"");
        return JsonConvert.DeserializeObject<T>(json, settings);
    }

    public static List<T> LoadList<T>(string key) { return Load<List<T>>(key); }

    public static Dictionary<TKey, TValue> LoadDictionary<TKey, TValue>(string key) { return Load<Dictionary<TKey, TValue>>(key); }

    public static void Delete(string key)
    {
        if (Store.Remove(key)) Write();
    }
}
