/*
 * Serialized table rows: a language id, where 0 means the description text is used, and free-text
 * parameters.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UILanguage {
    public int pLanguageId = 0;
    public string pDescription = "语言包功能描述";
}


[System.Serializable]
public class UIParam {
    public string pContent;
    public string pDescription = "额外参数的描述";
}
