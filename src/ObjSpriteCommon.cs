using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lets animation events on map objects play sound effects by number.
/// </summary>
public class ObjSpriteCommon : MonoBehaviour
{

	private MyAudioPlayManager myAudioPlayManager;

	// Use this for initialization
	void Awake()
	{
		myAudioPlayManager = MyAudioPlayManager.m_instance;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void objEventSePlay(int se_no)
	{
		myAudioPlayManager.playSe(se_no);
	}
}
