/*
 * Update stage enum, plus a FrameUpdate listener that must also implement DisposeData.
 */
using UnityEngine;

public enum UpdateStep
{
    none,
    forceUpdateCheck,
    forceUpdate,
    hotUpdate,
    readyToGame,
}
 
public interface IUpdateListener: IDisposeData
{
    void FrameUpdate(float deltaTime);
}
