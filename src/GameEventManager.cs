/*
 * A global publish/subscribe hub: handlers are registered per GameEvent, and Fire calls each
 * handler for that event in registration order with one int parameter. The single instance is
 * created on first access to Instance.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏中的各种事件
/// </summary>
public class GameEventManager
{
    private static GameEventManager _geManager;

    private Dictionary<GameEvent, List<GameEventHandler>> eventHandlers = 
        new Dictionary<GameEvent, List<GameEventHandler>>();

    public static GameEventManager Instance
    {
        get {
            if (_geManager == null)
            {
                _geManager = new GameEventManager();
            }
            return _geManager;
        }
    }

    public void Fire(GameEvent gameEvent, int param)
    {
        if (eventHandlers.ContainsKey(gameEvent))
        {
            List<GameEventHandler> handlers = eventHandlers[gameEvent];
            int len = handlers.Count;
            // The count is read once, so handlers registered during Fire are not called in that
            // round.
            for (int i = 0; i < len; i ++)
            {
                handlers[i](param);
            }
        }
    }

    public void RegitsterEvent(GameEvent gameEvent, GameEventHandler eventHandler)
    {
        List<GameEventHandler> handlers = null;
        if (eventHandlers.ContainsKey(gameEvent))
        {
            handlers = eventHandlers[gameEvent];
        }
        else
        {
            handlers = new List<GameEventHandler>();
            eventHandlers[gameEvent] = handlers;
        }

        // Duplicates are kept: the same handler registered twice runs twice, and each
        // UnRegisterEvent call removes only one copy.
        handlers.Add(eventHandler);
    }

    public void UnRegisterEvent(GameEvent gameEvent, GameEventHandler eventHandler)
    {
        if (eventHandlers.ContainsKey(gameEvent))
        {
            List<GameEventHandler> handlers = eventHandlers[gameEvent];
            handlers.Remove(eventHandler);
        }
    }
}
