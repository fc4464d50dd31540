/*
 * Holds one shop entry read from the binary data stream. It covers the item sold and its count,
 * four regular prices and four discounted prices, category and status codes, a purchase limit,
 * four time values, a raw gift string, and a gift item with its count. LoadData fills all 29
 * fields in a fixed order, and the integer ones go into ObscuredInt so they stay masked in memory
 * until a property casts them back. The class applies no rule linking prices, discount times or
 * limits; every value is kept exactly as read.
 */
using Data.util;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_mallBean
    {
        private ObscuredInt _t_id;

		public int t_id
		{
			get{return (int)_t_id;}
			set{_t_id = value;}
		}

		public string t_name{ get; set;}

		public string t_item_icon{ get; set;}

		public string t_bg_icon{ get; set;}

		private ObscuredInt _t_item_id;

		public int t_item_id
		{
			get{return (int)_t_item_id;}
			set{_t_item_id = value;}
		}

		private ObscuredInt _t_item_count;

		public int t_item_count
		{
			get{return (int)_t_item_count;}
			set{_t_item_count = value;}
		}

		private ObscuredInt _t_index;

		public int t_index
		{
			get{return (int)_t_index;}
			set{_t_index = value;}
		}

		public string t_icon_title{ get; set;}

		/// <summary>
		/// Each of the four currency prices (rune, gold, rmb, jew) has a matching t_price_discount_
		/// field further down. Nothing in this class relates a price to its discount.
		/// </summary>
		private ObscuredInt _t_price_rune;

		public int t_price_rune
		{
			get{return (int)_t_price_rune;}
			set{_t_price_rune = value;}
		}

		private ObscuredInt _t_price_gold;

		public int t_price_gold
		{
			get{return (int)_t_price_gold;}
			set{_t_price_gold = value;}
		}

		private ObscuredInt _t_price_rmb;

		public int t_price_rmb
		{
			get{return (int)_t_price_rmb;}
			set{_t_price_rmb = value;}
		}

		private ObscuredInt _t_price_jew;

		public int t_price_jew
		{
			get{return (int)_t_price_jew;}
			set{_t_price_jew = value;}
		}

		private ObscuredInt _t_price_discount_rune;

		public int t_price_discount_rune
		{
			get{return (int)_t_price_discount_rune;}
			set{_t_price_discount_rune = value;}
		}

		private ObscuredInt _t_price_discount_gold;

		public int t_price_discount_gold
		{
			get{return (int)_t_price_discount_gold;}
			set{_t_price_discount_gold = value;}
		}

		private ObscuredInt _t_price_discount_rmb;

		public int t_price_discount_rmb
		{
			get{return (int)_t_price_discount_rmb;}
			set{_t_price_discount_rmb = value;}
		}

		private ObscuredInt _t_price_discount_jew;

		public int t_price_discount_jew
		{
			get{return (int)_t_price_discount_jew;}
			set{_t_price_discount_jew = value;}
		}

		private ObscuredInt _t_main_type;

		public int t_main_type
		{
			get{return (int)_t_main_type;}
			set{_t_main_type = value;}
		}

		private ObscuredInt _t_sub_type;

		public int t_sub_type
		{
			get{return (int)_t_sub_type;}
			set{_t_sub_type = value;}
		}

		private ObscuredInt _t_item_type;

		public int t_item_type
		{
			get{return (int)_t_item_type;}
			set{_t_item_type = value;}
		}

		private ObscuredInt _t_status;

		public int t_status
		{
			get{return (int)_t_status;}
			set{_t_status = value;}
		}

		private ObscuredInt _t_limit_type;

		public int t_limit_type
		{
			get{return (int)_t_limit_type;}
			set{_t_limit_type = value;}
		}

		private ObscuredInt _t_limit_count;

		public int t_limit_count
		{
			get{return (int)_t_limit_count;}
			set{_t_limit_count = value;}
		}

		/// <summary>
		/// The four time values are kept as 32-bit ints, with no unit conversion or range check.
		/// Any comparison with a clock has to use whatever unit the data was written in.
		/// </summary>
		private ObscuredInt _t_time_discount_start;

		public int t_time_discount_start
		{
			get{return (int)_t_time_discount_start;}
			set{_t_time_discount_start = value;}
		}

		private ObscuredInt _t_time_discount_end;

		public int t_time_discount_end
		{
			get{return (int)_t_time_discount_end;}
			set{_t_time_discount_end = value;}
		}

		private ObscuredInt _t_time_up;

		public int t_time_up
		{
			get{return (int)_t_time_up;}
			set{_t_time_up = value;}
		}

		private ObscuredInt _t_time_down;

		public int t_time_down
		{
			get{return (int)_t_time_down;}
			set{_t_time_down = value;}
		}

		/// <summary>
		/// Kept as the raw string read from the stream and not parsed here. It is separate from the
		/// t_gift_item_id and t_gift_item_count integers that follow.
		/// </summary>
		public string t_giveitems{ get; set;}

		private ObscuredInt _t_gift_item_id;

		public int t_gift_item_id
		{
			get{return (int)_t_gift_item_id;}
			set{_t_gift_item_id = value;}
		}

		private ObscuredInt _t_gift_item_count;

		public int t_gift_item_count
		{
			get{return (int)_t_gift_item_count;}
			set{_t_gift_item_count = value;}
		}

        /// <summary>
        /// Reads are positional, 29 in the order the members are declared. The strings come at
        /// positions 2, 3, 4, 8 and 27, and the rest are integers. Moving any read shifts every
        /// later field. A null stream leaves strings null and integers zero.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                _t_id = dis.ReadInt();
                t_name = dis.ReadUTF();
                t_item_icon = dis.ReadUTF();
                t_bg_icon = dis.ReadUTF();
                _t_item_id = dis.ReadInt();
                _t_item_count = dis.ReadInt();
                _t_index = dis.ReadInt();
                t_icon_title = dis.ReadUTF();
                _t_price_rune = dis.ReadInt();
                _t_price_gold = dis.ReadInt();
                _t_price_rmb = dis.ReadInt();
                _t_price_jew = dis.ReadInt();
                // The discount reads follow the regular prices in the same currency order. If the
                // data wrote them in a different order, each discount would land on the wrong
                // currency without any error.
                _t_price_discount_rune = dis.ReadInt();
                _t_price_discount_gold = dis.ReadInt();
                _t_price_discount_rmb = dis.ReadInt();
                _t_price_discount_jew = dis.ReadInt();
                _t_main_type = dis.ReadInt();
                _t_sub_type = dis.ReadInt();
                _t_item_type = dis.ReadInt();
                _t_status = dis.ReadInt();
                _t_limit_type = dis.ReadInt();
                _t_limit_count = dis.ReadInt();
                _t_time_discount_start = dis.ReadInt();
                _t_time_discount_end = dis.ReadInt();
                _t_time_up = dis.ReadInt();
                _t_time_down = dis.ReadInt();
                // The only string after the time block. It sits between t_time_down and the two
                // gift integers, so moving it misaligns both gift fields.
                t_giveitems = dis.ReadUTF();
                _t_gift_item_id = dis.ReadInt();
                _t_gift_item_count = dis.ReadInt();
            }
        }
    }
}
