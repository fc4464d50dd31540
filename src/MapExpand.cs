/*
 * Snaps a world position to the center of its map cell by converting it to a grid point and back.
 */
using UnityEngine;

/// <summary>
/// 地图相关方法扩展
/// </summary>
public static class MapExpand {
    public static Vector3 MapNormalized(this Vector3 v3) {
        MapPoint grid = SingletonTemplate<MapManager>.Singleton.PositionToPoint(v3);
        return SingletonTemplate<MapManager>.Singleton.PointToPosition(grid);
    }
}
