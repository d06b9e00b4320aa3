/*
 * Drives per-frame updates for a set of listeners whose membership can change while they are being
 * iterated. UpdateQueue walks the active list calling FrameUpdate, then CacheApply folds in
 * pending adds and removes. An Add or Remove made during an update therefore takes effect from the
 * next frame. CachedLinkedList holds the active list plus one pending list for adds and one for
 * deletes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
public sealed class UpdateQueue<T> where T : IUpdateListener
{
    CachedLinkedList<T> innerList = new CachedLinkedList<T>();
    public void Update(float deltaTime)
    {
        var node = innerList.First;
        while (node != null)
        {
            T item = node.Value;
            item.FrameUpdate(deltaTime);
            node = node.Next;
        }
        innerList.CacheApply();

    }
    public void Add(T listener)
    {
        innerList.Add(listener);
    }
    public void Remove(T listener)
    {
        innerList.Remove(listener);
    }

    /// <summary>
    /// Only listeners in the active list get DisposeData; pending adds are dropped without it.
    /// </summary>
    public void Clear()
    {
        var node = innerList.First;
        while (node != null)
        {
            T item = node.Value;
            item.DisposeData();
            node = node.Next;
        }
        innerList.Clear();
    }
}

public class CachedLinkedList<T>
{
    private LinkedList<T> activeQueue = new LinkedList<T>();
    private LinkedList<T> addedCache = new LinkedList<T>();
    private LinkedList<T> deletedCache = new LinkedList<T>();

    public LinkedListNode<T> First
    {
        get { return activeQueue.First; }
    }
    /// <summary>
    /// Pending adds are appended before pending deletes are applied.
    /// </summary>
    public void CacheApply()
    {
        var node = addedCache.First;
        while (node != null)
        {
            var cache = node.Value;
            activeQueue.AddLast(cache);
            node = node.Next;
        }
        addedCache.Clear();
        var deletedNode = deletedCache.First;
        while (deletedNode != null)
        {
            var value = deletedNode.Value;
            activeQueue.Remove(value);
            deletedNode = deletedNode.Next;
        }
        deletedCache.Clear();
    }
    /// <summary>
    /// For an element already active, Add cancels a pending delete, so Remove then Add in the same
    /// frame leaves it active.
    /// </summary>
    public void Add(T element)
    {
        if (!activeQueue.Contains(element))
        {
            addedCache.AddLast(element);
        }
        else
        {
            deletedCache.Remove(element);
        }
    }

    /// <summary>
    /// For an element not active, Remove cancels its pending add instead of queuing a delete.
    /// </summary>
    public void Remove(T element)
    {
        if (activeQueue.Contains(element))
        {
            deletedCache.AddLast(element);
        }
        else
        {
            addedCache.Remove(element);
        }
    }

    /// <summary>
    /// Pending adds count as absent until CacheApply, and pending deletes already count as gone.
    /// </summary>
    public bool Contains(T element)
    {
        if (deletedCache.Contains(element))
        {
            return false;
        }

        return activeQueue.Contains(element);
    }

    public void Clear()
    {
        activeQueue.Clear();
        addedCache.Clear();
        deletedCache.Clear();
    }
}
