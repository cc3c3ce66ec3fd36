/*
 * Info screen. It shows and toggles the sound setting, opens a support mail draft, a help panel,
 * store pages and credit links, and returns home. The label is set from bgmFlag in Start, and from
 * the value volOnOffChange returns after each toggle: white for on, red for off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InfoCommon : MonoBehaviour
{
	public GameObject seText;

	void Start()
	{
		MyAudioPlayManager myAudioPlayManager = MyAudioPlayManager.m_instance;

		Text se_Text = seText.GetComponent<Text>();
		if (myAudioPlayManager.bgmFlag)
		{
			se_Text.text = "SOUND ON";
			se_Text.color = new Color(1f, 1f, 1f);
		}
		else
		{
			se_Text.text = "SOUND OFF";
			se_Text.color = new Color(1f, 0f, 0f);
		}
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void onBtn1()
	{
		MyAudioPlayManager myAudioPlayManager = MyAudioPlayManager.m_instance;

		myAudioPlayManager.playMenuSe(2);

		SceneManager.LoadScene("HomeScene");
	}

	public void onInfoBtn1()
	{
		// The subject is URL-escaped for the mailto link; the body is left empty.
		string subject = WWW.EscapeURL("バス停のある道Android");
		string address = "support@sample-studio.example";
		string body = string.Empty;

		Application.OpenURL("mailto:" + address + "?subject=" + subject + "&body=" + body);
	}

	public void onInfoBtn2()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=SampleStudio&hl=ja");
	}

	public void onInfoBtn3()
	{
		// Additive, so this screen stays loaded beneath the help panel, which destroys itself on
		// close.
		SceneManager.LoadScene("HelpScene", LoadSceneMode.Additive);
	}

	public void onInfoBtn4()
	{
		MyAudioPlayManager myAudioPlayManager = MyAudioPlayManager.m_instance;

		// Uses the returned state, so the label shows what the toggle produced.
		bool onOffFlag = myAudioPlayManager.volOnOffChange();

		Text se_Text = seText.GetComponent<Text>();

		if (onOffFlag)
		{
			se_Text.text = "SOUND ON";
			se_Text.color = new Color(1f, 1f, 1f);
		}
		else
		{
			se_Text.text = "SOUND OFF";
			se_Text.color = new Color(1f, 0f, 0f);
		}
	}

	/// <summary>
	/// These open fixed web addresses in the system's handler and leave the scene unchanged.
	/// </summary>
	public void onAnyAppBtn1()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.escape5");
	}

	public void onAnyAppBtn2()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.samplestudio.escape4");
	}

	public void onCreditsBtn1()
	{
		Application.OpenURL("http://se-library.example");
	}

	public void onCreditsBtn2()
	{
		Application.OpenURL("http://sound-effects.example/");
	}

	public void onCreditsBtn3()
	{
		Application.OpenURL("http://music-library.example");
	}

	public void onCreditsBtn4()
	{
		Application.OpenURL("http://bgm-library.example/");
	}

	public void onCreditsBtn5()
	{
		Application.OpenURL("");
	}

	public void onCreditsBtn6()
	{
		Application.OpenURL("");
	}
}
