/*
 * Holds one hero level row: five integers that LoadData reads in a fixed order into ObscuredInt
 * fields, which stay masked in memory and come back as plain ints through the properties.
 */
using Data.util;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_hero_levelBean
    {
        private ObscuredInt _t_id;

		public int t_id
		{
			get{return (int)_t_id;}
			set{_t_id = value;}
		}

		private ObscuredInt _t_job_id;

		public int t_job_id
		{
			get{return (int)_t_job_id;}
			set{_t_job_id = value;}
		}

		private ObscuredInt _t_level;

		public int t_level
		{
			get{return (int)_t_level;}
			set{_t_level = value;}
		}

		private ObscuredInt _t_attributeId;

		public int t_attributeId
		{
			get{return (int)_t_attributeId;}
			set{_t_attributeId = value;}
		}

		private ObscuredInt _t_level_exp;

		public int t_level_exp
		{
			get{return (int)_t_level_exp;}
			set{_t_level_exp = value;}
		}

        /// <summary>
        /// Reads are positional. A null stream leaves every field at zero, and moving or adding a
        /// read shifts all later fields.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                _t_id = dis.ReadInt();
                _t_job_id = dis.ReadInt();
                _t_level = dis.ReadInt();
                _t_attributeId = dis.ReadInt();
                _t_level_exp = dis.ReadInt();
            }
        }
    }
}
