/*
 * Drives the in-game HUD. It loads the starting map scene on top of the game scene, keeps the
 * player's inventory in getItemList and shows it four slots per page, and tracks one equipped item
 * that map events test with itemOwnCheck and consume with itemOwnJudge. g_instance is set in Awake
 * so map, message and hint scripts can reach it. Those overlays set gameStatus to 1; the return,
 * hint and move-back buttons act only at 0, while item buttons are blocked only at 1. Every
 * inventory change goes through barDispChange, which recomputes paging and clears the equipped
 * item.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class GameUICommon : MonoBehaviour
{
	/// <summary>
	/// Assigned in Awake; message, hint and map scripts read gameStatus, nowMapObj and the item
	/// methods through it.
	/// </summary>
	public static GameUICommon g_instance { get; set; }

	private MyAppCommon myAppCommon;
	private MyAudioPlayManager myAudioPlayManager;

	public GameObject item1;
	public GameObject item2;
	public GameObject item3;
	public GameObject item4;

	public GameObject r_arrow;

	public GameObject moveBackBtn;

	public GameObject itemWaku;

	public GameObject fadeView;
	public GameObject rainParticle;

	/// <summary>
	/// Set by other code to the active map and the open person view, with null meaning none;
	/// dispMoveBackBtn and setColliderToPerson branch on nowPersonObj.
	/// </summary>
	public GameObject nowMapObj;
	public GameObject nowPersonObj;

	public GameObject myCameraObj;

	private Camera myCamera;

	private GameObject touchMarkPrefab;

	private GameObject itemNamePrefab;
	private GameObject itemName;

	/// <summary>
	/// Item currently selected in the bar, or null; barDispChange and a successful itemOwnJudge
	/// clear it.
	/// </summary>
	private EscapeItemData equipItemData;

	/// <summary>
	/// Page numbers are 1-based, and maxPageNo stays at least 1 even with an empty list.
	/// </summary>
	private int nowPageNo;
	private int maxPageNo;

	/// <summary>
	/// Slots per page, matching item1 to item4.
	/// </summary>
	private const int itemWakuCount = 4;

	public List<EscapeItemData> getItemList;

	/// <summary>
	/// 0 means free play; 1 means a hint or message overlay holds input.
	/// </summary>
	public int gameStatus;

	private Sprite[] itemSprites;
	public Sprite[] eventSprites;
	public Sprite[] eventSprites2;

	/// <summary>
	/// Map number 3 gives the scene name Map3Scene; loading is additive, so this HUD stays loaded.
	/// </summary>
	void loadMapScene(int map_no)
	{
		string name = "Map" + map_no + "Scene";
		SceneManager.LoadScene(name, LoadSceneMode.Additive);
	}

	void Awake()
	{
		g_instance = this;

		nowMapObj = null;
		nowPersonObj = null;

		touchMarkPrefab = (GameObject)Resources.Load("Prefab/TouchMark");

		itemNamePrefab = (GameObject)Resources.Load("Prefab/ItemName");

		itemSprites = Resources.LoadAll<Sprite>("Sprite/ItemSpriteAtlas");
		eventSprites = Resources.LoadAll<Sprite>("Sprite/EventSpriteAtlas");
		eventSprites2 = Resources.LoadAll<Sprite>("Sprite/EventSpriteAtlas2");

		myAppCommon = MyAppCommon.m_instance;
		myAudioPlayManager = MyAudioPlayManager.m_instance;

		// Requested in Awake, before Start builds the inventory; relies on MyAppCommon.m_instance
		// already existing.
		loadMapScene(myAppCommon.gameSaveDataManager.gameSaveData.startMapNo);
	}

	// Use this for initialization
	void Start()
	{
		getItemList = new List<EscapeItemData>();
		equipItemData = null;

		nowPageNo = 1;
		maxPageNo = 1;

		gameStatus = 0;

		itemWaku.SetActive(false);

		Image ra = r_arrow.GetComponent<Image>();
		// Alpha 80/255 dims the page arrow; barDispChange makes it opaque only when there is more
		// than one page.
		ra.color = new Color(1f, 1f, 1f, 80f / 255f);

		myCamera = myCameraObj.GetComponent<Camera>();

		itemName = null;

		List<GameObject> itemList = new List<GameObject>();
		itemList.Add(item1);
		itemList.Add(item2);
		itemList.Add(item3);
		itemList.Add(item4);

		for (int i = 0; i < itemList.Count; i++)
		{
			GameObject item = itemList[i];
			item.SetActive(false);
		}

		// On a continued game, saved item numbers are turned back into item records in saved
		// order, then the bar is drawn.
		if (myAppCommon.loadGameFlag)
		{
			List<int> list = myAppCommon.gameSaveDataManager.gameSaveData.itemSaveList;
			foreach (int i in list)
			{
				EscapeItemData data = myAppCommon.escapeItemDataManager.getItemData(i);
				getItemList.Add(data);
			}

			barDispChange();
		}

		// Background music number 1 is paired with the rain particles.
		if (myAppCommon.gameSaveDataManager.gameSaveData.nowBgmNo == 1)
		{
			rainParticle.SetActive(true);
		}
		else
		{
			rainParticle.SetActive(false);
		}

		myAudioPlayManager.playBackMusic(myAppCommon.gameSaveDataManager.gameSaveData.nowBgmNo);

		// Fires animator trigger Fade6 on the fade overlay.
		fadeViewAction(6);
	}

	// Update is called once per frame
	void Update()
	{
		// Each press spawns a TouchMark at the pointer's world position, and the marker destroys
		// itself when its animation ends.
		if (Input.GetMouseButtonDown(0))
		{
			Vector2 touch_pos = myCamera.ScreenToWorldPoint(Input.mousePosition);
			Instantiate(touchMarkPrefab, touch_pos, Quaternion.identity);
		}
	}

	public void onReturnBtn()
	{
		if (gameStatus != 0)
		{
			return;
		}

		// Shows an interstitial before leaving; loading HomeScene non-additively unloads the game
		// and any map scene.
		MyAdmobInter admob = MyAdmobInter.m_instance;
		admob.showInterstitial();

		myAudioPlayManager.playMenuSe(2);

		SceneManager.LoadScene("HomeScene");
	}

	public void onHintBtn()
	{
		if (gameStatus != 0)
		{
			return;
		}

		myAudioPlayManager.playMenuSe(2);

		// Additive, so the game stays underneath; the alert's own script sets gameStatus to 1.
		SceneManager.LoadScene("HintAlertScene", LoadSceneMode.Additive);
	}

	public void dispMoveBackBtn()
	{
		if (nowPersonObj != null)
		{
			moveBackBtn.SetActive(true);
		}
		else
		{
			moveBackBtn.SetActive(false);
		}
	}

	/// <summary>
	/// While a person view is open, every event collider on the map is turned off. Otherwise each
	/// event's collider is enabled unless its saved status is 0, 7 or 9.
	/// </summary>
	public void setColliderToPerson()
	{
		MapCommonBase mapCommon = nowMapObj.GetComponent<MapCommonBase>();

		if (nowPersonObj != null)
		{
			foreach (GameObject gameObj in mapCommon.eventList)
			{
				BoxCollider2D col = gameObj.GetComponent<BoxCollider2D>();
				col.enabled = false;
			}
		}
		else
		{
			foreach (GameObject gameObj in mapCommon.eventList)
			{
				EventSpriteCommon eventSpriteCommon = gameObj.GetComponent<EventSpriteCommon>();
				EscapeEventData eventData = myAppCommon.escapeEventDataManager.getEventDataSaveFlag(eventSpriteCommon.myEventNo);
				BoxCollider2D col = gameObj.GetComponent<BoxCollider2D>();

				if (eventData.eventStatus == 0 || eventData.eventStatus == 7 || eventData.eventStatus == 9)
				{
					col.enabled = false;
				}
				else
				{
					col.enabled = true;
				}
			}
		}
	}

	public void onMoveBackBtn()
	{
		if (gameStatus != 0)
		{
			return;
		}

		if (nowPersonObj != null)
		{
			PersonCommonBase personCommonBase = nowPersonObj.GetComponent<PersonCommonBase>();
			personCommonBase.closePersonView();
		}
	}

	public void fadeViewAction(int act_no)
	{
		Animator anim = fadeView.GetComponent<Animator>();

		string act = "Fade" + act_no;

		anim.SetTrigger(act);
	}

	/// <summary>
	/// Maps the pressed button to slot 1 to 4, then to a list index: page 2, slot 3 gives (2-1)*4 +
	/// (3-1) = 6. Tapping the already equipped item unequips it. Tapping another item equips it,
	/// moves the frame onto the button and replaces any item-name popup.
	/// </summary>
	public void onItemBtn(GameObject clickBtn)
	{
		if (gameStatus == 1)
		{
			return;
		}

		int btnNo = 0;
		if (clickBtn == item1)
		{
			btnNo = 1;
		}
		else if (clickBtn == item2)
		{
			btnNo = 2;
		}
		else if (clickBtn == item3)
		{
			btnNo = 3;
		}
		else if (clickBtn == item4)
		{
			btnNo = 4;
		}

		EscapeItemData data = getItemList[((nowPageNo - 1) * itemWakuCount) + (btnNo - 1)];

		bool changeFlag = false;
		if (equipItemData != null)
		{
			if (equipItemData.itemId == data.itemId)
			{
				changeFlag = false;
			}
			else
			{
				changeFlag = true;
			}
		}
		else
		{
			changeFlag = true;
		}

		if (changeFlag)
		{
			myAudioPlayManager.playMenuSe(4);

			equipItemData = data;
			itemWaku.SetActive(true);
			itemWaku.transform.position = clickBtn.transform.position;

			Vector2 ipos = new Vector2(0f, 0f);

			// Unity's null check treats a popup that already destroyed itself after its animation
			// as null, so only a live popup is destroyed here.
			if (itemName != null)
			{
				Destroy(itemName);
				itemName = null;
			}

			itemName = Instantiate(itemNamePrefab, ipos, Quaternion.identity);

			ItemNameCommon inc = itemName.GetComponent<ItemNameCommon>();
			Text itemText = inc.mesText.GetComponent<Text>();
			itemText.text = equipItemData.name;
		}
		else
		{
			equipItemData = null;
			itemWaku.SetActive(false);
		}
	}

	/// <summary>
	/// Advances one page and wraps around: with 3 pages it goes 1, 2, 3, 1.
	/// </summary>
	public void onArrowBtn(GameObject arrow)
	{
		nowPageNo++;
		if (nowPageNo > maxPageNo)
		{
			nowPageNo = 1;
		}

		barDispChange();
	}

	/// <summary>
	/// Recomputes paging from the list size: 9 items give (8/4)+1 = 3 pages, and 0 items give
	/// (-1/4)+1 = 1 because integer division truncates toward zero. It then clamps the page, sets
	/// the arrow opacity, clears the equipped item and fills the current page's slots.
	/// </summary>
	private void barDispChange()
	{
		maxPageNo = ((getItemList.Count - 1) / itemWakuCount) + 1;
		if (nowPageNo > maxPageNo)
		{
			nowPageNo = maxPageNo;
		}

		if (maxPageNo > 1)
		{
			Image ra = r_arrow.GetComponent<Image>();
			ra.color = new Color(1f, 1f, 1f, 1f);
		}
		else
		{
			Image ra = r_arrow.GetComponent<Image>();
			ra.color = new Color(1f, 1f, 1f, 80f / 255f);
		}

		equipItemData = null;
		itemWaku.SetActive(false);

		List<GameObject> itemList = new List<GameObject>();
		itemList.Add(item1);
		itemList.Add(item2);
		itemList.Add(item3);
		itemList.Add(item4);

		int itemCount = 0;

		// Counts the items from this page on, capped at four: page 3 of 9 items leaves 9-8 = 1, so
		// only item1 is shown.
		int dispCount = getItemList.Count - (nowPageNo - 1) * itemWakuCount;
		if (dispCount > itemWakuCount)
		{
			dispCount = itemWakuCount;
		}

		for (int i = ((nowPageNo - 1) * itemWakuCount); i < dispCount + ((nowPageNo - 1) * itemWakuCount); i++)
		{
			GameObject itemBtn = itemList[itemCount];

			EscapeItemData itemData = getItemList[i];

			itemBtn.SetActive(true);

			string spriteName = "item" + itemData.imgNo;

			Sprite setSprite = null;
			// Scans the whole atlas for the sprite named item plus imgNo (imgNo 12 gives item12);
			// if none matches, the button gets a null sprite.
			foreach (Sprite sprite in itemSprites)
			{
				if (spriteName == sprite.name)
				{
					setSprite = sprite;
				}
			}

			Image btnImage = itemBtn.GetComponent<Image>();

			btnImage.sprite = setSprite;

			itemCount++;
		}

		// Hides the slots past this page's items, so an empty list hides all four.
		for (int i = itemCount; i < itemList.Count; i++)
		{
			GameObject itemBtn = itemList[i];
			itemBtn.SetActive(false);
		}
	}

	/// <summary>
	/// Appends the item and redraws; the new item lands on the last page, but the current page is
	/// kept.
	/// </summary>
	public void itemGet(EscapeItemData item_data)
	{
		getItemList.Add(item_data);

		barDispChange();
	}

	/// <summary>
	/// If the equipped item's useNo matches, this removes that item from the inventory by itemId,
	/// clears the selection, redraws and returns true. Otherwise it returns false and changes
	/// nothing.
	/// </summary>
	public bool itemOwnJudge(int useNo)
	{
		if (equipItemData == null)
		{
			return false;
		}

		if (equipItemData.useNo == useNo)
		{
			EscapeItemData deleteData = null;
			foreach (EscapeItemData data in getItemList)
			{
				if (data.itemId == equipItemData.itemId)
				{
					deleteData = data;
				}
			}

			getItemList.Remove(deleteData);

			equipItemData = null;
			itemWaku.SetActive(false);

			barDispChange();

			return true;
		}

		return false;
	}

	/// <summary>
	/// Same test as itemOwnJudge, but the item stays in the inventory.
	/// </summary>
	public bool itemOwnCheck(int useNo)
	{
		if (equipItemData == null)
		{
			return false;
		}

		if (equipItemData.useNo == useNo)
		{
			return true;
		}

		return false;
	}
}
