/*
 * Builds Android share intents through JNI wrappers. Init creates a static Intent class handle and
 * a single static Intent object, and every share method reconfigures that same object before it
 * launches a chooser from the current Unity activity. Init must run first, or the static fields
 * are null. The capture share finds the screenshot file, turns its path into a FileProvider
 * content Uri, attaches that Uri with read permission and switches the type to image/png.
 * CaptureScreen asks Unity to save a screenshot under the file name the capture share looks for.
 */
using UnityEngine;
using System;
using System.IO;

public class ShareManager : MonoBehaviour {

	/// <summary>
	/// These fields are static and shared by all instances, and each share call changes objIntent,
	/// so extras and flags set by one call stay into the next unless they are removed.
	/// </summary>
	static AndroidJavaClass classIntent = null;
	static AndroidJavaObject objIntent;

	/// <summary>
	/// This relative name is used both when capturing and when SendShareCapture builds the path
	/// under persistentDataPath.
	/// </summary>
	string ShareFileName = "screenshot.png";

	public void Init() {
		
		classIntent = new AndroidJavaClass ("android.content.Intent"); 
		objIntent = new AndroidJavaObject ("android.content.Intent");
	}
	
	public void SendShare() {
		
		// sendIntent only serves to call the static createChooser; the intent that is actually
		// configured is objIntent.
		AndroidJavaObject sendIntent = new AndroidJavaObject("android.content.Intent");
		// インテント・フィルター設定
		objIntent.Call<AndroidJavaObject>("setAction", classIntent.GetStatic<string>("ACTION_SEND"));
		// 件名をインテントへ追加
		objIntent.Call<AndroidJavaObject>("putExtra", classIntent.GetStatic<string>("EXTRA_SUBJECT"),"Brick Breaker 3");
		// 本文をインテントへ追加
		objIntent.Call<AndroidJavaObject>("setType", "text/plain");
		// putExtra replaces any EXTRA_TEXT left on the reused intent by an earlier share.
		objIntent.Call<AndroidJavaObject>("putExtra", classIntent.GetStatic<string>("EXTRA_TEXT"), "https://play.google.com/store/apps/details?id=kr.lannonia.brickbreaker3");
		// The shared intent may still hold an earlier screenshot.
		objIntent.Call("removeExtra", classIntent.GetStatic<string>("EXTRA_STREAM"));
		// シェアインテントの起動
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		// createChooser wraps objIntent so the user picks a target app each time under the given
		// title, and startActivity runs on the current Unity activity.
		currentActivity.Call("startActivity", sendIntent.CallStatic<AndroidJavaObject>("createChooser", objIntent, "Brick Breaker 3"));
	}
	
	
	/// <summary>
	/// Same flow as the parameterless SendShare, but the caller supplies the subject and text, and
	/// the subject also titles the chooser.
	/// </summary>
	public void SendShare(string _subject, string _extraText) {
		
		AndroidJavaObject sendIntent = new AndroidJavaObject("android.content.Intent");
		// インテント・フィルター設定
		objIntent.Call<AndroidJavaObject>("setAction", classIntent.GetStatic<string>("ACTION_SEND"));
		// 件名をインテントへ追加
		objIntent.Call<AndroidJavaObject>("putExtra", classIntent.GetStatic<string>("EXTRA_SUBJECT"),_subject);
		// 本文をインテントへ追加
		objIntent.Call<AndroidJavaObject>("setType", "text/plain");
		objIntent.Call<AndroidJavaObject>("putExtra", classIntent.GetStatic<string>("EXTRA_TEXT"), _extraText);
		// The shared intent may still hold an earlier screenshot.
		objIntent.Call("removeExtra", classIntent.GetStatic<string>("EXTRA_STREAM"));
		// シェアインテントの起動
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", sendIntent.CallStatic<AndroidJavaObject>("createChooser", objIntent, _subject));
	}

