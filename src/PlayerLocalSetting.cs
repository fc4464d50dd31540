/*
 * Persists small string settings as a key/value table in a JSON file under AppConst.LocalConfig.
 * The table is loaded lazily on first use and kept in memory, and each change is written back
 * immediately. File text passes through Encrypt on both read and write. It XORs every character
 * with one fixed character, so applying it twice returns the original text.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;


public class PlayerLocalSetting : SingletonTemplate<PlayerLocalSetting>
{
    string dataPath = AppConst.LocalConfig;
    string localFile;
    Hashtable localData;

    /// <summary>
    /// localData doubles as the "loaded" flag, and ClearAllData sets it back to null to force a
    /// re-read. Every path returns true.
    /// </summary>
    private bool Initialize()
    {
        if (localData != null)
            return true;
        if (!Directory.Exists(dataPath))
            Directory.CreateDirectory(dataPath);
        // The path is joined without a separator, so dataPath must already end with one.
        localFile = dataPath + "LocalConfig.json";
        if (File.Exists(localFile) == false)
        {
            localData = new Hashtable();
        }
        else
        {
            localData = JsonToHash();
        }
        return true;
    }

    Hashtable JsonToHash()
    {
        string json = File.ReadAllText(localFile, System.Text.Encoding.Default);
        string s = Encrypt(json);
        if (s.isNullOrEmpty())
            return new Hashtable();
        return s.ToHashtable();
    }

    void SaveToJson()
    {
        string json = localData.toJson();
        string s = Encrypt(json);
        // A failed write is only logged, and the in-memory table keeps the change.
        try
        {
            File.WriteAllText(localFile, s, System.Text.Encoding.Default);
        }
        catch (System.Exception error)
        {
            Debug.LogError("数据save失败");
            Debug.LogError(error.ToString());
            Logger.err("数据save失败");
        }
    }

    private string Encrypt(string str)
    {
        char c = '\n';//这是密钥
        StringBuilder strRet = new StringBuilder();
        char[] arr = str.ToCharArray();
        foreach (char item in arr)
        {
            char val = (char)(item ^ c);
            strRet.Append(val);
        }
        return strRet.ToString();
    }

    public void setDataToHash(string key, string value)
    {
        if (!Initialize())
            return;
        if (localData.ContainsKey(key))
        {
            // Values are compared as strings, and an unchanged value skips the file write.
            if (localData[key].ToString() == value)
                return;
            localData[key] = value;
        }
        else
        {
            localData.Add(key, value);
        }
        SaveToJson();
    }

    public bool hasDataInJson(string key)
    {
        if (!Initialize())
            return false;
        return localData.ContainsKey(key);
    }

    // 删除一条数据
    public void DeleteKey(string key)
    {
        // The file is rewritten even when the key was absent.
        if (hasDataInJson(key))
        {
            localData.Remove(key);
        }
        SaveToJson();
    }

    public string getData(string key)
    {
        if (hasDataInJson(key))
        {
            return localData[key].ToString();
        }
        // A missing key reads as an empty string, the same as a stored empty value.
        return string.Empty;
    }

    public void ClearAllData()
    {
        if (!Initialize())
            return;
        localData.Clear();
        SaveToJson();
        // The next access reloads from the file, which now holds an empty table.
        localData = null;
    }
}
