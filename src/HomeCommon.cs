/*
 * Title-screen controller. It stops the music, shows the continue button only when save data
 * exists, and resets the event data list. New game asks for confirmation through an additive alert
 * scene if a save exists, then plays fade h_fade1; continue plays h_fade2. HomeFadeViewCommon
 * calls startNewGame or startLoadGame when those fades end, reaching this object through
 * h_instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeCommon : MonoBehaviour
{
	public static HomeCommon h_instance { get; set; }

	private MyAppCommon myAppCommon;
	private MyAudioPlayManager myAudioPlayManager;

	public GameObject continueBtn;
	public GameObject cbtnLine;

	public GameObject fadeView;
	
	/// <summary>
	/// Set once a fade starts, so further presses are ignored until the scene changes.
	/// </summary>
	private bool nowFade;

	void Start()
	{
		h_instance = this;

		myAppCommon = MyAppCommon.m_instance;
		myAudioPlayManager = MyAudioPlayManager.m_instance;

		myAudioPlayManager.stopBackMusic();

		if (myAppCommon.gameSaveDataManager.checkSaveDataBeing())
		{
			continueBtn.SetActive(true);
			cbtnLine.SetActive(true);
		}
		else
		{
			continueBtn.SetActive(false);
			cbtnLine.SetActive(false);
		}

		nowFade = false;

		myAppCommon.escapeEventDataManager.initList();
	}

	void Update()
	{
	}

	public void onBtn1()
	{
		if (!nowFade)
		{

			if (myAppCommon.gameSaveDataManager.checkSaveDataBeing())
			{
				SceneManager.LoadScene("AlertScene", LoadSceneMode.Additive);
			}
			else
			{
				onBtn1AlertAfter();
			}
		}
	}

	public void onBtn2()
	{
		if (!nowFade)
		{
			MyAdmobInter admob = MyAdmobInter.m_instance;
			admob.requestInterstitial();

			myAudioPlayManager.playMenuSe(1);

			nowFade = true;
			Animator anim = fadeView.GetComponent<Animator>();

			anim.Play("h_fade2");
		}
	}

	public void onBtn3()
	{
		if (!nowFade)
		{
			myAudioPlayManager.playMenuSe(2);

			SceneManager.LoadScene("InfoScene");
		}
	}

	/// <summary>
	/// Requests an interstitial, plays the menu sound and starts the fade whose end begins a new
	/// game.
	/// </summary>
	public void onBtn1AlertAfter()
	{
		MyAdmobInter admob = MyAdmobInter.m_instance;
		admob.requestInterstitial();

		myAudioPlayManager.playMenuSe(1);

		nowFade = true;
		Animator anim = fadeView.GetComponent<Animator>();

		anim.Play("h_fade1");
	}

	public void startNewGame()
	{
		myAppCommon.gameSaveDataManager.newData();

		myAppCommon.loadGameFlag = false;

		SceneManager.LoadScene("GameScene");
	}

	/// <summary>
	/// Loads the save and the event list before switching scenes, because GameUICommon reads
	/// loadGameFlag, the saved map and the saved items in its Awake and Start.
	/// </summary>
	public void startLoadGame()
	{
		myAppCommon.gameSaveDataManager.loadData();
		myAppCommon.escapeEventDataManager.loadList();

		myAppCommon.loadGameFlag = true;

		SceneManager.LoadScene("GameScene");
	}
}
