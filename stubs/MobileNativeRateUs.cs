// Stand-in for the Mobile Native rate dialog plug-in (MobileNativeRateUs): the dialog is logged and
// stays open until player/ presses one of its three buttons.
using System;
using UnityEngine;

public class MobileNativeRateUs
{
	public static MobileNativeRateUs open;
	readonly string title;
	readonly string message;
	readonly string[] buttons;
	string androidAppUrl;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs(string title, string message, string yes, string later, string no)
	{
		this.title = title;
		this.message = message;
		buttons = new[] { yes, later, no };
	}

	public void SetAppleId(string appleId)
	{
	}

	public void SetAndroidAppUrl(string url)
	{
		androidAppUrl = url;
	}

	public void Start()
	{
		open = this;
		Debug.Log("rate dialog: " + title + " / " + message + " / [" + string.Join("] [", buttons) + "]");
	}

	/// <summary>
	/// The first button rates, opening the app's page; the second reminds later; the third declines.
	/// </summary>
	public void Press(int button)
	{
		open = null;
		if (button == 0)
		{
			Application.OpenURL(androidAppUrl);
		}
		OnComplete?.Invoke(new[] { MNDialogResult.RATED, MNDialogResult.REMIND, MNDialogResult.DECLINED }[button]);
	}
}
