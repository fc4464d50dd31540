/// <summary>
/// Indices of the CellUIChatWord prefab's UIInterface entries, in the order the prefab lists them.
/// </summary>
public enum CellUIChatWord_components
{
    img_touxiang = 0,
    txt_history = 1,
    txt_name = 2,
    img_waikuang = 3,
    txt_content = 4,
    imgSex = 5,
}
