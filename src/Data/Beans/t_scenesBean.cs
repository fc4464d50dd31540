/*
 * Holds one t_scenes row: an id, five strings and a minimum hero level, loaded by LoadData. The
 * two ints sit in ObscuredInt fields behind int properties.
 */
using UnityEngine;
using Data.Beans;

namespace Data.Beans
{
	public class t_scenesBean {

		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;		// id
		private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_hero_level;		// 英雄等级下限
		public t_scenesBean(){}

		public int t_id
		{
			set { m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_id; }
		}

		public string t_name{get;set;}


		public string t_bgmusic{get;set;}


		public string t_bossname{get;set;}


		public string t_diaoluo{get;set;}


		public string t_pets{get;set;}


		public int t_hero_level
		{
			set { m_t_hero_level = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value; }
			get { return (int)m_t_hero_level; }
		}


		/// <summary>
		/// Reads t_id, then the five strings in declaration order, then t_hero_level. A null stream
		/// leaves the object as it is.
		/// </summary>
		public void LoadData ( DataInputStream dis) {
			if (dis == null) return;
				
				m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
				t_name = (string)dis.ReadUTF();
				t_bgmusic = (string)dis.ReadUTF();
				t_bossname = (string)dis.ReadUTF();
				t_diaoluo = (string)dis.ReadUTF();
				t_pets = (string)dis.ReadUTF();
				m_t_hero_level = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)dis.ReadInt(); 
		}
	}
}
