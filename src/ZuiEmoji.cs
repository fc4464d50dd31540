/*
 * Lays out a string that mixes text with [em=BQ<digits>] emoji tokens as rows of Text and Image
 * children under this RectTransform, wrapping at MaxWidth. Setting Content drives the whole
 * process: getDatas splits the string with mPattern, measures each character through the template
 * font and builds LineData rows of CellData runs. display then clones TxtTemplate or ImgTemplate
 * for each cell and positions it, and getSize() sizes this object to fit. mDatas and mObjs are the
 * state shared by these steps, and getSize(string) repeats the measurement without building
 * anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

/// <summary>
/// 有表情的富文本
/// </summary>
public class ZuiEmoji : MonoBehaviour
{
    //文本模板
    public Text TxtTemplate;

    //表情模板
    public Image ImgTemplate;

    //行距
    public int LineSpace = 5;

    //一行的最大宽度
    public int MaxWidth;

    //染色
    public string RichColor;

    //合格表情字符串的正则表达式
    const string mPattern = "\\[em=BQ\\d+\\]";

    //当前内容
    [SerializeField]
    [SetProperty("Content")]
    private string mContent;

    //每一行所有元素的数据
    private List<LineData> mDatas;

    //显示出来的所有内容
    private List<GameObject> mObjs;

    /// <summary>
    /// 设置或者获取内容
    /// </summary>
    public string Content
    {
        get { return mContent; }
        set
        {
            // The order matters: getDatas rebuilds mDatas, display reads it to recreate the
            // children, and getSize() sums the same lines, so the size matches what was just
            // shown.
            mContent = value;

            //获取内容
            mDatas = getDatas();

            //显示内容
            display();

            //设置尺寸
            (transform as RectTransform).sizeDelta = getSize();
        }
    }

    /// <summary>
    /// 显示内容
    /// </summary>
    void display()
    {
        //清理之前内容
        if (mObjs != null)
        {
            // Children from the previous content are removed first, and the list is created on the
            // first call. DestroyImmediate is used whenever the code runs inside the editor,
            // including edit mode, where Destroy is not permitted.
            foreach (GameObject g in mObjs)
            {
                if (Application.isEditor)
                {
                    DestroyImmediate(g);
                }
                else
                {
                    Destroy(g);
                }
            }
            mObjs.Clear();
        }
        else
        {
            mObjs = new List<GameObject>();
        }

        //设置锚点
        setAnchor();
        GameObject obj = null;
        Vector2 pos = Vector2.zero;

        //每一行
        foreach (LineData line in mDatas)
        {
            //每一列
            foreach (CellData cell in line.datas)
            {
                //如果是文本
                if (cell.isWord)
                {
                    //复制文本实体
                    obj = Instantiate(TxtTemplate.gameObject) as GameObject;

                    //染色
                    if (!string.IsNullOrEmpty(RichColor))
                        cell.content = cell.content.withColor(RichColor, true);

                    //设置文本
                    obj.GetComponent<Text>().text = cell.content;
                }
                //如果是表情
                else
                {
                    //复制表情节点
                    obj = Instantiate(ImgTemplate.gameObject) as GameObject;

                    //设置图片
                    Res.Singleton.SetImageSprite(obj.GetComponent<Image>(), cell.content);
                }

                //父节点是当前显示对象
                obj.transform.SetParent(transform, false);

                //设置尺寸、位置
                RectTransform re = obj.transform as RectTransform;
                re.sizeDelta = new Vector2(cell.size.x, cell.size.y);
                // Subtracting (line height - cell height) moves the cell down so its bottom sits
                // on the line's bottom edge. Example: a 20-high text cell on a 35-high line (a
                // 30-high emoji plus LineSpace 5) is placed 15 below the line top.
                re.anchoredPosition = pos - Vector2.up * (line.size.y - cell.size.y);
                //更新下一次的X坐标
                pos.x += cell.size.x;

                //元素显示
                obj.SetActive(true);
                mObjs.Add(obj);
            }

            //至于每行的起点享有
            pos.x = 0;
            //更新下一次的Y坐标
            pos.y -= line.size.y;
        }
    }

    /// <summary>
    /// 设置选择变点的偏移方式
    /// </summary>
    void setAnchor()
    {
        // Anchor and pivot are set to (0,1), the top-left corner, so the anchoredPosition values
        // from display are measured from this object's top-left. The templates themselves are
        // changed, and the clones inherit these settings.
        TxtTemplate.rectTransform.anchorMin = Vector2.up;
        TxtTemplate.rectTransform.anchorMax = Vector2.up;
        TxtTemplate.rectTransform.pivot = Vector2.up;

        ImgTemplate.rectTransform.anchorMin = Vector2.up;
        ImgTemplate.rectTransform.anchorMax = Vector2.up;
        ImgTemplate.rectTransform.pivot = Vector2.up;
    }

    /// <summary>
    /// 获取容器的实际尺寸
    /// </summary>
    /// <returns></returns>
    public Vector2 getSize()
    {
        // Height is the sum of the line heights and width is the widest line; lines of 120x25 and
        // 80x35 give 120x60, and an empty list gives zero.
        Vector2 size = Vector2.zero;
        foreach (LineData line in mDatas)
        {
            size.y += line.size.y;
            size.x = Mathf.Max(size.x, line.size.x);
        }

        return size;
    }

    /// <summary>
    /// 获取尺寸
    /// 只有内容的时候有效
    /// </summary>
    /// <param name="content"></param>
    /// <returns></returns>
    public Vector2 getSize(string content)
    {
        // Uses the same wrap test and line-height rule as getDatas to measure a string without
        // building cells or touching mDatas. Everything from '<' to the next '>' is skipped, so
        // markup takes no width.
        IEnumerator imgIter = Regex.Matches(content, mPattern).GetEnumerator();
        IEnumerator wordIter = Regex.Split(content, mPattern).GetEnumerator();

        Vector2 size = Vector2.zero;
        Vector2 lineSize = Vector2.zero;

        Vector2 cell = Vector2.zero;

        //当前是否是颜色
        int state = 1;

        while (wordIter.MoveNext())
        {
            string word = wordIter.Current as string;
            TxtTemplate.font.RequestCharactersInTexture(word, TxtTemplate.fontSize, TxtTemplate.fontStyle);

            foreach (var ch in word)
            {
                //判断是否是非空白字节,忽略颜色
                if (state == 1 && ch == '<')
                {
                    state = 2;
                    continue;
                }
                else if (state == 2)
                {
                    if (ch == '>')
                        state = 1;
                    continue;
                }

                //分析文本
                Vector2 charSize = new Vector2(getCharWidth(ch), getCharHeight());
                // When the next glyph does not fit, the finished line's height is added and the
                // width is recorded as MaxWidth. Example: with MaxWidth 100, glyphs 30 wide,
                // fontSize 20 and LineSpace 5, the fourth glyph wraps (90 + 30 > 100) and the
                // result is 100 x 50.
                if (lineSize.x + charSize.x > MaxWidth)
                {
                    size.x = MaxWidth;
                    size.y += lineSize.y;
                    lineSize = Vector2.zero;
                }

                if (lineSize.y < charSize.y + LineSpace)
                {
                    lineSize.y = charSize.y + LineSpace;
                }

                lineSize.x += charSize.x;
            }

            //分析表情图片
            if (imgIter.MoveNext())
            {
                Vector2 imgSize = getImgSize();
                if (lineSize.x + imgSize.x > MaxWidth)
                {
                    size.x = MaxWidth;
                    size.y += lineSize.y;
                    lineSize = Vector2.zero;
                }

                if (lineSize.y < imgSize.y + LineSpace)
                {
                    lineSize.y = imgSize.y + LineSpace;
                }

                lineSize.x += imgSize.x;
            }
        }

        if (lineSize.x > 0)
        {
            size.x = Mathf.Max(lineSize.x, size.x);
            size.y += lineSize.y;
        }

        return size;
    }

    /// <summary>
    /// 获取单个文字的宽度
    /// </summary>
    /// <returns></returns>
    float getCharWidth(char ch)
    {
        Font f = TxtTemplate.font;
        CharacterInfo cf;
        f.GetCharacterInfo(ch, out cf, TxtTemplate.fontSize, TxtTemplate.fontStyle);
        // Width comes from the font's glyph info at the template's size and style. It depends on
        // RequestCharactersInTexture having been called for the character first.
        return cf.width;
    }

    /// <summary>
    /// 获取单个文字的高度
    /// </summary>
    /// <returns></returns>
    float getCharHeight()
    {
        return TxtTemplate.fontSize;
    }

    /// <summary>
    /// 获取单个为表情的尺寸
    /// </summary>
    /// <returns></returns>
    Vector2 getImgSize()
    {
        // Every emoji takes the image template's sizeDelta, so all emojis share one size.
        return ImgTemplate.rectTransform.sizeDelta;
    }

    /// <summary>
    /// 获取多行数据
    /// </summary>
    /// <returns></returns>
    List<LineData> getDatas()
    {
        //以规定格式分开字符串
        IEnumerator imgIter = Regex.Matches(mContent, mPattern).GetEnumerator();
        // Regex.Split yields the text between tokens, with empty pieces when the content starts or
        // ends with a token or two tokens are adjacent. It returns one more piece than there are
        // matches, so the loop pairs each piece with at most one following token.
        IEnumerator wordIter = Regex.Split(mContent, mPattern).GetEnumerator();

        List<LineData> ls = new List<LineData>();
        LineData line = new LineData();
        CellData cell = new CellData();

        //当前是否是颜色
        int state = 1;
        //颜色样式
        string colorStr = string.Empty;

        while (wordIter.MoveNext())
        {
            string word = wordIter.Current as string;

            //空内容
            if (string.IsNullOrEmpty(word))
            {
                cell.content = string.Empty;
            }

            //文本数据
            TxtTemplate.font.RequestCharactersInTexture(word, TxtTemplate.fontSize, TxtTemplate.fontStyle);

            foreach (var ch in word)
            {
                // States: 1 is plain text, 2 is inside a tag, 3 reads the value after '=', 4 is
                // inside colored text and 5 is inside the closing tag. Any tag with '=' becomes
                // <color=value>, so <color=#ff0000>hi</color> is kept as that markup, while tags
                // without '=' are dropped.
                switch (state)
                {
                    //标示
                    case 1:
                        {
                            if (ch == '<')
                            {
                                state = 2;
                                continue;
                            }
                        }
                        break;
                    //非色彩标示
                    case 2:
                        {
                            if (ch == '=')
                                state = 3;
                            else if (ch == '>')
                                state = 1;
                        }
                        continue;
                    //色彩值
                    case 3:
                        {
                            //色彩值读取完毕
                            if (ch == '>')
                            {
                                state = 4;
                                cell.content += string.Format("<color={0}>", colorStr);
                            }
                            else
                            {
                                colorStr += ch;
                            }
                        }
                        continue;
                    //是色彩内容
                    case 4:
                        {
                            if (ch == '<')
                            {
                                state = 5;
                                cell.content += "</color>";
                                continue;
                            }
                        }
                        break;
                    case 5:
                        {
                            if (ch == '>')
                            {
                                colorStr = string.Empty;
                                state = 1;
                            }
                        }
                        continue;
                }

                //单个文字判断
                Vector2 charSize = new Vector2(getCharWidth(ch), getCharHeight());
                //是否需要换行
                if (line.size.x + charSize.x > MaxWidth)
                {
                    // CellData is a class, so the cell added here still receives the following
                    // </color> append. The new cell reopens the same color, so the text cell on
                    // each line carries its own open and close tags.
                    line.datas.Add(cell);
                    ls.Add(line);

                    if (state == 4)
                        cell.content += "</color>";

                    cell = new CellData();
                    if (state == 4)
                        cell.content += string.Format("<color={0}>", colorStr);

                    line = new LineData();
                }
                      
                if(line.size.y < charSize.y + LineSpace)
                {
                    line.size.y = charSize.y + LineSpace;
                }

                line.size.x += charSize.x;

                //更新数据
                cell.isWord = true;
                cell.content += ch;
                cell.size.x += charSize.x;
                cell.size.y = charSize.y;
            }

            //判断是否有元素，添加数据
            if(cell.size.x > 0)
            {
                // A text run ends at every emoji boundary. The run is closed with </color> when
                // still inside colored text, and a cell with no width, holding markup only, is not
                // added.
                line.datas.Add(cell);

                if (state == 4)
                    cell.content += "</color>";

                cell = new CellData();
            }

            //分析图片
            if (imgIter.MoveNext())
            {
                //单个表情计算
                Vector2 imgSize = getImgSize();
                //是否需要换行
                if (line.size.x + imgSize.x > MaxWidth)
                {
                    // A pending cell with any size stays on the old line before the wrap, and the
                    // emoji then starts the new line.
                    if (cell.size != Vector2.zero)
                        line.datas.Add(cell);

                    ls.Add(line);

                    cell = new CellData();
                    line = new LineData();
                }

                if (line.size.y < imgSize.y + LineSpace)
                {
                    line.size.y = imgSize.y + LineSpace;
                }

                line.size.x += imgSize.x;

                //更新数据
                cell.isWord = false;
                // TrimStart removes leading characters from the set '[', 'e', 'm', '=' rather than
                // a prefix string; since names start with 'BQ', [em=BQ12] yields BQ12, the name
                // that display passes to Res.Singleton.SetImageSprite.
                cell.content = (imgIter.Current as Match).Value.TrimStart("[em=".ToCharArray()).TrimEnd("]".ToCharArray());
                cell.size = imgSize;
                line.datas.Add(cell);

                cell = new CellData();

                if (state == 4)
                    cell.content += string.Format("<color={0}>", colorStr);
            }
        }

        // The last line is kept only if it has width, so empty content yields no lines and a zero
        // size.
        if (line.size.x > 0)
        {
            ls.Add(line);
        }

        return ls;
    }

    /// <summary>
    /// 一行的数据
    /// </summary>
    class LineData
    {
        //尺寸
        public Vector2 size = Vector2.zero;

        //元素
        public List<CellData> datas = new List<CellData>();
    }

    /// <summary>
    /// 单个数据元素
    /// </summary>
    class CellData
    {
        //是，文字
        //否，表情
        public bool isWord = true;

        //文字或者表情名称
        public string content = string.Empty;

        //尺寸
        public Vector2 size = Vector2.zero;
    }
}
