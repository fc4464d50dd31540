/*
 * Holds one hero record read from a binary data stream. LoadData fills every field in a fixed
 * order, and integers go into ObscuredInt fields, which keep them masked in memory and turn them
 * back into int on each property read. The name and description getters treat numeric text as a
 * key into BeanFactory's language table. LoadData stores the raw text through the setters, so the
 * lookup happens on each read.
 */
using Data.util;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_heroBean
    {
        private ObscuredInt _t_id;

		public int t_id
		{
			get{return (int)_t_id;}
			set{_t_id = value;}
		}

		private ObscuredInt _t_default_skinId;

		public int t_default_skinId
		{
			get{return (int)_t_default_skinId;}
			set{_t_default_skinId = value;}
		}

		public string t_experiment{ get; set;}

		private string _t_name;
		/// <summary>
		/// Example: a stored "1005" parses to 1005, and the getter returns the language entry for
		/// 1005 with no format arguments. If that entry comes back empty, or the text is not
		/// numeric (such as "Knight"), the stored text is returned unchanged. A null field stays
		/// null because TryParse fails on it.
		/// </summary>
		public string t_name
		{
			get{
				int nameId;
				if(int.TryParse(_t_name, out nameId))
				{
					string txt = BeanFactory.getLanguageContent(nameId, new object[0]);
					if(txt == string.Empty)
					{
						return _t_name;
					}
					else
					{
						return txt;
					}
				} 
				else
				{
					return _t_name;
				}
			}
			set{_t_name = value;}
		}

		private ObscuredInt _t_sex;

		public int t_sex
		{
			get{return (int)_t_sex;}
			set{_t_sex = value;}
		}

		public string t_skinId{ get; set;}

		public string t_material{ get; set;}

		private ObscuredInt _t_action_id;

		public int t_action_id
		{
			get{return (int)_t_action_id;}
			set{_t_action_id = value;}
		}

		public string t_avatar{ get; set;}

		private string _t_des;
		/// <summary>
		/// Resolves exactly like t_name. Numeric text is looked up, and an empty lookup result or
		/// non-numeric text falls back to the stored value.
		/// </summary>
		public string t_des
		{
			get{
				int desId;
				if(int.TryParse(_t_des, out desId))
				{
					string txt = BeanFactory.getLanguageContent(desId, new object[0]);
					if(txt == string.Empty)
					{
						return _t_des;
					}
					else
					{
						return txt;
					}
				} 
				else
				{
					return _t_des;
				}
			}
			set{_t_des = value;}
		}

		public string t_speech{ get; set;}

		private ObscuredInt _t_skill1_ID;

		public int t_skill1_ID
		{
			get{return (int)_t_skill1_ID;}
			set{_t_skill1_ID = value;}
		}

		private ObscuredInt _t_skill2_ID;

		public int t_skill2_ID
		{
			get{return (int)_t_skill2_ID;}
			set{_t_skill2_ID = value;}
		}

		private ObscuredInt _t_mallId;

		public int t_mallId
		{
			get{return (int)_t_mallId;}
			set{_t_mallId = value;}
		}

        /// <summary>
        /// Reads are positional, so their order must match the data layout exactly. Moving or
        /// adding one read shifts every later field. A null stream leaves all fields at their
        /// defaults.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                _t_id = dis.ReadInt();
                _t_default_skinId = dis.ReadInt();
                t_experiment = dis.ReadUTF();
                t_name = dis.ReadUTF();
                _t_sex = dis.ReadInt();
                t_skinId = dis.ReadUTF();
                t_material = dis.ReadUTF();
                _t_action_id = dis.ReadInt();
                t_avatar = dis.ReadUTF();
                t_des = dis.ReadUTF();
                t_speech = dis.ReadUTF();
                _t_skill1_ID = dis.ReadInt();
                _t_skill2_ID = dis.ReadInt();
                _t_mallId = dis.ReadInt();
            }
        }
    }
}
