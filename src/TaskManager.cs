using System.Collections.Generic;

/// <summary>
/// Takes back finished coroutine tasks, cleared, so they can be used again.
/// </summary>
public class TaskManager
{
    private static readonly TaskManager _instance = new TaskManager();
    private readonly Stack<CoroutineTask> _freeTasks = new Stack<CoroutineTask>();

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
        _freeTasks.Push(task);
    }
}
