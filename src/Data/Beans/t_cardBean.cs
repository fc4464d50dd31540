/*
 * Holds one card record read from a binary stream. LoadData reads 1 int, the t_des string and then
 * 7 ints, storing the numbers in ObscuredInt backing fields that the int properties decode on get
 * and re-encode on set. A null stream leaves all fields as they were.
 */
namespace Data.Beans
{
    public class t_cardBean
    {
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_id;
        public int t_id
        {
            get
            {
                return (int)m_t_id;
            }
            set
            {
                m_t_id = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        public string t_des { get; set; }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_day;
        public int t_day
        {
            get
            {
                return (int)m_t_day;
            }
            set
            {
                m_t_day = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_type;
        public int t_type
        {
            get
            {
                return (int)m_t_type;
            }
            set
            {
                m_t_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_price;
        public int t_price
        {
            get
            {
                return (int)m_t_price;
            }
            set
            {
                m_t_price = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        /// <summary>
        /// Two type/value pairs are kept, one with buy_ in its names and one without. LoadData
        /// reads each _type field immediately before the field of the same name without _type.
        /// </summary>
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buy_currency_type;
        public int t_buy_currency_type
        {
            get
            {
                return (int)m_t_buy_currency_type;
            }
            set
            {
                m_t_buy_currency_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_buy_currency;
        public int t_buy_currency
        {
            get
            {
                return (int)m_t_buy_currency;
            }
            set
            {
                m_t_buy_currency = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_currency_type;
        public int t_currency_type
        {
            get
            {
                return (int)m_t_currency_type;
            }
            set
            {
                m_t_currency_type = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }
        private CodeStage.AntiCheat.ObscuredTypes.ObscuredInt m_t_currency;
        public int t_currency
        {
            get
            {
                return (int)m_t_currency;
            }
            set
            {
                m_t_currency = (CodeStage.AntiCheat.ObscuredTypes.ObscuredInt)value;
            }
        }

        /// <summary>
        /// Reads go straight to the backing fields in record order. t_des is the second read, and
        /// the seven ints from t_day to t_currency follow it with nothing between them, so moving
        /// that string read would misalign every later int.
        /// </summary>
        public  void LoadData(DataInputStream dis)
        {
            if(dis != null)
            {
                m_t_id=dis.ReadInt();
                this.t_des=dis.ReadUTF();
                m_t_day=dis.ReadInt();
                m_t_type=dis.ReadInt();
                m_t_price=dis.ReadInt();
                // For example, stream ints 2, 50, 1, 10 after t_price give t_buy_currency_type 2,
                // t_buy_currency 50, t_currency_type 1 and t_currency 10.
                m_t_buy_currency_type=dis.ReadInt();
                m_t_buy_currency=dis.ReadInt();
                m_t_currency_type=dis.ReadInt();
                m_t_currency=dis.ReadInt();
            }
        }
    }
}
