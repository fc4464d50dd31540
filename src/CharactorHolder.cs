using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Marks the root of a character model whose Animation takes its clips from the model's own
/// dependency list (aniDic) rather than from the loose clip files.
/// </summary>
public class CharactorHolder : MonoBehaviour
{
    [Serializable]
    public class AniDic
    {
        public List<string> depAnimList = new List<string>();
    }

    public AniDic aniDic = new AniDic();
}
