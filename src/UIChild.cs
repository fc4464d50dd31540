/*
 * Serialized entry pairing a UIComponent with its string lookup key.
 */
using System;
using UnityEngine;

[System.Serializable]
public class UIChild  {
    public UIComponent pComponent = null;
    public string pDescription = "子节点功能描述";
    public string strIndex = string.Empty;
}
