/*
 * Keeps, for coins, gems and exp, a map from multiplier (such as 2 or 5) to the number of cards
 * held, loaded from ES2 keys by Init and published through reactive properties. Each add copies
 * one map, changes one count, assigns the copy, saves all three maps and then raises
 * eventUpdateBuffer for that currency. Init must run before any add or save, since the properties
 * are null until then.
 */
using System.Collections.Generic;
using UniRx;

/// <summary>
/// Multiplier cards ("buffers"): for coins, gems and exp, the charges left per multiplier.
/// </summary>
public class PlayerBufferCtrl : Singleton<PlayerBufferCtrl>
{
    private PlayerBufferCtrl() { }

    public const int doubleTimes = 2;
    public const int fivetimes = 5;

    public ReactiveProperty<Dictionary<int, int>> coinBuffer;
    public ReactiveProperty<Dictionary<int, int>> gemBuffer;
    public ReactiveProperty<Dictionary<int, int>> expBuffer;

    public void Init()
    {
        coinBuffer = new ReactiveProperty<Dictionary<int, int>>(Load("coinBuffer"));
        gemBuffer = new ReactiveProperty<Dictionary<int, int>>(Load("gemBuffer"));
        expBuffer = new ReactiveProperty<Dictionary<int, int>>(Load("expBuffer"));
    }

    Dictionary<int, int> Load(string key)
    {
        // A key never saved gives an empty map, so a first launch starts with no cards.
        return ES2.Exists(key) ? ES2.LoadDictionary<int, int>(key) : new Dictionary<int, int>();
    }

    public void AddCoinBufffer(int times, int delta)
    {
        Add(coinBuffer, times, delta);
        GameEvent.eventUpdateBuffer.Invoke(BufferType.coin);
    }

    public void AddGemBufffer(int times, int delta)
    {
        Add(gemBuffer, times, delta);
        GameEvent.eventUpdateBuffer.Invoke(BufferType.gem);
    }

    public void AddExpBuffer(int times, int delta)
    {
        Add(expBuffer, times, delta);
        GameEvent.eventUpdateBuffer.Invoke(BufferType.exp);
    }

    /// <summary>Adds delta charges of the times card; a new dictionary notifies the subscribers.</summary>
    void Add(ReactiveProperty<Dictionary<int, int>> buffer, int times, int delta)
    {
        // Assigning a copy gives the property a different reference, so it publishes the change; a
        // missing multiplier counts as 0, so delta 1 on {} gives {2: 1}, and a negative delta can
        // take a count below zero.
        Dictionary<int, int> dic = new Dictionary<int, int>(buffer.Value);
        int count;
        dic.TryGetValue(times, out count);
        dic[times] = count + delta;
        buffer.Value = dic;
        OnDestroy();
    }

    /// <summary>Saves every buffer.</summary>
    public void OnDestroy()
    {
        ES2.Save(coinBuffer.Value, "coinBuffer");
        ES2.Save(gemBuffer.Value, "gemBuffer");
        ES2.Save(expBuffer.Value, "expBuffer");
    }
}
