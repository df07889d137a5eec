/*
 * Sets the start-up order. Awake signs in to the social service. Start creates the user, loads
 * saved data, caps the frame rate at 60, and prepares the language and the hero. UI.Init runs once
 * the splash screen is gone.
 */
using UnityEngine;
using System.Collections;
 
public class Main : MonoBehaviour
{
	public static Main main;

	private void Awake()
	{
		main = this;
		SocialUtility.Auth();
	}

	private void Start()
	{
		// The user must exist before Load fills it and before Hero.Init reads the chosen hero.
		User.user = new User();
		SaveLoad.Load();
		User.user.CheckCompatibility();
		Application.targetFrameRate = 60;
		Language.language.Init();
		Hero.hero.Init();
		StartCoroutine(DelayStart());
	}

	private IEnumerator DelayStart()
	{
		while (Application.isShowingSplashScreen)
		{
			yield return null;
		}

		UI.ui.Init();
	}
}
