/*
 * Holds one t_robot_name row: an ObscuredInt id and a plain string name, both read by LoadData.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_robot_nameBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_id;		// 编号
		public t_robot_nameBean(){}

		public int id
		{
			set { m_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_id; }
		}

		public string name{get;set;}


		/// <summary>
		/// Reads the id, then the name; a null stream changes nothing.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				name = (string)dis.ReadUTF();
		}
	}
}
