/*
 * Holds one t_sensitive row: an ObscuredInt id and the string t_word, both set by LoadData.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_sensitiveBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		public t_sensitiveBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public string t_word{get;set;}


		/// <summary>
		/// Reads the id, then the word; a null stream returns with nothing set.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_word = (string)dis.ReadUTF();
		}
	}
}
