/*
 * Holds one t_match configuration row: an id, three strings and three integer settings, filled by
 * LoadData from a binary stream. The integers sit in ObscuredInt fields and are converted by their
 * int properties. The fields name, desc and maps are plain strings.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_matchBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_countDown;		// 倒计时
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_useItemCount;		// 道具使用个数
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_robotFillTime;		// 没有真人时机器人补充时间
		public t_matchBean(){}

		public int id
		{
			set { m_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_id; }
		}

		public string name{get;set;}


		public string desc{get;set;}


		/// <summary>
		/// The maps value is kept as the single raw string that was read; this class neither splits
		/// nor parses it.
		/// </summary>
		public string maps{get;set;}


		public int countDown
		{
			set { m_countDown = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_countDown; }
		}

		public int useItemCount
		{
			set { m_useItemCount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_useItemCount; }
		}

		public int robotFillTime
		{
			set { m_robotFillTime = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_robotFillTime; }
		}


		/// <summary>
		/// Reads id, then name, desc and maps, then countDown, useItemCount and robotFillTime. A
		/// null stream leaves the instance unchanged.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				name = (string)dis.ReadUTF();
				desc = (string)dis.ReadUTF();
				maps = (string)dis.ReadUTF();
				m_countDown = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_useItemCount = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_robotFillTime = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
