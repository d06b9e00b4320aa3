/*
 * Runs queued bundle file loads with a fixed pool of processers, each of which drives one async
 * open. Items wait in first-in first-out order. Every frame, finished processers go back to the
 * idle pool and idle ones take the next waiting items. Startup must run before items are added or
 * frames update, because the lists are built there, and Terminate sets them to null.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// AssetBundle的处理器
/// 支持通过AssetBundle从网络加载，
/// 或者从本地加载。
/// </summary>
public sealed class AssetBundleLoader : IUpdateListener, IDisposeData
{
	private static volatile AssetBundleLoader _instance = null;
	private static readonly object _lockHelper = new object();
	
	// 同时工作的线程数
	private static int MaxThread = 10;
	
	/// <summary>
	/// Startup creates ten processers; each one is in either idle_local or run_local, never both.
	/// </summary>
	private Queue<AssetBundleLocalProcesser> idle_local;
	private LinkedList<AssetBundleLocalProcesser> run_local;
	
	private LinkedList<ILoaderItem> wait_local;
	
	public static AssetBundleLoader GetInstance()
	{
		if (_instance == null)
		{
			lock(_lockHelper)
			{
				if (_instance == null)
				{
					_instance = new AssetBundleLoader();
				}
			}
		}	
		return _instance;
    }
	
    public void Startup()
	{
		idle_local = new Queue<AssetBundleLocalProcesser>();
		run_local = new LinkedList<AssetBundleLocalProcesser>();
		wait_local = new LinkedList<ILoaderItem>();
		
		for(int i = 0; i < MaxThread; ++i)
		{
			idle_local.Enqueue(new AssetBundleLocalProcesser());
		}
		
		GameFrame.Instance().AddUpdateListener(this);
	}
	
	public void Terminate()
	{
		GameFrame.Instance().RemoveUpdateListener(this);

		idle_local.Clear();
		idle_local = null;
		
		run_local.Clear();
		run_local = null;
		
		wait_local.Clear();
		wait_local = null;
	}
	
	/// <summary>
	/// 每帧逐个处理列表
	/// 若空闲中有 Processer 对象，则会将加载请求放到列表中开始从本地加载
	/// </summary>
	/// <param name="deltaTime"></param>
	public void FrameUpdate(float deltaTime)
	{
		// 检测工作线程完成状态
		AssetBundleLocalProcesser local_processer = null;
		// Reclaiming finished processers first lets one freed this frame take a new item in the
		// same frame.
		var node_local = run_local.First;
		while(node_local != null)
		{
			local_processer = node_local.Value;
			if (local_processer != null && local_processer.Update(deltaTime))
			{
				// The next node is taken before removal, since a removed node has none.
				var next_local = node_local.Next;
				run_local.Remove(node_local.Value);
				node_local.Value = null;
				idle_local.Enqueue(local_processer);
				node_local = next_local;
			}
			else
			{
				node_local = node_local.Next;
			}
		}
		
		
		// 分配工作线程
		while (wait_local.Count > 0 && idle_local.Count > 0 && run_local.Count < MaxThread)
		{
			local_processer = idle_local.Dequeue();
			// The oldest waiting item goes first.
			local_processer.SetItem(wait_local.First.Value);
			wait_local.RemoveFirst();
			run_local.AddLast(local_processer);
		}
	}
	
	#region AssetBundle本地加载部分
	public void AddLocalItem(ILoaderItem item)
	{
		wait_local.AddLast(item);
	}
	
	/// <summary>
	/// Only items still waiting can be withdrawn; this returns false once a processer has taken the
	/// item.
	/// </summary>
	public bool RemoveLocalItem(ILoaderItem item)
	{
		return wait_local.Remove(item);
	}
	#endregion

	#region IDisposeData接口
    public void DisposeData()
    {
    }
    #endregion
}
