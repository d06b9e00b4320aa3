using System.Collections.Generic;

/// <summary>
/// A dictionary whose every call takes one lock, for use from the network and main threads.
/// </summary>
public class SafeDictionary<K, V>
{
    private readonly Dictionary<K, V> _dict = new Dictionary<K, V>();

    public int Count
    {
        get { lock (_dict) { return _dict.Count; } }
    }

    public V this[K key]
    {
        get { lock (_dict) { return _dict[key]; } }
    }

    public bool ContainsKey(K key)
    {
        lock (_dict)
        {
            return _dict.ContainsKey(key);
        }
    }

    public void Add(K key, V value)
    {
        lock (_dict)
        {
            _dict.Add(key, value);
        }
    }

    public bool Remove(K key)
    {
        lock (_dict)
        {
            return _dict.Remove(key);
        }
    }

    public void Clear()
    {
        lock (_dict)
        {
            _dict.Clear();
        }
    }
}
