/*
 * Outside the editor, shows a native rate-us dialog in Japanese or English, depending on the
 * system language, and records the answer.
 */
using UnityEngine;

public class RateMyApp : MonoBehaviour {
	public static RateMyApp rateMyApp;

	public string appleId = "itms-apps://itunes.apple.com/app/idAPPLE_APP_ID";
	public string apdroidAppUrl = "market://details?id=com.evlelor.Cookie";

	void Awake() {
		rateMyApp = this;
	}

	public void RateDialog() {
		if(Application.isEditor)
			return;
		MobileNativeRateUs rateDialog;
		if(Application.systemLanguage == SystemLanguage.Japanese) {
			rateDialog = new MobileNativeRateUs("評価のお願い", "アップデートのために評価をお願いします。", "評価する", "後で", "以降表示しない");
		} else {
			rateDialog = new MobileNativeRateUs("Like this game?", "Please rate to support future updates!", "Rate app", "Later", "No, thanks");
		}
		rateDialog.SetAppleId(appleId);
		rateDialog.SetAndroidAppUrl(apdroidAppUrl);
		rateDialog.OnComplete += OnRatePopUpClose;
		rateDialog.Start();
	}

	/// <summary>
	/// RATED and DECLINED turn off future offers and save at once. REMIND keeps offerRate on
	/// without saving, and any other result changes nothing. Analytics events are logged only on
	/// devices not marked as test devices.
	/// </summary>
	void OnRatePopUpClose(MNDialogResult result) {
		switch(result) {
		case MNDialogResult.RATED:
			User.user.offerRate = false;
			SaveLoad.Save();
			if(!Application.isEditor && !Analytics.isTestDevice)
				Analytics.googleAnalytics.LogEvent("Rate", "Dialog", "RATED", 1L);
			break;
		case MNDialogResult.REMIND:
			User.user.offerRate = true;
			if(!Application.isEditor && !Analytics.isTestDevice)
				Analytics.googleAnalytics.LogEvent("Rate", "Dialog", "REMIND", 1L);
			break;
		case MNDialogResult.DECLINED:
			User.user.offerRate = false;
			SaveLoad.Save();
			if(!Application.isEditor && !Analytics.isTestDevice)
				Analytics.googleAnalytics.LogEvent("Rate", "Dialog", "DECLINED", 1L);
			break;
		}
	}
}
