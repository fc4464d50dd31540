/*
 * Holds one row of the voice text table: two integers, an id and a type, then one string, read in
 * that order by LoadData.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_voiceBean
    { 
        //#编号  
        private ObscuredInt m_t_id;          //#编号  
        //#语音文本类型  
        private ObscuredInt m_t_type;          //#语音文本类型  
        //#语音文本  
        public String t_voicename { get; set; }          //#语音文本  


        public int t_id { get { return m_t_id; } set { m_t_id = value; } }          //#编号  
        public int t_type { get { return m_t_type; } set { m_t_type = value; } }          //#语音文本类型  



        /// <summary>
        /// Each record is two ReadInt calls then one ReadUTF; a null stream leaves the object
        /// unchanged.
        /// </summary>
        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                this.m_t_id = dis.ReadInt();  //#编号  
                this.m_t_type = dis.ReadInt();  //#语音文本类型  
                this.t_voicename = dis.ReadUTF();  //#语音文本  

            }
        }
    }
}
