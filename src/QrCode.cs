/*
 * Creates QR code textures with ZXing and scans codes from the first webcam. DeQrCode runs a
 * coroutine that gets camera permission, starts the camera and gives its texture to the caller. It
 * then crops a centred square from the frame every 0.2 seconds and decodes it on a new thread. The
 * first decoded text, stored in code, is reported once and ends the coroutine. Stop halts the
 * coroutine and camera and aborts pending threads.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using ZXing;
using ZXing.QrCode;



public class QrCode : MonoBehaviour {



	private WebCamTexture webCam;

	BarcodeReader barcodeReader;

	private int x = 400, y = 200, l = 300; //截取参数

	string code = string.Empty;

	List<Thread> threadList = new List<Thread> ();



	//解析二维码

	private string Set(Color32[] c32, int height, int width)
	{

		if (!string.IsNullOrEmpty(code)){

			return code;

		}

		// A 1280x720 frame gives side 360 and origin 460, 180, which is a centred square half the
		// frame's height.
		l = height / 2;

		x = width / 2 - l / 2;

		y = height / 2 - l / 2;

		

		//截取矩形，可以忽略

		Color32[] cs = new Color32[l * l];

		for (int i = 0; i < l; i++)

		{

			int start = (y + i) * width + x;

			Array.Copy(c32, start, cs, i * l, l);

		}



		// Decoding runs off the main thread, so a result shows up in code on a later poll rather
		// than in this call's return value.
		Thread thread = new Thread((t) =>

		{

			if (!string.IsNullOrEmpty(code))

			{

				return;

			}

			Result result = barcodeReader.Decode(cs, l, l);

			if (result != null)

			{

				code = result.Text;

			}



			lock (threadList)

			{

				Thread th = t as Thread;

				if (th != null)

				{

					threadList.Remove(th);

				}

			}

		});

		thread.Start(thread);



		lock (threadList)

		{

			// With more than five threads pending, the oldest is aborted and dropped before the
			// new one is added.
			if (threadList.Count > 5)

			{

				threadList[0].Abort();

				threadList.RemoveAt(0);

			}

			threadList.Add(thread);

		}



		return code;

	}

	public static Texture2D CreateQrCode(string textForEncoding, int width, int height) {
		BarcodeWriter writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new QrCodeEncodingOptions { Height = height, Width = width, Margin = 2 } };
		Texture2D texture = new Texture2D (width, height);
		texture.SetPixels32(writer.Write (textForEncoding));
		texture.Apply ();
		return texture;
	}


	public void DeQrCode(Action<WebCamTexture> camTexCallback, Action<string> qrCodeCallback) {
		// Cleared first because Set returns any stored text at once, which would end a new scan
		// immediately.
		code = string.Empty;
		StartCoroutine(StartUpCam(camTexCallback, qrCodeCallback));
	}

	//解析二维码
	private string DeQrCode(Color32[] c, int width, int height){
		return Set (c, height,  width);
	}



	IEnumerator StartUpCam(Action<WebCamTexture> camTexCallback, Action<string> qrCodeCallback)
	{

		//启动摄像头

		yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);

		if (!Application.HasUserAuthorization(UserAuthorization.WebCam))
		{
			yield break;

		}

		//获取摄像头设备

		WebCamDevice[] devices = WebCamTexture.devices;

		if (devices.Length == 0)
		{
			yield break;

		}

		if (webCam != null)
		{
			webCam.Stop();
		}
		webCam = new WebCamTexture(devices[0].name, Screen.width, Screen.height);

		webCam.Play();

		camTexCallback (webCam);

		//初始化解码对象

		if (barcodeReader == null)

		{

			barcodeReader = new BarcodeReader();

			barcodeReader.TryInverted = true; //扫码图片可反转

			barcodeReader.AutoRotate = true; //支持自动旋转屏幕

		}

		//延迟处理解析，其中没有协程无法实现和画面的同步

		yield return new WaitForSeconds(0.5f);

		while (true)

		{
			string code = DeQrCode(webCam.GetPixels32(), webCam.width, webCam.height);
			if(!string.IsNullOrEmpty(code)) {
				qrCodeCallback(code);
				yield break;
			}
			yield return new WaitForSeconds(.2f);

		}

	}



	public void Stop(){
		StopAllCoroutines ();

		if (webCam != null)
		{
			webCam.Stop();
		}

		barcodeReader = null;

		code = string.Empty;

		lock (threadList)

		{

			foreach (var item in threadList)

			{

				if (item != null)

				{

					item.Abort();

				}

			}

			threadList.Clear();

		}
	}
}
