/*
 * Keeps the server list for the login screen and picks the server to show. setServiceList stores
 * the list sorted by descending id, and getLoginedServiceId loads the last used id from
 * PlayerLocalSetting. getLoginShowService needs both of these to have run, and it fills
 * LoginShowService. The name and state-image getters read LoginShowService, and getCurServiceIp
 * looks up the ip for PlayerInfo.curServiceId.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ServiceListManager : SingletonTemplate<ServiceListManager>
{
    /// <summary>
    /// Filled only by getLoginedServiceId; setLastServiceID writes the stored setting but leaves
    /// this field unchanged.
    /// </summary>
    public string lastServiceID;
    public List<Hashtable> serviceList;
    /// <summary>
    /// Observable holding the server shown on the login screen. It starts null, and the getters
    /// below treat null as no choice made.
    /// </summary>
    public XProperty<Hashtable> LoginShowService=new XProperty<Hashtable>(null);

    //本地缓存服务器
    public void setLastServiceID(string id)
    {
        //保存上次链接的服务器Code,下次再进就是这个了;
        SingletonTemplate<PlayerLocalSetting>.Singleton.setDataToHash("lastServiceID", id);
    }
    //从本地取出服务器ID
    public void getLoginedServiceId()
    {
        lastServiceID = SingletonTemplate<PlayerLocalSetting>.Singleton.getData("lastServiceID");
    }
    //根据服务器状态设置服务器图片
    public string getServiceStateImgName(int state)
    {
        // States 2 and 4 use the same sprite, and any state outside 0 to 4 falls back to the state
        // 0 sprite.
        switch (state)
        {
            case 0:
                return "atlas_login;fwq_wh";//维护中
            case 1:
                return "atlas_login;fwq_lc";//流畅
            case 2:
                return "atlas_login;fwq_hb";//火爆
            case 3:
                return "atlas_login;fwq_bm";
            case 4:
                return "atlas_login;fwq_hb";//火爆
        }
        return "atlas_login;fwq_wh";
    }
    //根据缓存的服务器Id,得出服务器要显示的属性
    public void getLoginShowService() {
        //如果lastServiceID为空字符串,表示没链接过
        if (lastServiceID.isNullOrEmpty())
        {
            //取出serviceState==4的服务器,如果没有serviceState==4,取第一个
            for (int i = 0; i < serviceList.Count; i++)
            {
                // With states 1, 4, 2 the loop stops at the second entry. With states 1, 2, 3 it
                // reaches the last index and picks entry 0. An empty list runs no pass, so
                // LoginShowService keeps its value.
                if (serviceList[i].HashToInt("serviceState") == 4)
                {
                    LoginShowService.setProperty(serviceList[i]);
                    break;
                }
                else if (i == serviceList.Count - 1)
                {
                    LoginShowService.setProperty(serviceList[0]);
                    break;
                }
            }
        }
        //表示链接过服务器
        else
        {
            // When no entry has the stored id, LoginShowService is left unchanged.
            foreach (Hashtable temp in serviceList)
            {
                //如果hash的id和记录的id一样,取出这一条数据
                if (temp.HashToString("id") == lastServiceID)
                {
                    LoginShowService.setProperty(temp);
                    break;
                }
            }
        }
    }

    //存储服务器列表,并且进行排序
    public void setServiceList(Hashtable[] list)
    {
        serviceList = new List<Hashtable>(list);
        serviceList.Sort(sortService);
    }

    //从高到底 进行按钮排序
    int sortService(Hashtable hash1, Hashtable hash2)
    {
        // Returns 0 for equal ids, so their final order is not defined.
        if (hash1.HashToInt("id") < hash2.HashToInt("id"))
        {
            // Returning 1 when hash1 has the smaller id puts larger ids first, so ids 3 and 7 sort
            // as 7, 3.
            return 1;
        }
        else if (hash1.HashToInt("id") == hash2.HashToInt("id"))
        {
            return 0;
        }
        else
        {
            return -1;
        }
    }

    string getLastServiceName(Hashtable serviceData)
    {
        if (serviceData.HashToInt("serviceState") == 4)
        {
            return serviceData.HashToString("name") + "(推荐)";
        }
        else
        {
            return serviceData.HashToString("name");
        }
    }

    //获取服务器名字
    public string getLoginShowServiceName()
    {
        // A null LoginShowService yields fixed fallback text without reading any table.
        if (LoginShowService.getProperty() == null)
        {
            return "未知服务器";
        }
        else
        {    
            return getLastServiceName(LoginShowService.getProperty());
        }
    }

    //获取服务器图片名字
    public string getLoginShowServiceStateImgName() {
        if (LoginShowService.getProperty() == null)
        {
            return "atlas_login;fwq_wh";
        }
        else
        {
            int serviceState= LoginShowService.getProperty().HashToInt("serviceState");
            return getServiceStateImgName(serviceState);
        }
    }

    public string getCurServiceIp()
    {
        foreach(Hashtable hs in serviceList)
        {
            // Returns the ip of the first entry whose id matches, or an empty string when none
            // does.
            if (hs.HashToInt("id") == SingletonTemplate<PlayerInfo>.Singleton.curServiceId)
            {
                return hs.HashToString("ip");
            }
        }
        return string.Empty;
    }
}
