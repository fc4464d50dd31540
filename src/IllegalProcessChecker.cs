using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class IllegalProcessChecker: MonoBehaviour 
{
	private const string GAMEOBJECT_NAME = "IllegalProcessChecker";

	private List<string> m_KeywordList;
	private int m_nFrequency;

	public UnityAction<List<string>> OnIllegalProcessFound;

	private List<string>	m_RunningList;
	private float	m_fTimeCount;
	private bool m_bGetting;
	private bool m_bRunning;
	private IProcessGetter m_ProcessGetter;

	private static IllegalProcessChecker m_Ins;

	void Start() 
	{
		m_RunningList = new List<string>();
	}

	void Update() 
	{
		if(m_bRunning && !m_bGetting)
		{
			m_fTimeCount += Time.deltaTime;
			if(m_fTimeCount > m_nFrequency)
			{
				m_fTimeCount = 0;
				m_bGetting = true;
				if(m_ProcessGetter != null)
				{
					m_ProcessGetter.Require();
				}
			}
		}
	}

	void OnDestroy()
	{
		if(m_ProcessGetter != null)
		{
			m_ProcessGetter.Dispose();
			m_ProcessGetter = null;
		}
	}

	public static IPCInitResult Initialize(int pFrequency, string[] pAppKeywords, UnityAction<List<string>> pOnIllegalProcessFound)
	{
		IllegalProcessChecker ins = GetInstance();
		ins.m_nFrequency = pFrequency < 1 ? 30 : pFrequency;
		ins.OnIllegalProcessFound = pOnIllegalProcessFound;
		ins.m_KeywordList = new List<string>();
		if(pAppKeywords != null)
		{
			foreach(string v in pAppKeywords)
			{
				ins.m_KeywordList.Add(v.ToLower());
			}
		}
		IPCInitResult ret = IPCInitResult.Successful;

#if UNITY_ANDROID && !UNITY_EDITOR
		ins.m_ProcessGetter = new ProcessGetter_Android();
#endif
#if UNITY_IOS
		ins.m_ProcessGetter = new ProcessGetter_IOS();
#endif

		if(ins.m_ProcessGetter == null)
		{
			ret = IPCInitResult.TargetNotSupported;
		}
		else if(!ins.m_ProcessGetter.Initialize())
		{
			ret = IPCInitResult.Fail;
			ins.m_ProcessGetter = null;
		}
		return ret;
	}

	public static void Run()
	{
		IllegalProcessChecker ins = GetInstance();
		if(ins.m_ProcessGetter == null)
			return;
		ins.m_bRunning = true;
		ins.m_bGetting = false;
		CheckImmediately();
	}

	public static void Pause()
	{
		IllegalProcessChecker ins = GetInstance();
		if(ins.m_ProcessGetter == null)
			return;
		ins.m_bRunning = false;
	}

	public static void Resume()
	{
		IllegalProcessChecker ins = GetInstance();
		if(ins.m_ProcessGetter == null)
			return;
		ins.m_bRunning = true;
		ins.m_fTimeCount = ins.m_nFrequency;
	}

	public static void CheckImmediately()
	{
		if(m_Ins == null)
			return;

		if(m_Ins.m_bRunning && !m_Ins.m_bGetting)
			m_Ins.m_fTimeCount = m_Ins.m_nFrequency;
	}

	void ReciveProcessNameList(string pName)
	{
		m_RunningList.Clear();
		if(!string.IsNullOrEmpty(pName))
		{
			string[] nameList = pName.Split('\n');
			foreach(string v in nameList)
			{
				m_RunningList.Add(v);
			}
		}
		Check();
	}

	void Check()
	{
		List<string> illegalProcessList = new List<string>();
		if(m_RunningList.Count == 0)
		{
			m_bGetting = false;
			return;
		}
		foreach(string p in m_RunningList)
		{
			foreach(string k in m_KeywordList)
			{
				if(p.ToLower().Contains(k))
				{
					illegalProcessList.Add(p);
				}
			}
		}

		if(illegalProcessList.Count > 0)
		{
			m_bRunning = false;
			if(OnIllegalProcessFound != null)
			{
				OnIllegalProcessFound.Invoke(illegalProcessList);
			}
		}
		m_bGetting = false;
	}

	private static IllegalProcessChecker GetInstance()
	{
		if(m_Ins == null)
		{
			GameObject go = new GameObject(GAMEOBJECT_NAME);
			DontDestroyOnLoad(go);
			m_Ins = go.AddComponent<IllegalProcessChecker>();
		}
		return m_Ins;
	}

}
