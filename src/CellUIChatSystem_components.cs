/// <summary>
/// Indices of the CellUIChatSystem prefab's UIInterface entries, in the order the prefab lists them.
/// </summary>
public enum CellUIChatSystem_components
{
    content = 0,
    imgIcon = 1,
}
