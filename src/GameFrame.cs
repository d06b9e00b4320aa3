/// <summary>
/// The frame hub: GameEnterance forwards each frame here, and every registered IUpdateListener
/// (bundle loader, script manager, update manager) gets FrameUpdate in turn.
/// </summary>
public class GameFrame : ILifeCycle
{
    private static GameFrame instance;
    private UpdateQueue<IUpdateListener> updateQueue = new UpdateQueue<IUpdateListener>();
    private bool running;

    public static GameFrame Instance()
    {
        if (instance == null)
        {
            instance = new GameFrame();
        }
        return instance;
    }

    public void Startup()
    {
        running = true;
    }

    /// <summary>
    /// Disposes every listener and stops the frames.
    /// </summary>
    public void Terminate()
    {
        running = false;
        updateQueue.Clear();
    }

    public void FrameUpdate(float deltaTime)
    {
        if (running)
        {
            updateQueue.Update(deltaTime);
        }
    }

    public void AddUpdateListener(IUpdateListener listener)
    {
        updateQueue.Add(listener);
    }

    public void RemoveUpdateListener(IUpdateListener listener)
    {
        updateQueue.Remove(listener);
    }
}
