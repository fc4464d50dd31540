/*
 * Holds one t_mapObs configuration row: an id, a name and five integer settings, filled from a
 * binary stream by LoadData. Each integer is kept in an ObscuredInt field from the Anti-Cheat
 * Toolkit, and its int property converts to and from that form on every get and set. The name
 * field is a plain string auto-property. A new instance holds zeros and a null name until LoadData
 * runs.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_mapObsBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_desc;		// 描述
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_type;		// 类型
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_destory;		// 连续碰撞几次碰到怪物消失
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_resId;		// 资源id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_canMove;		// 是否可以在没轨道的地方移动
		public t_mapObsBean(){}

		/// <summary>
		/// The setter wraps the plain int in an ObscuredInt and the getter casts it back, so
		/// callers only ever see int; every property below works the same way.
		/// </summary>
		public int id
		{
			set { m_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_id; }
		}

		public string name{get;set;}


		public int desc
		{
			set { m_desc = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_desc; }
		}

		public int type
		{
			set { m_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_type; }
		}

		public int destory
		{
			set { m_destory = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_destory; }
		}

		public int resId
		{
			set { m_resId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_resId; }
		}

		public int canMove
		{
			set { m_canMove = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_canMove; }
		}


		/// <summary>
		/// Reads in a fixed order: id, name, desc, type, destory, resId, canMove. Each read takes
		/// the next value in the stream, so this order must match the data. A null stream returns
		/// early and leaves the fields unchanged.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				name = (string)dis.ReadUTF();
				m_desc = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_destory = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_resId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_canMove = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
