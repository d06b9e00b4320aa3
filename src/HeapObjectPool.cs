/*
 * Borrows string-keyed dictionaries from the generic pool, and clears each one before returning it
 * for reuse.
 */
using System.Collections.Generic;

public class HeapObjectPool
{
    #region dictionary
    public static Dictionary<string, object> GetSODict()
    {
        return HeapObjectPool<Dictionary<string, object>>.GetObject();
    }

    public static void PutSODict(Dictionary<string, object> dict)
    {
        dict.Clear();
        HeapObjectPool<Dictionary<string, object>>.PutObject(dict);
    }
    #endregion
}
