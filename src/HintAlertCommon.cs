using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Asks before showing a hint. gameStatus is held at 1 until the player answers or the hint closes.
/// </summary>
public class HintAlertCommon : MonoBehaviour
{

	// Use this for initialization
	void Awake()
	{

	}

	// Use this for initialization
	void Start()
	{
		GameUICommon ggc = GameUICommon.g_instance;
		ggc.gameStatus = 1;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void onYesBtn()
	{
		MyAdmobInter admob = MyAdmobInter.m_instance;
		admob.showInterstitial();

		// The hint scene takes over the held gameStatus, so it is not reset here.
		SceneManager.LoadScene("HintScene", LoadSceneMode.Additive);

		Destroy(gameObject);
	}

	public void onNoBtn()
	{
		GameUICommon ggc = GameUICommon.g_instance;
		ggc.gameStatus = 0;

		Destroy(gameObject);
	}
}
