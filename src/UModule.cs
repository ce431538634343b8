/*
 * A startup singleton that survives scene loads. Start runs Init, which looks up the sibling
 * IgaManager, ShareManager, NativeMgr and MyUtil components, initializes them and Google sign-in,
 * then polls CheckStatus every 0.2 seconds. Polling ends by loading the Intro scene when there is
 * no internet or when ADInfo reports both the notice and the ad settings ready. The other public
 * methods forward toasts, alarms, promotions and sharing to the components.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class UModule : MonoBehaviour {

	public static UModule instance = null;

	void Awake() {
		// The first UModule to wake becomes instance; any later copy destroys its own GameObject.
		if (null == instance) {
			instance = this;
		}
		else if (this != instance) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (gameObject);
	}

	IgaManager mIgaWorks;
	ShareManager mShare;
	NativeMgr mNative;
	MyUtil mUtil;

	private bool mbEnableNative = true;

	void Start() {
		Init ();
	}

	public void Init() {

		mbEnableNative = false;

		mbEnableNative = true;

		//=======================================
		// 안드로이드 라이브러리들 초기화
		//=======================================
        if (mbEnableNative)
        {
            // GetComponent returns null if a component is missing from this GameObject, and the
            // Init calls below would then throw.
            mIgaWorks = GetComponent<IgaManager>();
            mShare = GetComponent<ShareManager>();
            mNative = GetComponent<NativeMgr>();
            mUtil = GetComponent<MyUtil>();

            mIgaWorks.Init();
            mShare.Init();
            mNative.Init();

            MyGoogle.Instance.Init();
            MyGoogle.Instance.StartLogin();
        }


		//=========================================
		// 안드로이드 명령 수행 완료 대기 메소드 구동
		//=========================================
		InvokeRepeating("CheckStatus", 0f, 0.2f);
	}

	/// <summary>
	/// Each exit path cancels the repeat before it loads Intro, so the scene loads only once.
	/// </summary>
	void CheckStatus () {

		if ( ! mbEnableNative) {
			CancelInvoke ("CheckStatus");
			LoadFirstScene ();
		}
		else {

			// 인터넷 미접속시
			if ( ! mUtil.CheckInternet()) {
				CancelInvoke ("CheckStatus");
				LoadFirstScene ();
				return;
			}

			// 준비 되었을때
			if ( ADInfo.Instance.GetReadyNotice ()  && ADInfo.Instance.GetReadyAdSetting ()) {
				CancelInvoke ("CheckStatus");

				// 전면광고가 등록되어 있지 않음.
				if( ! ADInfo.Instance.ShowNotice() ) {
					mIgaWorks.ShowPromtion();
				}

				LoadFirstScene ();
			}
		}
	}

	void LoadFirstScene() {
		SceneManager.LoadScene ("Intro");
	}

	public void ShowPromtion() {
		mIgaWorks.ShowPromtion();
	}

	public void ShowToast(string _msg) {
		if (mbEnableNative) {
			mNative.ShowToast (_msg);
		}
	}

	public void SetAlarmThreeDays(string _msg) {
		if (!mbEnableNative) {
			return;
		}
		mNative.SetAlarmThreeDays (_msg);
	}

	/// <summary>
	/// Unlike ShowToast and SetAlarmThreeDays, these two methods skip the mbEnableNative check.
	/// </summary>
	public void RemoveAlarm(int _reqCode) {
		mNative.RemoveAlarm (_reqCode);
	}

	public void SetAlarm(string _msg, int _reqCode, int _millisecond) {
		mNative.SetAlarm (_msg, _reqCode, _millisecond);
	}

	//=================================
	// 공유 기능.
	//=================================
	public void CaptureScreen() {
		mShare.CaptureScreen ();
	}

	public void SendShareCaptureWithRecord() {
		mShare.SendShareCaptureWithRecord ();
	}

	public void SendShareCaptureNoRecord() {
		mShare.SendShareCaptureNoRecord ();
	}

	public void SendShare(string _title, string _contents) {
		mShare.SendShare (_title, _contents);
	}

}
