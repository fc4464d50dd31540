using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Child graphic of an InlieText that draws its inline emoji: one sprite per quad name.
/// </summary>
public class SpriteGraphic : MaskableGraphic
{
    public List<string> quadNames = new List<string>();

    public void SetQuads(List<string> names)
    {
        quadNames = names;
    }
}
