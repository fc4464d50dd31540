/*
 * Holds one map record read from the binary data stream. It covers the id, text and asset
 * references, timing values, drop settings, the settlement type and its parameter, success and
 * failure reward strings, and revive timing. LoadData reads 21 values in a fixed order: nine
 * strings and twelve integers. The integers go into m_-prefixed ObscuredInt fields that stay
 * masked in memory until each property casts them back to int. Unlike the t_ beans, the property
 * names here carry no t_ prefix.
 */
using Data.util;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_mapBean
    {
        private ObscuredInt m_id;
        /**地图ID */
        public int id
        {
            get { return (int)m_id; }
            set { m_id = value; }
        }

        /**地图名字 */
        public string name { get; set; }

        /**地图描述 */
        public string desc { get; set; }

        /**地图文件路径 */
        public string mapBytes { get; set; }

        private ObscuredInt m_BGM;
        /**地图音乐 */
        public int BGM
        {
            get { return (int)m_BGM; }
            set { m_BGM = value; }
        }

        /**地图资源 */
        public string res { get; set; }

        /// <summary>
        /// run_time, extra_time and auto_destroy are stored as read, with no unit conversion or
        /// range check.
        /// </summary>
        private ObscuredInt m_run_time;
        public int run_time
        {
            get { return (int)m_run_time; }
            set { m_run_time = value; }
        }

        private ObscuredInt m_extra_time;
        public int extra_time
        {
            get { return (int)m_extra_time; }
            set { m_extra_time = value; }
        }

        private ObscuredInt m_auto_destroy;
        public int auto_destroy
        {
            get { return (int)m_auto_destroy; }
            set { m_auto_destroy = value; }
        }

        /// <summary>
        /// drop_rate and the two random_drop values are stored unscaled. No division or percentage
        /// conversion happens in this class.
        /// </summary>
        private ObscuredInt m_drop_rate;
        public int drop_rate
        {
            get { return (int)m_drop_rate; }
            set { m_drop_rate = value; }
        }

        private ObscuredInt m_random_drop_time;
        public int random_drop_time
        {
            get { return (int)m_random_drop_time; }
            set { m_random_drop_time = value; }
        }

        private ObscuredInt m_random_drop_count;
        public int random_drop_count
        {
            get { return (int)m_random_drop_count; }
            set { m_random_drop_count = value; }
        }

        /// <summary>
        /// Raw string from the stream, not parsed here.
        /// </summary>
        public string drop_item { get; set; }

        private ObscuredInt m_calcType;
        /**结算类型 */
        public int calcType
        {
            get { return (int)m_calcType; }
            set { m_calcType = value; }
        }

        private ObscuredInt m_calcReachCount;
        /**结算类型参数 */
        public int calcReachCount
        {
            get { return (int)m_calcReachCount; }
            set { m_calcReachCount = value; }
        }

        /// <summary>
        /// Success reward, kept as unparsed text like the other three reward strings.
        /// </summary>
        public string sucReward { get; set; }

        /**成功获得额外掉落 */
        public string sucDorp { get; set; }

        public string failReward { get; set; }

        /**失败获得额外掉落 */
        public string failDorp { get; set; }

        private ObscuredInt m_reliveTime;
        /**复活时间 */
        public int reliveTime
        {
            get { return (int)m_reliveTime; }
            set { m_reliveTime = value; }
        }

        private ObscuredInt m_reliveProtect;
        /**英雄复活免疫时间 */
        public int reliveProtect
        {
            get { return (int)m_reliveProtect; }
            set { m_reliveProtect = value; }
        }

        /// <summary>
        /// Reads follow declaration order. The four reward strings come as a success pair, then a
        /// failure pair. Because all four are strings, a data file written in another order would
        /// swap success and failure rewards with no read error. A null stream leaves every field at
        /// its default.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                m_id = dis.ReadInt();
                name = dis.ReadUTF();
                desc = dis.ReadUTF();
                mapBytes = dis.ReadUTF();
                m_BGM = dis.ReadInt();
                res = dis.ReadUTF();
                m_run_time = dis.ReadInt();
                m_extra_time = dis.ReadInt();
                m_auto_destroy = dis.ReadInt();
                m_drop_rate = dis.ReadInt();
                m_random_drop_time = dis.ReadInt();
                m_random_drop_count = dis.ReadInt();
                drop_item = dis.ReadUTF();
                m_calcType = dis.ReadInt();
                m_calcReachCount = dis.ReadInt();
                sucReward = dis.ReadUTF();
                sucDorp = dis.ReadUTF();
                failReward = dis.ReadUTF();
                failDorp = dis.ReadUTF();
                // The two revive integers are the last reads, so anything appended to the layout
                // must be read after them.
                m_reliveTime = dis.ReadInt();
                m_reliveProtect = dis.ReadInt();
            }
        }
    }
}
