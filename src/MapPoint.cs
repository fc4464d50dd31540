using UnityEngine;

/// <summary>
/// 地图坐标点
/// </summary>
public class MapPoint {
	public int x;
	public int y;
	
	private MapPoint()
	{ }
	public MapPoint(int x, int y)
	{
		this.x = x;
		this.y = y;
    }
    /// <summary>
    /// 判断当前点是否与另一点相同
    /// </summary>
    /// <param name="point">Point.</param>
	public bool Equals(MapPoint point)
	{
		return (point.x == x && point.y == y);
	}
    /// <summary>
    /// 判断当前点是否与另一点相同
    /// </summary>
    /// <param name="point">Point.</param>
	public bool Equals(int x, int y)
	{
		return (this.x == x && this.y == y);
	}
    /// <summary>
    /// 复制属性到另一点
    /// </summary>
    /// <param name="point">Point.</param>
	public void CopyTo(MapPoint point)
	{
		// Copies this instance's values into the argument.
		point.x = x;
		point.y = y;
    }
    /// <summary>
    /// 复制属性到另一点
    /// </summary>
    /// <param name="point">Point.</param>
    public static MapPoint Copy(MapPoint point)
    {
        MapPoint newPoint = new MapPoint();
        newPoint.x = point.x;
        newPoint.y = point.y;
        return newPoint;
    }

    public static MapPoint zero
    {
        get
        {
            // A new instance is returned on every call, so changing it never affects other
            // callers.
            return new MapPoint(0, 0);
        }
    }

    public override string ToString()
    {
        return "x:" + x + ",y:" + y;
    }
}
