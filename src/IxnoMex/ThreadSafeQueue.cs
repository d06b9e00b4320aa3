using System.Collections.Generic;

/// <summary>
/// A queue shared by the network thread and the main thread. Dequeue and Peek give default (null)
/// when it is empty, so callers loop until null.
/// </summary>
public class ThreadSafeQueue<T>
{
    private readonly Queue<T> _queue = new Queue<T>();

    public void Enqueue(T item)
    {
        lock (_queue)
        {
            _queue.Enqueue(item);
        }
    }

    public T Dequeue()
    {
        lock (_queue)
        {
            return _queue.Count > 0 ? _queue.Dequeue() : default(T);
        }
    }

    public T Peek()
    {
        lock (_queue)
        {
            return _queue.Count > 0 ? _queue.Peek() : default(T);
        }
    }

    public void Clear()
    {
        lock (_queue)
        {
            _queue.Clear();
        }
    }
}
