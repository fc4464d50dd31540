using System.Collections.Generic;

/// <summary>
/// Dictionary wrapper: add replaces, get gives the default value for a missing key.
/// </summary>
public class Map<K, V>
{
    public Dictionary<K, V> Container = new Dictionary<K, V>();

    public V this[K key]
    {
        get { return Container[key]; }
        set { Container[key] = value; }
    }

    public void add(K key, V value)
    {
        Container[key] = value;
    }

    public V get(K key)
    {
        V value;
        Container.TryGetValue(key, out value);
        return value;
    }

    public bool remove(K key)
    {
        return Container.Remove(key);
    }

    public bool ContainsKey(K key)
    {
        return Container.ContainsKey(key);
    }

    public void clear()
    {
        Container.Clear();
    }
}
