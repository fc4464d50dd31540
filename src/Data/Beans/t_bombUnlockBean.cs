/*
 * Holds one row made of an obscured integer id and three plain strings, which LoadData reads in
 * declaration order with one ReadInt followed by three ReadUTF calls; a null stream leaves every
 * value unchanged.
 */
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_bombUnlockBean
    {
        private ObscuredInt m_t_id;
        public int t_id
        {
            get { return m_t_id; }
            set { m_t_id = value; }
        }

        //------------------进度标识ID
        public string t_tabName { get; set; }

        //------------------切分标识名称（切分显示需要）
        public string t_endBombId { get; set; }

        public string t_line { get; set; }

        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                {//进度标识ID
                    m_t_id = dis.ReadInt();
                }
                {//切分标识名称（切分显示需要）
                    t_tabName = dis.ReadUTF();
                }
                {
                    // t_endBombId is read with ReadUTF, so it is kept as a plain string rather
                    // than an obscured integer.
                    t_endBombId = dis.ReadUTF();
                }
                {
                    t_line = dis.ReadUTF();
                }
            }
        }
    }
}
