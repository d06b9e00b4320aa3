using System.Collections.Generic;

/// <summary>
/// A pool of reusable objects of one type; GetObject makes a new one when none is kept.
/// </summary>
public static class HeapObjectPool<T> where T : new()
{
    private static readonly Stack<T> _objects = new Stack<T>();

    public static T GetObject()
    {
        lock (_objects)
        {
            return _objects.Count > 0 ? _objects.Pop() : new T();
        }
    }

    public static void PutObject(T obj)
    {
        if (obj == null)
        {
            return;
        }
        lock (_objects)
        {
            _objects.Push(obj);
        }
    }
}
