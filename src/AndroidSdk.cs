/*
 * Implements ISdk on Android. Photo, location and analytics requests go to methods on the current
 * Unity activity through AndroidJavaObject.Call, and push and local-notification calls go to
 * JPushBinding. The activity is fetched once in the constructor and reused by every later Java
 * call.
 */
using System.Security.Cryptography;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using JPush;

public class AndroidSdk : ISdk {
	private const string TalkingDataAppId = "YOUR_TALKINGDATA_APP_ID";

	private AndroidJavaObject mJava = null;

	public AndroidSdk(){
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		mJava = up.GetStatic<AndroidJavaObject>("currentActivity");
	}

	//相册
	public void OpenAlbum() {
		// Same call as TakePhoto except for the first string. The Full variants pass 0, 0, 512,
		// 512 instead of 1, 1, 128, 128.
		mJava.Call("TakePhotoFull", "openAlbum", 1, 1, 128, 128);
	}

	//拍照
	public void TakePhoto() {
		mJava.Call("TakePhotoFull", "takePhoto", 1, 1, 128, 128);
	}

	//相册
	public void OpenAlbumFull() {
		mJava.Call("TakePhotoFull", "openAlbum", 0, 0, 512, 512);
	}

	//拍照
	public void TakePhotoFull() {
		mJava.Call("TakePhotoFull", "takePhoto", 0, 0, 512, 512);
	}

	public void StartLocation() {
		mJava.Call("StartLocation");
	}
	public void InitPush(string gameobject){
		JPushBinding.Init (gameobject);
		JPushBinding.SetDebug (false);
	}
	public bool IsPushStopped(){
		return JPushBinding.IsPushStopped ();
	}
	//添加一个本地通知
	public void AddLocalNotification (int builderId, string content, string title, int nId, int broadcastTime, string extrasStr){
		JPushBinding.AddLocalNotification (builderId,content,title,nId,broadcastTime,extrasStr);
	}
	//通过id删除一个本地通知，JPush极光推送支持更详细的删除操作，这里只列出了开发最为常用的按id删除，其他方法可以参照JPush SDK自行扩展
	public void RemoveLocalNotification (int nid){
		JPushBinding.RemoveLocalNotification (nid);
	}
	//删除设备上所有本地通知
	public void ClearLocalNotifications (){
		JPushBinding.ClearLocalNotifications ();
	}
	//停止极光推送
	public void StopPush (){
		JPushBinding.StopPush ();
	}
	//重新启动极光推送
	public void ResumePush (){
		JPushBinding.ResumePush ();
	}
	public void initTalkingData(){
		// The same app id and pay platform go to both the Java side and TalkingDataGA.OnStart, so
		// both receive identical values.
		mJava.Call ("initTalkingData", TalkingDataAppId,AppConst.GetPayPlatform());
		TalkingDataGA.OnStart (TalkingDataAppId,AppConst.GetPayPlatform());
	}
}
