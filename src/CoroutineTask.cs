/*
 * Wraps an IEnumerator so it can be paused, stopped early and reported on when it ends. Init loads
 * the inner coroutine and handler, Start sets the running flag, and Run is the enumerator that
 * actually gets driven, stepping the inner one once per resume. Run tests the running flag before
 * its first step, so Start must be called first or the task ends at once.
 */
using UnityEngine;
using System.Collections;

public class CoroutineTask
{
    private IEnumerator _coroutine;

    private bool _pause;

    private bool _running;

    private bool _stopped;

    private bool _canStoped;

    private TaskFinishedHandler _finishedHandler;

	public CoroutineTask()
	{
	}

    public void Init(IEnumerator c, TaskFinishedHandler handler, bool canStop = true)
    {
        _coroutine = c;
        _pause = false;
        _running = false;
        _stopped = false;
        _finishedHandler = handler;
        _canStoped = canStop;
    }

    public void Clear()
    {
        _pause = false;
        _running = false;
        _stopped = false;
        _coroutine = null;
        _finishedHandler = null;
    }

    public bool isRun()
    {
        return _running;
    }

    public IEnumerator Run()
    {
        IEnumerator c = _coroutine;

        while (_running)
        {
            // While paused the task is not stepped; it goes on from where it stood.
            if (_pause)
            {
                yield return null;
            }
            else if (c != null && c.MoveNext())
            {
                yield return c.Current;
            }
            else
            {
                // A null or exhausted inner coroutine ends the loop with _stopped still false, so
                // the handler reports a normal finish.
                _running = false;
            }
        }

        if (_finishedHandler != null)
        {
            _finishedHandler(_stopped);
        }

        // Runs after the handler, so the handler sees the task before it is handed back.
        TaskManager.Instance.RecyleTask(this);
    }

    public void Start()
    {
        _running = true;
    }

    public void SetPause(bool p)
    {
        _pause = p;
    }

    public void SetStop(bool p)
    {
        _stopped = p;

        if (p)
        {
            // Run leaves its loop at its next resume without stepping the inner coroutine again,
            // and the handler then receives true; SetStop(false) only clears the flag and does not
            // restart anything.
            _running = false;
        }
    }


    public bool CanStop
    {
        get
        {
            return _canStoped;
        }
    }
}
