using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;

/// <summary>
/// Text with inline emoji: each "&lt;quad name=x size=n width=1 /&gt;" (what EmojijointRegex makes of
/// "&lt;x/&gt;") is handed to the SpriteGraphic child to draw in its place.
/// </summary>
public class InlieText : Text
{
    private static readonly Regex QuadRegex = new Regex(@"<quad name=(\S+) size=\d+ width=1 />");

    private string mLastText;

    void LateUpdate()
    {
        if (text == mLastText)
        {
            return;
        }
        mLastText = text;
        SpriteGraphic graphic = GetComponentInChildren<SpriteGraphic>();
        if (graphic == null)
        {
            return;
        }
        List<string> names = new List<string>();
        foreach (Match m in QuadRegex.Matches(text ?? string.Empty))
        {
            names.Add(m.Groups[1].Value);
        }
        graphic.SetQuads(names);
    }
}
