/*
 * Holds one record of a table and fills it from a binary stream. Each integer column is kept in a
 * private ObscuredInt field, which stores the value encrypted in memory. A public int property
 * exposes each such field and converts in both directions, so callers see plain ints. String
 * columns are ordinary auto-properties. LoadData is the only code here that fills the fields. It
 * reads every column from the DataInputStream in one fixed sequence, so the stream must be at the
 * start of a record, and after the call it sits just past that record.
 */
using Data;
using CodeStage.AntiCheat.ObscuredTypes;
namespace Data {
	namespace Beans {
		public class t_coinmallBean
        {        
             /// <summary>
             /// Backing field for t_id. The setter stores an int through ObscuredInt's implicit
             /// conversion and the getter converts back, so the encryption never shows outside the
             /// class. Every other ObscuredInt and int property pair in this class works the same
             /// way.
             /// </summary>
             private ObscuredInt m_t_id;
                public int t_id
                {
                      get { return m_t_id; }
                      set { m_t_id = value; }
                }
                      
                /// <summary>
                /// String columns are not obscured. They stay null until LoadData assigns them.
                /// </summary>
                public string t_name { get; set; }
                      
                public string t_item_icon { get; set; }
                      
             private ObscuredInt m_t_item_id;
                public int t_item_id
                {
                      get { return m_t_item_id; }
                      set { m_t_item_id = value; }
                }
                      
             private ObscuredInt m_t_item_count;
                public int t_item_count
                {
                      get { return m_t_item_count; }
                      set { m_t_item_count = value; }
                }
                      
             private ObscuredInt m_t_index;
                public int t_index
                {
                      get { return m_t_index; }
                      set { m_t_index = value; }
                }
                      
                public string t_description { get; set; }
                      
                public string t_icon_title { get; set; }
                      
             private ObscuredInt m_t_price;
                public int t_price
                {
                      get { return m_t_price; }
                      set { m_t_price = value; }
                }
                      
             private ObscuredInt m_t_price_discount;
                public int t_price_discount
                {
                      get { return m_t_price_discount; }
                      set { m_t_price_discount = value; }
                }
                      
             private ObscuredInt m_t_status;
                public int t_status
                {
                      get { return m_t_status; }
                      set { m_t_status = value; }
                }
                      
             private ObscuredInt m_t_limit_type;
                public int t_limit_type
                {
                      get { return m_t_limit_type; }
                      set { m_t_limit_type = value; }
                }
                      
             private ObscuredInt m_t_limit_count;
                public int t_limit_count
                {
                      get { return m_t_limit_count; }
                      set { m_t_limit_count = value; }
                }
                      
             private ObscuredInt m_t_time_discount_start;
                public int t_time_discount_start
                {
                      get { return m_t_time_discount_start; }
                      set { m_t_time_discount_start = value; }
                }
                      
             private ObscuredInt m_t_time_discount_end;
                public int t_time_discount_end
                {
                      get { return m_t_time_discount_end; }
                      set { m_t_time_discount_end = value; }
                }
                      
             private ObscuredInt m_t_time_up;
                public int t_time_up
                {
                      get { return m_t_time_up; }
                      set { m_t_time_up = value; }
                }
                      
             private ObscuredInt m_t_time_down;
                public int t_time_down
                {
                      get { return m_t_time_down; }
                      set { m_t_time_down = value; }
                }
                      
                public string t_giveitems { get; set; }
                      
             private ObscuredInt m_t_payway;
                public int t_payway
                {
                      get { return m_t_payway; }
                      set { m_t_payway = value; }
                }
            		

			        /// <summary>
			        /// Reads one record of 19 columns: 14 ints through ReadInt and 5 strings
			        /// through ReadUTF. Repeated calls on the same stream read consecutive records,
			        /// one per bean.
			        /// </summary>
			        public void LoadData(DataInputStream dis)
                    {
                        // A null stream makes the method return at once with no exception. Every
                        // property keeps its current value, so a new bean keeps null strings and
                        // default ints.
                        if (dis == null)
                            return;
                         
                      // The sequence of these reads is the record layout. Moving, adding or
                      // dropping a line misaligns every later column. For example, reading t_name
                      // first would make ReadUTF consume the data written for t_id, and every
                      // field after it would be read from the wrong position.
                      this.m_t_id = dis.ReadInt();
                      this.t_name = dis.ReadUTF();
                      this.t_item_icon = dis.ReadUTF();
                      // Ints are assigned straight to the ObscuredInt fields, not through the
                      // properties. Both paths end in the same implicit int conversion, so the
                      // stored result is the same.
                      this.m_t_item_id = dis.ReadInt();
                      this.m_t_item_count = dis.ReadInt();
                      this.m_t_index = dis.ReadInt();
                      // The first six columns match t_exchangeBean in order and type. The layouts
                      // differ from this column on.
                      this.t_description = dis.ReadUTF();
                      this.t_icon_title = dis.ReadUTF();
                      this.m_t_price = dis.ReadInt();
                      this.m_t_price_discount = dis.ReadInt();
                      this.m_t_status = dis.ReadInt();
                      this.m_t_limit_type = dis.ReadInt();
                      this.m_t_limit_count = dis.ReadInt();
                      this.m_t_time_discount_start = dis.ReadInt();
                      this.m_t_time_discount_end = dis.ReadInt();
                      this.m_t_time_up = dis.ReadInt();
                      this.m_t_time_down = dis.ReadInt();
                      // t_giveitems is stored exactly as read. It is not parsed here.
                      this.t_giveitems = dis.ReadUTF();
                      // Last column. After this line the stream is positioned directly after this
                      // record's data.
                      this.m_t_payway = dis.ReadInt();
                              
			        }
        }
	}
}
