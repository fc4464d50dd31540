/// <summary>
/// A device service contract for album and camera access, location, push control, local
/// notifications keyed by an int id, and initTalkingData. IsPushStopped is the only member that
/// returns a value.
/// </summary>
public interface ISdk
{
    void OpenAlbum();
    void TakePhoto();
    void OpenAlbumFull();
    void TakePhotoFull();
    void StartLocation();
    void InitPush(string gameobject);
    bool IsPushStopped();
    void AddLocalNotification(int builderId, string content, string title, int nId, int broadcastTime, string extrasStr);
    void RemoveLocalNotification(int nid);
    void ClearLocalNotifications();
    void StopPush();
    void ResumePush();
    void initTalkingData();
}
