/*
 * Holds one item record read from the binary data stream. LoadData reads five strings and
 * seventeen integers in a fixed, interleaved order. The integers go into ObscuredInt fields, which
 * keep them masked in memory, and each property casts them back to int. Unlike the hero record,
 * t_name and t_desc are plain auto-properties, so they return the stored text with no
 * language-table lookup.
 */
using Data.util;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_itemBean
    {
        private ObscuredInt _t_id;

		public int t_id
		{
			get{return (int)_t_id;}
			set{_t_id = value;}
		}

		/// <summary>
		/// Returns exactly the text LoadData stored. A numeric value here stays a number string and
		/// is not resolved through BeanFactory.
		/// </summary>
		public string t_name{ get; set;}

		public string t_desc{ get; set;}

		private ObscuredInt _t_type;

		public int t_type
		{
			get{return (int)_t_type;}
			set{_t_type = value;}
		}

		private ObscuredInt _t_carryType;

		public int t_carryType
		{
			get{return (int)_t_carryType;}
			set{_t_carryType = value;}
		}

		private ObscuredInt _t_fightType;

		public int t_fightType
		{
			get{return (int)_t_fightType;}
			set{_t_fightType = value;}
		}

		private ObscuredInt _t_mapShow;

		public int t_mapShow
		{
			get{return (int)_t_mapShow;}
			set{_t_mapShow = value;}
		}

		public string t_icon{ get; set;}

		public string t_bg_icon{ get; set;}

		public string t_tip_icon{ get; set;}

		private ObscuredInt _t_index;

		public int t_index
		{
			get{return (int)_t_index;}
			set{_t_index = value;}
		}

		private ObscuredInt _t_max;

		public int t_max
		{
			get{return (int)_t_max;}
			set{_t_max = value;}
		}

		private ObscuredInt _t_cooldown;

		public int t_cooldown
		{
			get{return (int)_t_cooldown;}
			set{_t_cooldown = value;}
		}

		private ObscuredInt _t_can_sell;

		public int t_can_sell
		{
			get{return (int)_t_can_sell;}
			set{_t_can_sell = value;}
		}

		private ObscuredInt _t_sell_type;

		public int t_sell_type
		{
			get{return (int)_t_sell_type;}
			set{_t_sell_type = value;}
		}

		private ObscuredInt _t_sell_price;

		public int t_sell_price
		{
			get{return (int)_t_sell_price;}
			set{_t_sell_price = value;}
		}

		private ObscuredInt _t_quality;

		public int t_quality
		{
			get{return (int)_t_quality;}
			set{_t_quality = value;}
		}

		private ObscuredInt _t_auto_use;

		public int t_auto_use
		{
			get{return (int)_t_auto_use;}
			set{_t_auto_use = value;}
		}

		private ObscuredInt _t_can_use_more;

		public int t_can_use_more
		{
			get{return (int)_t_can_use_more;}
			set{_t_can_use_more = value;}
		}

		private ObscuredInt _t_params1;

		public int t_params1
		{
			get{return (int)_t_params1;}
			set{_t_params1 = value;}
		}

		private ObscuredInt _t_params2;

		public int t_params2
		{
			get{return (int)_t_params2;}
			set{_t_params2 = value;}
		}

		private ObscuredInt _t_porperty;

		public int t_porperty
		{
			get{return (int)_t_porperty;}
			set{_t_porperty = value;}
		}

        /// <summary>
        /// The string reads sit between integer reads: two after t_id, and three after t_mapShow. A
        /// layout change must keep this interleaving. For example, swapping t_desc with t_type
        /// would make each read take bytes meant for a different field, and every field after it
        /// would be misaligned. A null stream leaves strings null and integers zero.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                // The int is assigned straight to the ObscuredInt field through its implicit
                // conversion, so the masked form is made at load time and not on a later property
                // write.
                _t_id = dis.ReadInt();
                t_name = dis.ReadUTF();
                t_desc = dis.ReadUTF();
                _t_type = dis.ReadInt();
                _t_carryType = dis.ReadInt();
                _t_fightType = dis.ReadInt();
                _t_mapShow = dis.ReadInt();
                t_icon = dis.ReadUTF();
                t_bg_icon = dis.ReadUTF();
                t_tip_icon = dis.ReadUTF();
                // t_index and the integers after it follow the three icon strings, so moving any
                // icon read shifts all seventeen-minus-five integers that come later.
                _t_index = dis.ReadInt();
                _t_max = dis.ReadInt();
                _t_cooldown = dis.ReadInt();
                _t_can_sell = dis.ReadInt();
                _t_sell_type = dis.ReadInt();
                _t_sell_price = dis.ReadInt();
                _t_quality = dis.ReadInt();
                _t_auto_use = dis.ReadInt();
                _t_can_use_more = dis.ReadInt();
                _t_params1 = dis.ReadInt();
                _t_params2 = dis.ReadInt();
                // The last read. Anything appended to the data layout must be read after this
                // line.
                _t_porperty = dis.ReadInt();
            }
        }
    }
}
