/// <summary>
/// No-op ISdk used off Android: every method does nothing, and IsPushStopped returns true so
/// callers see push as stopped.
/// </summary>
public class SDKNull : ISdk {
	public SDKNull(){}
	public void OpenAlbum() {
	}
	public void TakePhoto() {
	}
	public void OpenAlbumFull() {
	}
	public void TakePhotoFull() {
	}
	public void StartLocation() {
	}
	public void InitPush(string gameobject){
	}
	public bool IsPushStopped(){
		return true;
	}
	public void AddLocalNotification (int builderId, string content, string title, int nId, int broadcastTime, string extrasStr){
	}
	public void RemoveLocalNotification (int nid){
	}
	public void ClearLocalNotifications (){
	}
	public void StopPush (){
	}
	public void ResumePush (){
	}
	public void initTalkingData(){
	}
}