	//=====================================================
	//=====================================================
	//=====================================================
	public void SendShareCaptureNoRecord() {
		// Shares the capture with only the store link as its text.
		SendShareCapture ("https://play.google.com/store/apps/details?id=kr.lannonia.brickbreaker3");
	}
	
	/// <summary>
	/// Prepends a fixed message line, ending in a newline, before the same store link.
	/// </summary>
	public void SendShareCaptureWithRecord() {
		SendShareCapture ("'Brick Breaker 3 정말 재미있어요 ~^^\n" + "https://play.google.com/store/apps/details?id=kr.lannonia.brickbreaker3");
	}

	/// <summary>
	/// If no screenshot exists it shows a toast through UModule and returns, so CaptureScreen must
	/// have written the file earlier; Unity saves a screenshot at the end of a frame, so sharing in
	/// the same frame as the capture may not find it.
	/// </summary>
	public void SendShareCapture(string _msg) {

		string FilePath = Path.Combine(Application.persistentDataPath, ShareFileName);

		if (!File.Exists (FilePath)) {
			UModule.instance.ShowToast ("There is no captured image.");
			return;
		}

		AndroidJavaObject sendIntent = new AndroidJavaObject("android.content.Intent");						// Intent 생성
		AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", FilePath);						// 파일 객체 생성
		AndroidJavaClass fileProviderClass = new AndroidJavaClass("androidx.core.content.FileProvider");		// FileProvider 클래스 참조
		// The current activity is the Context that getUriForFile needs to resolve the authority.
		AndroidJavaObject context = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
		// Builds a content Uri for the screenshot through the app's FileProvider (see
		// Plugins/Android/ShareProvider.androidlib), as the phone refuses a file Uri, so it can be
		// attached as EXTRA_STREAM.
		AndroidJavaObject uriObject = fileProviderClass.CallStatic<AndroidJavaObject>("getUriForFile", context, "kr.lannonia.brickbreaker3.fileprovider", fileObject);	// Uri 생성
		// インテント・フィルター設定
		objIntent.Call<AndroidJavaObject>("setAction", classIntent.GetStatic<string>("ACTION_SEND"));
		// 件名をインテントへ追加
		objIntent.Call<AndroidJavaObject>("putExtra", classIntent.GetStatic<string>("EXTRA_SUBJECT"),"'Brick Breaker 3 정말 재미있어요 ~^^\n");
		// 本文をインテントへ追加
		objIntent.Call<AndroidJavaObject>("setType", "text/plain");
		objIntent.Call<AndroidJavaObject>("putExtra", classIntent.GetStatic<string>("EXTRA_TEXT"), _msg);

		// Because objIntent is reused, this stream stays attached until a text-only share removes
		// it.
		objIntent.Call<AndroidJavaObject>("putExtra", classIntent.GetStatic<string>("EXTRA_STREAM"), uriObject);
		// Lets the app that receives the share read the screenshot.
		objIntent.Call<AndroidJavaObject>("addFlags", classIntent.GetStatic<int>("FLAG_GRANT_READ_URI_PERMISSION"));
		// This second setType replaces the earlier text/plain, so the chooser offers targets that
		// accept PNG images.
		objIntent.Call<AndroidJavaObject>("setType", "image/png");

		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		// The chooser title reuses the same fixed message as the subject.
		currentActivity.Call("startActivity", sendIntent.CallStatic<AndroidJavaObject>("createChooser", objIntent, "'Brick Breaker 3 정말 재미있어요 ~^^\n"));
	}

	//=====================================================
	//=====================================================
	//=====================================================

	public void CaptureScreen(string _name) {

		try {
			// Only IOException is caught; any other exception reaches the caller.
			Application.CaptureScreenshot(_name);
			
		} catch (IOException IOE) {
			Debug.Log ("Exception : " + IOE.Message);
		}
	}

	/// <summary>
	/// Writes to ShareFileName, the name SendShareCapture checks for.
	/// </summary>
	public void CaptureScreen() {

		CaptureScreen(ShareFileName);
	}
}
