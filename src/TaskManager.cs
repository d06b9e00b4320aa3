/// <summary>
/// Takes back finished coroutine tasks, cleared, into the task pool so they can be used again.
/// </summary>
public class TaskManager
{
    private static readonly TaskManager _instance = new TaskManager();

    public static TaskManager Instance
    {
        get { return _instance; }
    }

    public void RecyleTask(CoroutineTask task)
    {
        if (task == null)
        {
            return;
        }
        task.Clear();
        HeapObjectPool<CoroutineTask>.PutObject(task);
    }
}
