/*
 * Holds one row of the analytics event table: an integer id and three strings for event id, key
 * and value, read by LoadData in that order from a DataInputStream.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

namespace Data.Beans
{
    public class t_talkingdataBean
    { 
        //编号(后缀值为获取那个参数)  
        
        ObscuredInt m_t_id;          //编号(后缀值为获取那个参数)  
        //数据分析的事件ID（只能为英文）  
        public String t_eventId { get; set; }          //数据分析的事件ID（只能为英文）  
        //事件要记录的key（只能为英文）  
        public String t_key { get; set; }          //事件要记录的key（只能为英文）  
        //记录的内容（中英文都可）  
        public String t_value { get; set; }          //记录的内容（中英文都可）  


        /// <summary>
        /// m_t_id has no access modifier, so it is private like the other backing fields; this
        /// property converts it to int.
        /// </summary>
        public int t_id { get { return m_t_id; } set { m_t_id = value; } }          //编号(后缀值为获取那个参数)  



        public void LoadData(DataInputStream dis)
        {
            if (dis != null)
            {
                this.m_t_id = dis.ReadInt();  //编号(后缀值为获取那个参数)  
                this.t_eventId = dis.ReadUTF();  //数据分析的事件ID（只能为英文）  
                this.t_key = dis.ReadUTF();  //事件要记录的key（只能为英文）  
                this.t_value = dis.ReadUTF();  //记录的内容（中英文都可）  

            }
        }
    }
}
