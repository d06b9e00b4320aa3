/*
 * An insertion-ordered dictionary stored as two parallel lists, where entry i is mKeys[i] with
 * mVals[i]. Every lookup goes through IndexOf, a linear scan using the key's Equals, so each
 * operation costs time in proportion to the entry count. Adding an existing key is silently
 * ignored, while the indexer setter overwrites it. Reading a missing key returns default(V)
 * instead of throwing. Removal shifts later entries down, so order is kept.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 键值对
/// </summary>
public class KeyValues<K, V> : IDictionary<K, V>
{
    /// <summary>
    /// 键列表
    /// </summary>
    private List<K> mKeys = new List<K>();

    /// <summary>
    /// 值列表
    /// </summary>
    private List<V> mVals = new List<V>();

    /// <summary>
    /// Default constructor
    /// </summary>
    public KeyValues() { }

    // 构造方法
    public KeyValues(object[] kvpairs)
    {
        // An odd-length array is ignored entirely and the map stays empty. {"a",1,"b",2} yields
        // two entries, while {"a",1,"b"} yields none. Pairs whose key is not a K are skipped.
        if (kvpairs.Length % 2 == 0)
        {
            for (int i = 0; i < kvpairs.Length; i += 2)
            {
                if (!(kvpairs[i] is K))
                { continue; }
                // A key repeated in the array keeps its first value, since Add ignores duplicates.
                this.Add((K)kvpairs[i], (V)kvpairs[i + 1]);
            }
        }
    }

    // Get&Set 方法
    public V this[K key]
    {
        get
        {
            int index = IndexOf(key);
            if (index >= 0)
            {
                return mVals[index];
            }
            return default(V);
        }
        set
        {
            int index = IndexOf(key);
            if (index >= 0)
            {
                mVals[index] = value;
            }
            else
            {
                Add(key, value);
            }
        }
    }

    // 个数
    public int Count
    {
        get { return mKeys.Count; }
    }

    // 是否只读
    public bool IsReadOnly
    {
        get { return false; }
    }

    // 获取键集合
    public ICollection<K> Keys
    {
        // Returns the backing list itself; changing it directly breaks the index pairing with
        // mVals.
        get { return mKeys; }
    }

    // 获取值集合
    public ICollection<V> Values
    {
        get { return mVals; }
    }

    // 获取键所在的索引
    public int IndexOf(K key)
    {
        for (int i = 0; i < mKeys.Count; i++)
        {
            if (mKeys[i].Equals(key))
            {
                return i;
            }
        }
        return -1;
    }

    // 添加一个元素
    public void Add(KeyValuePair<K, V> item)
    {
        // Duplicate keys are dropped without error, unlike Dictionary.Add, which throws.
        if (ContainsKey(item.Key))
        { return; }

        mKeys.Add(item.Key);
        mVals.Add(item.Value);
    }

    // 以指定的键和值添加一个元素
    public void Add(K key, V value)
    {
        if (ContainsKey(key))
        { return; }

        mKeys.Add(key);
        mVals.Add(value);
    }

    // 清除内容
    public void Clear()
    {
        mKeys.Clear();
        mVals.Clear();
    }

    // 是否包含指定的元素
    public bool Contains(KeyValuePair<K, V> item)
    {
        int index = IndexOf(item.Key);
        if (index < 0)
        {
            return false;
        }
        // Matches only when both key and value are equal. Values are compared with the default
        // comparer, so null values work.
        return EqualityComparer<V>.Default.Equals(item.Value, mVals[index]);
    }

    // 是否包含指定的键
    public bool ContainsKey(K key)
    {
        return IndexOf(key) >= 0;
    }

    // 复制到数组中
    public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
    {
        for (int i = 0; i < mKeys.Count; i++)
        {
            // There are no bounds checks here; the array must have room for Count entries starting
            // at arrayIndex.
            array[arrayIndex + i] = new KeyValuePair<K, V>(mKeys[i], mVals[i]);
        }
    }

    // 使用迭代器来遍历
    private class Enumerator : IEnumerator<KeyValuePair<K, V>>
    {
        // 为了方便使用，需要记录当前正在遍历的字典是哪一个
        private KeyValues<K, V> mDict;
        private KeyValuePair<K, V> mCurrent;
        /// <summary>
        /// Starts before the first entry; MoveNext advances first and then reads both lists at the
        /// new index.
        /// </summary>
        private int mIndex = -1;

        // 构造方法
        public Enumerator(KeyValues<K, V> dict)
        {
            mDict = dict;
        }

        // 获取当前元素，该元素是通过构造的方式来创建的
        public KeyValuePair<K, V> Current
        {
            get { return mCurrent; }
        }

        object IEnumerator.Current
        {
            get { return mCurrent; }
        }

        // 是否已到最后
        public bool MoveNext()
        {
            // Count is read on every step, so the enumerator sees the lists as they are at that
            // moment.
            if ((mIndex + 1) < mDict.Count)
            {
                mIndex++;
                mCurrent = new KeyValuePair<K, V>(mDict.mKeys[mIndex], mDict.mVals[mIndex]);
                return true;
            }
            return false;
        }
        // 重置字典
        public void Reset()
        {
            mIndex = -1;
        }

        public void Dispose() { }
    }

    // 获取集合迭代器
    public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
    {
        return new Enumerator(this);
    }

    // 移除
    public bool Remove(KeyValuePair<K, V> item)
    {
        int index = this.IndexOf(item.Key);
        if (index >= 0)
        {
            if (EqualityComparer<V>.Default.Equals(mVals[index], item.Value))
            {
                // Both lists drop the same index, so they stay paired.
                mKeys.RemoveAt(index);
                mVals.RemoveAt(index);
                return true;
            }
        }

        return false;
    }

    // 移除指定的键
    public bool Remove(K key)
    {
        int index = IndexOf(key);
        if (index >= 0)
        {
            mKeys.RemoveAt(index);
            mVals.RemoveAt(index);
            return true;
        }
        return false;
    }

    // 尝试按指定的值
    public bool TryGetValue(K key, out V value)
    {
        value = default(V);
        int index = IndexOf(key);
        if (index >= 0)
        {
            value = mVals[index];
            return true;
        }
        return false;
    }

    // 需要实现 IEnumerable 的方法
    IEnumerator IEnumerable.GetEnumerator()
    {
        return new Enumerator(this);
    }
}  // end class KeyValues
