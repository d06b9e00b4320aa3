/*
 * Opens one queued item's bundle file asynchronously and reports the result to that item when the
 * open is done.
 */
using UnityEngine;

/// <summary>
/// 空闲加载处理器
/// </summary>
public class AssetBundleLocalProcesser
{
	private AssetBundleCreateRequest createRequest;
	private ILoaderItem item;
	private bool completed = true;
	public void SetItem(ILoaderItem item)
	{
		if (createRequest != null)
		{
			// 准备执行下一次加载
			createRequest = null;
		}
		
		try
		{
			// Only the file name is kept, e.g. "a/b/ui.bundle" gives "ui.bundle"; an empty update
			// path means there is no updated copy, so the item's own URL is opened.
			var fileName = item.URL.Substring(item.URL.LastIndexOf("/") + 1);
			var fullpath = PathUtil.getUpdatePath(fileName);
			
			// 用作优先级：Update优先于Resource
			if (fullpath == string.Empty)
			{
				createRequest = AssetBundle.LoadFromFileAsync(item.URL);
			}
			else
			{
				createRequest = AssetBundle.LoadFromFileAsync(fullpath);
			}
			
			completed = false;
			
			this.item = item;
		}
		catch
		{
			// Any exception is reported to the item as a load error, and the processer counts as
			// complete, so the loader frees it on the next frame.
			createRequest = null;
			item.LoadErrorHandler(" set item un ....");
			item = null;
			completed = true;
		}
	}
	
	public bool Update(float deltaTime)
	{
		if (!completed)
		{
			// The assignment is intended: completed turns true on the first frame the request is
			// done, and the item is told only then.
			if (completed = (createRequest != null && createRequest.isDone))
			{
				item.LoadCompletedHandler(createRequest.assetBundle);
			}
		}
		return completed;
	}
}
