using System;
using System.Collections.Generic;

/// <summary>
/// Keeps released objects by type and hands them out again; a type with none kept gets a new one.
/// Objects come back as they were put, with their old contents.
/// </summary>
public static class PoolManager
{
    private static readonly Dictionary<Type, Stack<object>> _pools = new Dictionary<Type, Stack<object>>();

    public static T Get<T>() where T : new()
    {
        lock (_pools)
        {
            Stack<object> pool;
            if (_pools.TryGetValue(typeof(T), out pool) && pool.Count > 0)
            {
                return (T)pool.Pop();
            }
        }
        return new T();
    }

    public static void Put(object obj)
    {
        if (obj == null)
        {
            return;
        }
        lock (_pools)
        {
            Stack<object> pool;
            if (!_pools.TryGetValue(obj.GetType(), out pool))
            {
                pool = new Stack<object>();
                _pools[obj.GetType()] = pool;
            }
            pool.Push(obj);
        }
    }
}
