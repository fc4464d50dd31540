/*
 * Queues named windows and opens them one at a time. addPopWindow enqueues only registered
 * windows, openPopWindow shows the head of the queue unless the player has a team, and
 * closePopWindow opens the next window while any remain.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TodayPopWindowManager : SingletonTemplate<TodayPopWindowManager>
{
	public Queue<string> popWindows = new Queue<string>();
	
	public void addPopWindow(string windowName)
	{
		if(SingletonTemplate<WindowManager>.Singleton.getWindow(windowName) != null)
		{
			popWindows.Enqueue(windowName);
		}
		else
		{
			Logger.err("添加登录弹窗失败,窗口名:[" + windowName + "]未注册!");
			return;
		}
		// WindowSigninToday is followed in the queue by WindowActivity when that window is
		// registered.
		if (windowName == "WindowSigninToday")
			addPopWindow("WindowActivity");
	}
	
	public void openPopWindow()
	{

        if (SingletonTemplate<TeamService>.Singleton.isHaveTeam())
            return;
        if (popWindows.Count == 0)
			return;
		// The name is dequeued before the open check, so a window that is already open is dropped
		// rather than kept for later.
		string windowName = popWindows.Dequeue();
		
		if(SingletonTemplate<WindowManager>.Singleton.isWindowOpen(windowName))
			return;

		if(windowName.Equals("WindowActivity"))
			SingletonTemplate<WindowManager>.Singleton.open(windowName, null, UILayout.Center, UILayer.Web);
		else
			SingletonTemplate<WindowManager>.Singleton.open(windowName, null, UILayout.Center, UILayer.Popup);
	}

	public void closePopWindow()
	{
		if (popWindows.Count > 0)
		{
			openPopWindow();
		}
	}
}
