/*
 * Lazily creates one shared ISdk: AndroidSdk when running on Android, SDKNull on every other
 * platform, so Get never returns null.
 */
using UnityEngine;

public class SDKFactory {

	private static SDKFactory instance;
	private static ISdk sdk{get;set;}

	public static ISdk Get
	{
		get{
			if(sdk == null){
				CreateSdk();
			}
			return sdk;
		}
	}
		
	private static void CreateSdk(){
		if (sdk == null) {
			sdk = Application.platform == RuntimePlatform.Android ? new AndroidSdk() : null;
			if (sdk == null) {
				sdk = new SDKNull();
			}
		}
	}
}
