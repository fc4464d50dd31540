/*
 * Holds one t_monster configuration row keyed by t_id, with five more integer references and two
 * strings, loaded by LoadData. Each int is held as an ObscuredInt and exposed through an int
 * property that converts on each access. The fields t_name and t_desc are ordinary strings. The
 * hero, skin, wing, bomb and attribute values are stored only as numbers, and this class does not
 * look any of them up.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_monsterBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// 怪兽id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_heroId;		// 英雄资源
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_skinId;		// 皮肤资源
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_wingId;		// 翅膀资源
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_bombId;		// 怪兽自爆效果
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_attributeId;		// 属性
		public t_monsterBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public string t_name{get;set;}


		public int t_heroId
		{
			set { m_t_heroId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_heroId; }
		}

		public int t_skinId
		{
			set { m_t_skinId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_skinId; }
		}

		public int t_wingId
		{
			set { m_t_wingId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_wingId; }
		}

		public int t_bombId
		{
			set { m_t_bombId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_bombId; }
		}

		public string t_desc{get;set;}


		public int t_attributeId
		{
			set { m_t_attributeId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_attributeId; }
		}


		/// <summary>
		/// Strings and ints are interleaved: t_id, then t_name, then the four resource ids, then
		/// t_desc, with t_attributeId last. Each read takes the next value in sequence, so reading
		/// t_desc at any other point would misread every later field. A null stream returns before
		/// any field is touched.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_name = (string)dis.ReadUTF();
				m_t_heroId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_skinId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_wingId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				m_t_bombId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_desc = (string)dis.ReadUTF();
				m_t_attributeId = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
