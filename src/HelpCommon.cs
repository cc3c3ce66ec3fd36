/*
 * Help panel opened additively from the info screen. On a non-Japanese system language it
 * overwrites the five help labels with English text; otherwise the scene's own text stays.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;
using UnityEngine.SceneManagement;

public class HelpCommon : MonoBehaviour
{

	public GameObject helpText1;
	public GameObject helpText2;
	public GameObject helpText3;
	public GameObject helpText4;
	public GameObject helpText10;

	void Start()
	{
		Text ht1 = helpText1.GetComponent<Text>();
		Text ht2 = helpText2.GetComponent<Text>();
		Text ht3 = helpText3.GetComponent<Text>();
		Text ht4 = helpText4.GetComponent<Text>();
		Text ht10 = helpText10.GetComponent<Text>();

		if (Application.systemLanguage != SystemLanguage.Japanese)
		{
			ht1.text = "1.proceed on one's way";
			ht2.text = "2.back on the road";
			ht3.text = "3.select item";
			ht4.text = "4.back to HOME";
			ht10.text = "5.get hint";
		}
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Destroys the object this script is on, closing the panel without reloading the info screen
	/// below.
	/// </summary>
	public void onCloseBtn()
	{
		Destroy(gameObject);
	}
}
