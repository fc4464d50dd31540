/*
 * Android IProcessGetter backed by a Java plugin object: Initialize constructs it and returns
 * false, logging the exception, when construction throws; Require invokes its Require method;
 * Dispose releases it.
 */
using System;
using UnityEngine;

public class ProcessGetter_Android: IProcessGetter
{
	private const string JARCLASS_NAME = "com.evvinia.unityplugins.RunningProcessGetter";
	private const string JARFUNC_NAME = "Require";
	private AndroidJavaObject m_AndroidObj;

	public bool Initialize()
	{
		try
		{
			m_AndroidObj = new AndroidJavaObject(JARCLASS_NAME); //通过类名“xxx.xxx.xxx”实例化JAVA类
		}
		catch(Exception e)
		{
			m_AndroidObj = null;
			Logger.err(string.Format("ProcessGetter_Android.Initialize>> m_AndroidObj fail.\r\n{0}", e.ToString()));
			return false;
		}
		return true;
	}

	public void Require()
	{
		// After a failed Initialize or after Dispose the object is null, so Require and Dispose do
		// nothing.
		if(m_AndroidObj != null)
			m_AndroidObj.Call(JARFUNC_NAME);
	}

	public void Dispose()
	{
		if(m_AndroidObj != null)
		{
			m_AndroidObj.Dispose();
			m_AndroidObj = null;
		}
	}
}
