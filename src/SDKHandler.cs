/*
 * Unity-side bridge to the platform SDK. On Start it sets up push with this GameObject's name and
 * starts TalkingData. It forwards photo requests to SDKFactory.Get and exposes string handlers for
 * results. A returned photo file name is read from persistentDataPath, loaded into a texture and
 * dispatched with its raw bytes as the SelectImg event.
 */
using UnityEngine;
using System.Collections;
public class SDKHandler : MonoBehaviour {

	public enum SDKEvent {
		Start = 600000,
		SelectImg = 600001,
	}
    
	public string playerLoactionInfo { get; private set;}

	private static SDKHandler instance;
	public static SDKHandler Get
	{
		get{
			return instance;
		}
	}

	void Awake(){
		instance = this;
	}

	void Start(){
		SDKFactory.Get.InitPush  (gameObject.name);
		SDKFactory.Get.initTalkingData ();
	}

	//拍照
	public void TakePhoto() {
		SDKFactory.Get.TakePhoto();
	}
	//相册
	public void OpenAlbum() {
		SDKFactory.Get.OpenAlbum();
	}
	//拍照
	public void TakePhotoFull() {
		SDKFactory.Get.TakePhotoFull();
	}
	//相册
	public void OpenAlbumFull() {
		SDKFactory.Get.OpenAlbumFull();
	}

	public void OnTakePhoto(string str) {
		if (str == null) {
			SingletonTemplate<PublicWindowManager>.Singleton.openUpTipWindow("选择照片错误!");
			return;
		}
		string path = Application.persistentDataPath+"/"+str;
		byte[] buf = System.IO.File.ReadAllBytes(path);
		// The 100x100 size is temporary, because LoadImage resizes the texture to the decoded
		// image.
		Texture2D texture = new Texture2D(100, 100);
		texture.LoadImage(buf);
		texture.Apply();
		Hashtable js = new Hashtable ();
		js.Add ("tex", texture);
		js.Add ("data", buf);
		SingletonTemplate<GED>.Singleton.ED.dispatchEvent ((int)SDKEvent.SelectImg, js);
	}

	public void OnSDKError(string str) {
	}
	public void OnSDKLog(string str) {
	}

	public void OnLocation(string str) {
		playerLoactionInfo = str;
	}

	public void getPushToken(string str){
	}
}
