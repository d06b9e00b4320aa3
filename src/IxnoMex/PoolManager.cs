/// <summary>
/// Keeps released objects by type and hands them out again (through HeapObjectPool); a type with
/// none kept gets a new one. Objects come back as they were put, with their old contents.
/// </summary>
public static class PoolManager
{
    public static T Get<T>() where T : new()
    {
        return HeapObjectPool<T>.GetObject();
    }

    public static void Put<T>(T obj) where T : new()
    {
        HeapObjectPool<T>.PutObject(obj);
    }
}
