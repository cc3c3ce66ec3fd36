/*
 * Registers with Engine a builder for each scene name and prefab path. Each builder makes only the
 * objects, children and field values that the game's scripts read, and these are set before Awake
 * runs. Maps and Person1 share events, which makes one child per event number with
 * EventSpriteCommon, SpriteRenderer and BoxCollider2D so that taps reach it. Animators get clip
 * events through on, which sends a method name to their object after some seconds. buttons records
 * the UI objects that Commands.press checks to decide whether a button is in view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's scene files and prefabs, which are not written: each builder makes only the objects
/// and field values that the scripts look up, and declares the animation events of their clips.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// UI buttons that the scripts show and hide, by the method they are wired to.
	/// </summary>
	public static readonly Dictionary<string, GameObject> buttons = new Dictionary<string, GameObject>();

	public static void register()
	{
		// The builders run only when a load takes effect, not here.
		Engine.registerScene("HomeScene", home);
		Engine.registerScene("AlertScene", () => new GameObject("alert").AddComponent<AlertCommon>());
		Engine.registerScene("InfoScene", () =>
		{
			InfoCommon info = new GameObject("info").AddComponent<InfoCommon>();
			info.seText = text(info.gameObject, "seText");
		});
		Engine.registerScene("HelpScene", help);
		Engine.registerScene("GameScene", game);
		// The first number is the map number and the rest are its event numbers.
		Engine.registerScene("Map1Scene", () => map(1, 1, 2, 3, 4, 5, 6, 18, 237));
		Engine.registerScene("Map12Scene", () => map(12, 10, 11, 40, 78, 79, 80, 81, 92, 94, 95, 96));
		Engine.registerScene("Person1Scene", () =>
		{
			PersonCommonBase person = new GameObject("person1").AddComponent<PersonCommonBase>();
			// mapOrPerson is 1 here, while maps pass 0.
			person.eventList = events(person.gameObject, 1, 7, 8);
		});
		Engine.registerScene("MessageScene", () =>
		{
			MessageSceneCommon message = new GameObject("message").AddComponent<MessageSceneCommon>();
			message.mesText = text(message.gameObject, "mesText");
		});
		Engine.registerScene("HintAlertScene", () => new GameObject("hintAlert").AddComponent<HintAlertCommon>());
		Engine.registerScene("HintScene", () =>
		{
			HintCommon hint = new GameObject("hint").AddComponent<HintCommon>();
			hint.mesText = text(hint.gameObject, "mesText");
		});
		Engine.registerPrefab("Prefab/TouchMark", mark =>
		{
			mark.AddComponent<GameTouchMark>();
			// The entry event fires when the instance starts, so animeEnd arrives 0.5 s (30
			// frames) later.
			mark.AddComponent<Animator>().on(Animator.entry, "animeEnd", 0.5f);
		});
		Engine.registerPrefab("Prefab/ItemName", label =>
		{
			label.AddComponent<ItemNameCommon>().mesText = text(label, "mesText");
			// Each name label ends one second after it starts.
			label.AddComponent<Animator>().on(Animator.entry, "animeEnd", 1f);
		});
	}

	private static void home()
	{
		GameObject app = new GameObject("app");
		app.AddComponent<MyAppCommon>();
		app.AddComponent<MyAudioPlayManager>();
		new GameObject("admobInter").AddComponent<MyAdmobInter>();
		new GameObject("admobBanner").AddComponent<MyAdmobBanner2>();

		HomeCommon home = new GameObject("home").AddComponent<HomeCommon>();
		// Starts with the text "CONTINUE". Under this key, "press HomeCommon.onBtn2" works only
		// while the object is active.
		home.continueBtn = text(home.gameObject, "continueBtn", "CONTINUE");
		buttons["HomeCommon.onBtn2"] = home.continueBtn;
		home.cbtnLine = child(home.gameObject, "cbtnLine");
		home.fadeView = child(home.gameObject, "fadeView");
		home.fadeView.AddComponent<HomeFadeViewCommon>();
		Animator fade = home.fadeView.AddComponent<Animator>();
		// Playing h_fade1 or h_fade2 sends endFade1 or endFade2 to fadeView half a second later,
		// where HomeFadeViewCommon can receive it.
		fade.on("h_fade1", "endFade1", 0.5f);
		fade.on("h_fade2", "endFade2", 0.5f);
	}

	private static void help()
	{
		HelpCommon help = new GameObject("help").AddComponent<HelpCommon>();
		help.helpText1 = text(help.gameObject, "helpText1");
		help.helpText2 = text(help.gameObject, "helpText2");
		help.helpText3 = text(help.gameObject, "helpText3");
		help.helpText4 = text(help.gameObject, "helpText4");
		help.helpText10 = text(help.gameObject, "helpText10");
	}

	private static void game()
	{
		GameUICommon ui = new GameObject("gameUI").AddComponent<GameUICommon>();
		ui.item1 = image(ui.gameObject, "item1");
		ui.item2 = image(ui.gameObject, "item2");
		ui.item3 = image(ui.gameObject, "item3");
		ui.item4 = image(ui.gameObject, "item4");
		ui.r_arrow = image(ui.gameObject, "r_arrow");
		ui.moveBackBtn = image(ui.gameObject, "moveBackBtn");
		// Starts inactive, so "press GameUICommon.onMoveBackBtn" is refused until a script
		// activates it.
		ui.moveBackBtn.SetActive(false);
		buttons["GameUICommon.onMoveBackBtn"] = ui.moveBackBtn;
		ui.itemWaku = image(ui.gameObject, "itemWaku");
		ui.fadeView = child(ui.gameObject, "fadeView");
		// This Animator declares no events, so its states and triggers schedule no calls.
		ui.fadeView.AddComponent<Animator>();
		ui.rainParticle = child(ui.gameObject, "rainParticle");
		ui.rainParticle.AddComponent<ParticleSystem>();
		// Rain starts hidden.
		ui.rainParticle.SetActive(false);
		ui.myCameraObj = child(ui.gameObject, "camera");
		ui.myCameraObj.AddComponent<Camera>();
	}

	/// <summary>
	/// The root object is named "map" plus the number, e.g. map12.
	/// </summary>
	private static void map(int mapNo, params int[] eventNos)
	{
		MapCommonBase map = new GameObject("map" + mapNo).AddComponent<MapCommonBase>();
		map.thisMapNo = mapNo;
		map.eventList = events(map.gameObject, 0, eventNos);
	}

	/// <summary>
	/// One object per event, with the Animator where the code animates it: event 18's open clip
	/// and event 2's change clip end in the methods that carry the game on.
	/// </summary>
	private static List<GameObject> events(GameObject view, int mapOrPerson, params int[] eventNos)
	{
		List<GameObject> list = new List<GameObject>();
		foreach (int eventNo in eventNos)
		{
			// Children are named like "event 18".
			GameObject e_obj = child(view, "event " + eventNo);
			EventSpriteCommon eventSprite = e_obj.AddComponent<EventSpriteCommon>();
			eventSprite.myEventNo = eventNo;
			eventSprite.mapOrPerson = mapOrPerson;
			e_obj.AddComponent<SpriteRenderer>();
			e_obj.AddComponent<BoxCollider2D>();
			if (eventNo == 18)
			{
				// The key matches SetInteger's "name=value" form, so setting NowAct to 2 sends the
				// method one second later.
				e_obj.AddComponent<Animator>().on("NowAct=2", "endActionNormalWithChangeEvent", 1f);
			}
			else if (eventNo == 2)
			{
				e_obj.AddComponent<Animator>().on("NowAct=2", "endChangeActionNormal", 1f);
			}
			list.Add(e_obj);
		}
		return list;
	}

	private static GameObject child(GameObject parent, string name)
	{
		GameObject obj = new GameObject(name);
		// Parenting means that destroying a scene's root also destroys its children, and a Single
		// load destroys only parentless objects directly.
		obj.transform.SetParent(parent.transform);
		return obj;
	}

	private static GameObject image(GameObject parent, string name)
	{
		GameObject obj = child(parent, name);
		obj.AddComponent<Image>();
		return obj;
	}

	private static GameObject text(GameObject parent, string name, string value = "")
	{
		GameObject obj = child(parent, name);
		// value defaults to empty.
		obj.AddComponent<Text>().text = value;
		return obj;
	}
}
