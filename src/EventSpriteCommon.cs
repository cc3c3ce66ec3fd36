/*
 * Runs one clickable event object in the escape game. It loads that object's event record by
 * number, draws it (layer, visibility, position, sprite, collider) and, on a click, runs the
 * behavior chosen by the record's eventStatus. A click flows from OnMouseDown to actionCheck. From
 * there it goes either to startAction, which sets GameUICommon's gameStatus to 1 and ends through
 * a delayed coroutine or a direct end call, or to checkCommon. Both routes reach
 * changeEventProgress, which moves this and other events to new saved states, and then nextCommon,
 * which checks key and sequence puzzles, loads scenes, saves, clears and chains events. Instances
 * chain by calling each other's OnMouseDown, matched on myEventNo across the current map's and
 * person view's event lists, and gameStatus acts as the shared click lock.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each object carrying this component needs a SpriteRenderer and a BoxCollider2D, because
/// changeEventSprite fetches both without null checks. An Animator is optional for drawing, but
/// startAction's NowAct branches and startChangeAction use it directly.
/// </summary>
public class EventSpriteCommon : MonoBehaviour
{
     /// <summary>
     /// These manager references are resolved once in Awake and reused by every handler. Event
     /// records are always read through the event data manager's saved-state lookups rather than
     /// kept locally beyond event_data.
     /// </summary>
     private MyAppCommon myAppCommon;
     private EscapeEventDataManager escapeEventDataManager;
     private EscapeItemDataManager escapeItemDataManager;
     private GameSaveDataManager gameSaveDataManager;
     private MyAudioPlayManager myAudioPlayManager;

     // このイベントの元イベントNo.
     public int myEventNo;
     // このイベントのイベントデータ
     public EscapeEventData event_data;

     /// <summary>
     /// changeEventSprite compares this value with 0. While a person view is open, an event with 0
     /// has its collider turned off and any other value keeps it on. When no person view is open,
     /// the value has no effect.
     /// </summary>
     public int mapOrPerson;

     /// <summary>
     /// Runs when the object loads, so the object shows its saved state before any click. The
     /// record is fetched by myEventNo, so that field must already hold this object's event number
     /// at this point.
     /// </summary>
     void Awake()
     {
          // アプリ共通情報の取得
          myAppCommon = MyAppCommon.m_instance;
          escapeEventDataManager = myAppCommon.escapeEventDataManager;
          escapeItemDataManager = myAppCommon.escapeItemDataManager;
          gameSaveDataManager = myAppCommon.gameSaveDataManager;
          // The audio manager comes from its own singleton, not from MyAppCommon like the data
          // managers above.
          myAudioPlayManager = MyAudioPlayManager.m_instance;
          // 自EventNoからイベントデータ取得
          this.event_data = escapeEventDataManager.getEventDataSaveFlag(this.myEventNo);
          // 画像変更
          this.changeEventSprite(event_data, this.gameObject);
     }

     // Use this for initialization
     void Start()
     {

     }

     // Update is called once per frame
     void Update()
     {

     }

     // クリック時
     public void OnMouseDown()
     {
          // Reloading the record on every click means the handler acts on the latest saved state.
          // That includes states written by other instances, or by this one's previous step when
          // nextEventFlag calls back in.
          GameUICommon g_instance = GameUICommon.g_instance;
          // EventDataの更新
          event_data = escapeEventDataManager.getEventDataSaveFlag(myEventNo);

          // This instance is stored as the map's checkEventSprite before the gate below, so even a
          // click that is then ignored updates it.
          MapCommonBase mapCommon = g_instance.nowMapObj.GetComponent<MapCommonBase>();
          mapCommon.checkEventSprite = this;

          // The gate works like this. With gameStatus at 1, set by startAction while an action
          // plays, a click on a status 3 event returns here, but a status 7 event still runs. With
          // gameStatus at 0, every status passes.
          if (event_data.eventStatus != 7 && g_instance.gameStatus != 0)
          {
               return;
          }
          // Status 0 does nothing. changeEventSprite also disables the collider for statuses 0, 7
          // and 9, so those events are reached through direct OnMouseDown calls rather than mouse
          // clicks.
          if (event_data.eventStatus == 0)
          {
               // なし
          }
          else if (event_data.eventStatus == 1 || event_data.eventStatus == 7 || event_data.eventStatus == 9)
          {
               // シーン移動(Back)
               this.myAudioPlayManager.playSe(event_data.onSe);
               // Statuses 1, 7 and 9 share this path. Their colliders for 7 and 9 are off, so they
               // run when another instance, or this one through nextEventFlag, calls OnMouseDown
               // directly.
               this.actionCheck();
          }
          else if (event_data.eventStatus == 2)
          {
               // シーン移動(Move)
               this.myAudioPlayManager.playSe(event_data.onSe);
               // Status 2 loads the Map scene later, in nextCommon, after the state change; that
               // path skips saving.
               this.actionCheck();
          }
          else if (event_data.eventStatus == 3)
          {
               // アイテムを手に入れる
               if (event_data.onSe == 1)
               {
                    // For item pickups, an onSe of 1 is replaced by menu sound 3. Any other value
                    // plays as a normal SE.
                    this.myAudioPlayManager.playMenuSe(3);
               }
               else
               {
                    this.myAudioPlayManager.playSe(event_data.onSe);
               }
               // The item record is looked up by the event's idNo and handed to GameUICommon
               // before actionCheck. The item is therefore granted before the event's own state
               // moves on.
               EscapeItemData itemData = this.escapeItemDataManager.getItemData(event_data.idNo);
               g_instance.itemGet(itemData);
               this.actionCheck();
          }
          else if (event_data.eventStatus == 4)
          {
               // アイテムを使用する（指定したアイテムを持つ場合）
               if (g_instance.itemOwnJudge(event_data.idNo))
               {
                    // Without item idNo the click has no effect at all: no sound, no state change,
                    // no save.
                    this.myAudioPlayManager.playSe(event_data.onSe);
                    this.actionCheck();
               }
          }
          else if (event_data.eventStatus == 5)
          {
               // ピックアップ表示
               this.myAudioPlayManager.playSe(event_data.onSe);
               this.actionCheck();
               // Example: idNo 4 gives Person4Scene. The scene is loaded additively after
               // actionCheck, so the state change has already been applied, or scheduled when the
               // event has an action.
               string sceneName = "Person" + event_data.idNo.ToString() + "Scene";

               SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
          }
          else if (event_data.eventStatus == 6)
          {
               // 謎解き
               this.myAudioPlayManager.playSe(event_data.onSe);
               // The puzzle work for status 6 happens in nextCommon, which appends idNo to the
               // map's countEventStr and checks the press sequence.
               this.actionCheck();
          }
          else if (event_data.eventStatus == 8)
          {
               // 鍵解除
               this.myAudioPlayManager.playSe(event_data.onSe);
               // Status 8 key parts are gathered from every visible status 8 event and compared
               // with the lock codes in nextCommon.
               this.actionCheck();
          }
          else if (event_data.eventStatus == 10)
          {
               // セリフ
               this.myAudioPlayManager.playSe(event_data.onSe);
               // Status 10 only opens the message scene. With no actionCheck, it causes no state
               // change, save, clear or chained event.
               SceneManager.LoadScene("MessageScene", LoadSceneMode.Additive);
          }
          else if (event_data.eventStatus == 11)
          {
               // アイテムを使用する（指定したアイテムを持たない場合はセリフ）
               if (g_instance.itemOwnJudge(event_data.idNo))
               {
                    // Holding item idNo behaves like status 4. Without it, the same SE still plays
                    // and the message scene opens, instead of nothing happening.
                    this.myAudioPlayManager.playSe(event_data.onSe);
                    this.actionCheck();
               }
               else
               {
                    this.myAudioPlayManager.playSe(event_data.onSe);
                    SceneManager.LoadScene("MessageScene", LoadSceneMode.Additive);
               }
          }
     }

     // イベントの遷移情報チェック
     public void actionCheck()
     {
          // actionEventFlag picks the route. True plays a timed or animated action first and
          // finishes through the end methods. False applies the state change and the follow-up at
          // once through checkCommon.
          if (event_data.actionEventFlag)
          {
               // アクション実行あり判定
               this.startAction();
          }
          else
          {
               // アクション実行なし判定
               this.checkCommon();
          }
     }

     // アクション終了時にイベントの書き換えあり判定
     IEnumerator DelayMethodAll(float waitTime)
     {
          // Waits waitTime seconds, then runs the full finish: the state change, then the
          // gameStatus reset and nextCommon. The coroutines belong to this MonoBehaviour, so
          // deactivating or destroying its object stops them before they finish.
          yield return new WaitForSeconds(waitTime);
          endActionNormalWithChangeEvent();
     }
     /// <summary>
     /// Applies only the state change after the delay and does not release gameStatus. startAction
     /// pairs it with DelayMethodEnd to split the two steps in time.
     /// </summary>
     IEnumerator DelayMethodProgress(float waitTime)
     {
          yield return new WaitForSeconds(waitTime);
          changeEventProgress();
     }
     /// <summary>
     /// Releases gameStatus and runs nextCommon after the delay, with no state change of its own.
     /// </summary>
     IEnumerator DelayMethodEnd(float waitTime)
     {
          yield return new WaitForSeconds(waitTime);
          endActionNormal();
     }


     // アクション実行
     void startAction()
     {
          // Setting gameStatus to 1 blocks further clicks, except status 7, until endActionNormal
          // sets it back to 0. Each branch below either ends at once, schedules an end with a
          // coroutine, or, for the NowAct 2 branches, schedules nothing here. In that last case
          // the reset waits for an endActionNormal or endActionNormalWithChangeEvent call made
          // from elsewhere.
          GameUICommon g_instance = GameUICommon.g_instance;
          g_instance.gameStatus = 1;
          // The Animator is fetched without a null check. Only the branches that set NowAct use
          // it, so objects routed to those branches need one.
          Animator anim = this.gameObject.GetComponent<Animator>();


          // Branches are tested in order on eventNo and, for most, eventCount, and the first match
          // wins. For example, eventNo 153 with eventCount 1 takes the 3-second branch further
          // down. The bare eventNo 153 branch at the end of the chain is reached only for other
          // counts.
          if (event_data.eventNo == 3 && event_data.eventCount == 1)
          {
               // 引き出し開ける
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 3 && event_data.eventCount == 2)
          {
               // 引き出し閉じる
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 3 && event_data.eventCount == 3)
          {
               // 引き出し閉じる
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 18 && event_data.eventCount == 0)
          {
               // 棚開ける
               anim.SetInteger("NowAct", 2);
          }
          else if (event_data.eventNo == 32 && event_data.eventCount == 0)
          {
               // 箱開ける
               anim.SetInteger("NowAct", 2);
          }
          else if (event_data.eventNo == 38 && event_data.eventCount == 0)
          {
               // 箱開ける
               anim.SetInteger("NowAct", 2);
          }
          else if (event_data.eventNo == 41 && event_data.eventCount == 1)
          {
               // 猫動く
               StartCoroutine(DelayMethodAll(2f));
          }
          else if (event_data.eventNo == 49 && event_data.eventCount == 1)
          {
               // 開ける
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 49 && event_data.eventCount == 3)
          {
               // 閉じる
               StartCoroutine(DelayMethodAll(1.5f));
          }
          else if (event_data.eventNo == 49 && event_data.eventCount == 4)
          {
               // 猫やられる
               endActionNormalWithChangeEvent();
               // Ending first matters here. endActionNormalWithChangeEvent sets gameStatus back to
               // 0, so the OnMouseDown call on event 51 below passes its gate. In the reverse
               // order that call would return at the gate unless event 51 had status 7.
               MapCommonBase mapCommon = g_instance.nowMapObj.GetComponent<MapCommonBase>();
               foreach (GameObject gameObject in mapCommon.eventList)
               {
                    // Every object in eventList needs an EventSpriteCommon. Otherwise GetComponent
                    // returns null and reading myEventNo throws.
                    EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                    if (eventSprite.myEventNo == 51)
                    {
                         eventSprite.OnMouseDown();
                    }
               }

          }
          else if (event_data.eventNo == 51 && event_data.eventCount == 0)
          {
               // 動くやつ
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               // Closes the person view first, then finishes the action after one second.
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 51 && event_data.eventCount == 2)
          {
               // 動くやつ
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 51 && event_data.eventCount == 3)
          {
               // 動くやつ
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 51 && event_data.eventCount == 4)
          {
               // 動くやつ
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 40)
          {
               // 落っこちてくる
               g_instance.fadeViewAction(2);
               // The 3.1-second finishes used with fadeViewAction here, and for fade codes 4 and 5
               // below, start at the same moment as the fade.
               StartCoroutine(DelayMethodAll(3.1f));
          }
          else if (event_data.eventNo == 75 || event_data.eventNo == 76 || event_data.eventNo == 77)
          {
               // 似ていない番号を押した時
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 78 && event_data.eventCount == 1)
          {
               // 数字一致させた時（鍵開ける）
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 78 && event_data.eventCount == 2)
          {
               // 数字一致させた時（パズル消す）
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 65 && event_data.eventCount == 1)
          {
               // 落ちてくる
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 65 && event_data.eventCount == 3)
          {
               // 消える
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 65 && event_data.eventCount == 4)
          {
               // 戻ってくる
               StartCoroutine(DelayMethodAll(2f));
          }
          else if (event_data.eventNo == 83 || event_data.eventNo == 84 || event_data.eventNo == 85)
          {
               // 存在しない番号押した時
               g_instance.fadeViewAction(3);
               // Event 85 at count 5 finishes in one step after half a second. Every other count
               // of 83, 84 and 85 applies the state change at 0.5 s and releases gameStatus at 1
               // s. Clicks therefore stay blocked for another half second after the new state is
               // drawn.
               if (event_data.eventNo == 85 && event_data.eventCount == 5)
               {
                    StartCoroutine(DelayMethodAll(0.5f));
               }
               else
               {
                    StartCoroutine(DelayMethodProgress(0.5f));
                    StartCoroutine(DelayMethodEnd(1f));
               }
          }
          else if (event_data.eventNo == 92 && event_data.eventCount == 0)
          {
               // お金投下
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 92 && event_data.eventCount == 1)
          {
               // 数字の正解小銭押した時
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 92 && event_data.eventCount == 2)
          {
               // 数字の正解小銭押した時
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 92 && event_data.eventCount == 3)
          {
               // 数字の正解小銭押した時
               StartCoroutine(DelayMethodAll(2f));
          }
          else if (event_data.eventNo == 93 && event_data.eventCount == 0)
          {
               // お金投下
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 93 && event_data.eventCount == 1)
          {
               // 数字の正解小銭押した時
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 93 && event_data.eventCount == 2)
          {
               // 数字の正解小銭押した時
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 93 && event_data.eventCount == 3)
          {
               // 数字の正解小銭押した時
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 93 && event_data.eventCount == 4)
          {
               // 数字の正解小銭押した時
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 87 && event_data.eventCount == 1)
          {
               // 煙出る
               g_instance.fadeViewAction(4);
               StartCoroutine(DelayMethodAll(3.1f));
          }
          else if (event_data.eventNo == 108 || event_data.eventNo == 109)
          {
               // 回転させた時
               g_instance.fadeViewAction(1);
               // Same split as events 83 to 85. Event 108 at count 4 finishes in one step; other
               // counts of 108 and 109 change state at 0.5 s and unlock at 1 s.
               if (event_data.eventNo == 108 && event_data.eventCount == 4)
               {
                    StartCoroutine(DelayMethodAll(0.5f));
               }
               else
               {
                    StartCoroutine(DelayMethodProgress(0.5f));
                    StartCoroutine(DelayMethodEnd(1f));
               }
          }
          else if (event_data.eventNo == 116 && event_data.eventCount == 0)
          {
               // 回転させた時
               MapCommonBase mapCommonBase = g_instance.nowMapObj.GetComponent<MapCommonBase>();
               // Clearing countEventStr restarts the status 6 press sequence that nextCommon
               // builds, so earlier presses no longer count toward a match.
               mapCommonBase.countEventStr = string.Empty;
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 117 && event_data.eventCount == 1)
          {
               // びびびガリガリ
               g_instance.fadeViewAction(2);
               StartCoroutine(DelayMethodAll(3.1f));
          }
          else if (event_data.eventNo == 118 && event_data.eventCount == 1)
          {
               // 箱開ける
               anim.SetInteger("NowAct", 2);
          }
          else if (event_data.eventNo == 118 && event_data.eventCount == 2)
          {
               // 素材落下
               StartCoroutine(DelayMethodAll(2f));
          }
          else if (event_data.eventNo == 122 && event_data.eventCount == 0)
          {
               // 発射
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 122 && event_data.eventCount == 1)
          {
               // 回転
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 122 && event_data.eventCount == 2)
          {
               // 消える
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 122 && event_data.eventCount == 3)
          {
               // 戻ってくる
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 122 && event_data.eventCount == 4)
          {
               // 戻ってくる
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 125
             || event_data.eventNo == 126
             || event_data.eventNo == 127
             || event_data.eventNo == 128)
          {
               // 数値違う押した時
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 129 && event_data.eventCount == 0)
          {
               // 回転させた時
               MapCommonBase mapCommonBase = g_instance.nowMapObj.GetComponent<MapCommonBase>();
               // Same reset of the status 6 press sequence as event 116, followed by an immediate
               // finish.
               mapCommonBase.countEventStr = string.Empty;
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 132 && event_data.eventCount == 0)
          {
               // 箱開ける
               anim.SetInteger("NowAct", 2);
          }
          else if (event_data.eventNo == 135)
          {
               // エンド
               this.myAudioPlayManager.stopBackMusic();
               // Ending step: music stops, the rain ParticleSystem stops, and the saved BGM number
               // is set to 0 before the state change. The save in nextCommon can then write it
               // out.
               ParticleSystem particle = g_instance.rainParticle.GetComponent<ParticleSystem>();
               particle.Stop();
               this.gameSaveDataManager.modSaveNowBgmNo(0);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 141 && event_data.eventCount == 0)
          {
               // 移動
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 141 && event_data.eventCount == 1)
          {
               // 足のイベント移動
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 141 && event_data.eventCount == 2)
          {
               // 足のイベント移動
               g_instance.fadeViewAction(7);
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 142 && event_data.eventCount == 7)
          {
               // ドア開ける
               endActionNormalWithChangeEvent();
               // As with event 49 at count 4, the immediate finish resets gameStatus first, so
               // event 141's OnMouseDown is not blocked by the gate.
               MapCommonBase mapCommon = g_instance.nowMapObj.GetComponent<MapCommonBase>();
               foreach (GameObject gameObject in mapCommon.eventList)
               {
                    EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                    if (eventSprite.myEventNo == 141)
                    {
                         eventSprite.OnMouseDown();
                    }
               }
          }
          else if (event_data.eventNo == 153 && event_data.eventCount == 1)
          {
               // 箱が転がる
               StartCoroutine(DelayMethodAll(3f));
          }
          else if (event_data.eventNo == 157 && event_data.eventCount == 0)
          {
               // 火出る
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 157 && event_data.eventCount == 1)
          {
               // 火消える
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 157 && event_data.eventCount == 2)
          {
               // 上に滑空
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 157 && event_data.eventCount == 3)
          {
               // 首出る
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 157 && event_data.eventCount == 4)
          {
               // 首上に滑空
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 173 && event_data.eventCount == 0)
          {
               // 所定の数字同時押し下パズル上る
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 173 && event_data.eventCount == 1)
          {
               // 所定の数字同時押し上パズル消える
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 173 && event_data.eventCount == 2)
          {
               // 所定の数字同時押し足場上がる
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 180 && event_data.eventCount == 1)
          {
               // 足下がる
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 197 && event_data.eventCount == 0)
          {
               // 消える
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 202 && event_data.eventCount == 0)
          {
               // 所定の数字同時押し上パズル消える
               PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
               personObj.closePersonView();
               StartCoroutine(DelayMethodAll(0.5f));
          }
          else if (event_data.eventNo == 202 && event_data.eventCount == 1)
          {
               // 車発進
               StartCoroutine(DelayMethodAll(4.5f));
          }
          else if (event_data.eventNo == 202 && event_data.eventCount == 2)
          {
               // 扉開く
               StartCoroutine(DelayMethodAll(2f));
          }
          else if (event_data.eventNo == 202 && event_data.eventCount == 3)
          {
               // シーン移動
               StartCoroutine(DelayMethodAll(2.5f));
          }
          else if (event_data.eventNo == 202 && event_data.eventCount == 4)
          {
               // 落っこちてくる
               g_instance.fadeViewAction(5);
               StartCoroutine(DelayMethodAll(3.1f));
          }
          else if (event_data.eventNo == 203 && event_data.eventCount == 0)
          {
               // 所定の数字同時押し上パズル消える
               this.myAudioPlayManager.stopBackMusic(); // BGM止める
               // Music stops and the NowAct 2 animation starts. Nothing in this branch ends the
               // action.
               anim.SetInteger("NowAct", 2);
          }
          else if (event_data.eventNo == 203 && event_data.eventCount == 1)
          {
               // 猫やられる
               endActionNormalWithChangeEvent();
               // Ending first resets gameStatus, so event 202's OnMouseDown below passes the gate
               // instead of returning.
               MapCommonBase mapCommon = g_instance.nowMapObj.GetComponent<MapCommonBase>();
               foreach (GameObject gameObject in mapCommon.eventList)
               {
                    EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                    if (eventSprite.myEventNo == 202)
                    {
                         eventSprite.OnMouseDown();
                    }
               }
          }
          else if (event_data.eventNo == 217 && event_data.eventCount == 1)
          {
               // 箱開ける
               anim.SetInteger("NowAct", 2);
          }
          else if (event_data.eventNo == 233 && event_data.eventCount == 0)
          {
               // ドア開ける
               StartCoroutine(DelayMethodAll(1f));
          }
          else if (event_data.eventNo == 235 && event_data.eventCount == 0)
          {
               // 建物出現
               this.myAudioPlayManager.playBackMusic(2);
               // In these BGM branches, playBackMusic and modSaveNowBgmNo always receive the same
               // number, and stopBackMusic pairs with 0. The saved BGM number therefore matches
               // what is playing.
               this.gameSaveDataManager.modSaveNowBgmNo(2);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 236 && event_data.eventCount == 0)
          {
               // 建物出現
               this.myAudioPlayManager.playBackMusic(2);
               this.gameSaveDataManager.modSaveNowBgmNo(2);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 55)
          {
               // ピアノ聞ける
               this.myAudioPlayManager.playBackMusic(3);
               this.gameSaveDataManager.modSaveNowBgmNo(3);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 237 && event_data.eventCount == 0)
          {
               // BGM雨
               this.myAudioPlayManager.playBackMusic(1);
               // Rain is turned on by activating the rain object here and off by deactivating it
               // in the event 238 branch. Event 135 instead stops the object's ParticleSystem.
               g_instance.rainParticle.SetActive(true);
               this.gameSaveDataManager.modSaveNowBgmNo(1);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 237 && event_data.eventCount == 1)
          {
               // BGM消える
               this.myAudioPlayManager.stopBackMusic();
               this.gameSaveDataManager.modSaveNowBgmNo(0);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 237 && event_data.eventCount == 2)
          {
               // BGMゴクベ
               this.myAudioPlayManager.playBackMusic(4);
               this.gameSaveDataManager.modSaveNowBgmNo(4);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 238)
          {
               // BGMピアノ
               g_instance.rainParticle.SetActive(false);
               this.myAudioPlayManager.playBackMusic(3);
               this.gameSaveDataManager.modSaveNowBgmNo(3);
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 239 && event_data.eventCount == 0)
          {
               // ドアかすかに鳴る
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 239 && event_data.eventCount == 1)
          {
               // ドアかすかに鳴る
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 240)
          {
               // 服に名刺挟む
               endActionNormalWithChangeEvent();
          }
          else if (event_data.eventNo == 153)
          {
               // BGMゴクベ
               this.myAudioPlayManager.playBackMusic(4);
               this.gameSaveDataManager.modSaveNowBgmNo(4);
               endActionNormalWithChangeEvent();
          }
     }

     /// <summary>
     /// Plays a transition animation on another event's object after changeEventProgress has moved
     /// it to a new state, chosen by that object's new eventNo and, for a few numbers, eventCount.
     /// It runs after changeEventSprite, so its NowAct value of 2 or 3 replaces the 0 or 1 written
     /// there. Numbers with no branch keep that 0 or 1. The object's Animator is used without a
     /// null check.
     /// </summary>
     void startChangeAction(EscapeEventData c_event_data, GameObject c_view)
     {
          Animator anim = c_view.GetComponent<Animator>();
          if (c_event_data.eventNo == 2)
          {
               // 棚戻す
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 4)
          {
               // 箱戻す
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 5)
          {
               // 箱戻す
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 19)
          {
               // 箱戻す
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 42 && c_event_data.eventCount == 1)
          {
               // 箱閉じる
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 42 && c_event_data.eventCount == 2)
          {
               // 箱食われる
               anim.SetInteger("NowAct", 3);
          }
          else if (c_event_data.eventNo == 45)
          {
               // 自転車壊れる
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 46)
          {
               // 0戻る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 50)
          {
               // 0戻る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 59)
          {
               // 箱戻る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 62)
          {
               // ゴミ戻る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 61)
          {
               // 傘戻る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 89 && c_event_data.eventCount == 1)
          {
               // タンブラー開く
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 89 && c_event_data.eventCount == 2)
          {
               // タンブラー閉じる
               anim.SetInteger("NowAct", 3);
          }
          else if (c_event_data.eventNo == 91)
          {
               // 小銭入る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 87)
          {
               // 煙出る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 117)
          {
               // 機械動く
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 119 && c_event_data.eventCount == 1)
          {
               // タンブラー開く
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 119 && c_event_data.eventCount == 2)
          {
               // タンブラー閉じる
               anim.SetInteger("NowAct", 3);
          }
          else if (c_event_data.eventNo == 121)
          {
               // 機械の弾詰まる
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 133)
          {
               // 箱戻る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 139)
          {
               // 箱開く
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 149)
          {
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 150)
          {
               // 箱開ける
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 151 && c_event_data.eventCount == 1)
          {
               // 毒消える
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 151 && c_event_data.eventCount == 2)
          {
               // 毒出る
               anim.SetInteger("NowAct", 3);
          }
          else if (c_event_data.eventNo == 155)
          {
               // 切断機作動
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 156)
          {
               // 飲み物モニタ変わる
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 171)
          {
               // 箱戻る
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 199)
          {
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 200)
          {
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 201)
          {
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 212)
          {
               anim.SetInteger("NowAct", 2);
          }
          else if (c_event_data.eventNo == 213)
          {
               anim.SetInteger("NowAct", 2);
          }

     }

     // 画像の切り替え
     void changeEventSprite(EscapeEventData e_data, GameObject e_obj)
     {
          // Applies an event record to an event object, this one or another: draw order,
          // visibility, position, sprite and clickability. Awake calls it for this object, and
          // changeEventProgress calls it both for this object's after-state and for every matching
          // object it changes.
          GameUICommon g_instance = GameUICommon.g_instance;
          SpriteRenderer spriteRenderer = e_obj.GetComponent<SpriteRenderer>();
          // レイヤー階層
          spriteRenderer.sortingOrder = e_data.layerNo;
          Animator anim = e_obj.GetComponent<Animator>();
          // With an Animator, visibility goes through NowAct, where 1 means shown and 0 means
          // hidden. Without one, the sprite keeps a white tint and its alpha is set to 1 or 0.
          if (anim != null)
          {
               if (e_data.dispFlag)
               {
                    anim.SetInteger("NowAct", 1); // 表示
               }
               else
               {
                    anim.SetInteger("NowAct", 0); // 非表示
               }
          }
          else if (e_data.dispFlag)
          {
               // 表示
               spriteRenderer.color = new Color(1f, 1f, 1f, 1f);
          }
          else
          {
               // 非表示
               spriteRenderer.color = new Color(1f, 1f, 1f, 0f);
          }

          // Coordinates of 500 or more leave the object where it is. For example, posx 2 and posy
          // 3 move it to (2, 3), while posx 600 with any posy leaves it in place. Both values must
          // be under 500 to move it.
          if (e_data.posx < 500 && e_data.posy < 500)
          {
               e_obj.transform.position = new Vector2(e_data.posx, e_data.posy);
          }
          if (e_data.imgNo > 0)
          {
               // 画像がある場合
               Sprite sprite = null;
               // imgNo is 1-based across two arrays laid end to end. With 100 entries in
               // eventSprites, imgNo 100 picks eventSprites[99] and imgNo 101 picks
               // eventSprites2[0]. An imgNo of 0 or less leaves the current sprite.
               if (e_data.imgNo > g_instance.eventSprites.Length)
               {
                    sprite = g_instance.eventSprites2[e_data.imgNo - 1 - g_instance.eventSprites.Length];
               }
               else
               {
                    sprite = g_instance.eventSprites[e_data.imgNo - 1];
               }

               spriteRenderer.sprite = sprite;
          }

          // Statuses 0, 7 and 9 are never clickable. Clickability for other statuses depends on
          // whether a person view is open.
          if (e_data.eventStatus == 0)
          {
               BoxCollider2D boxCollider2D = e_obj.GetComponent<BoxCollider2D>();
               boxCollider2D.enabled = false;
          }
          else if (e_data.eventStatus == 7 || e_data.eventStatus == 9)
          {
               BoxCollider2D boxCollider2D = e_obj.GetComponent<BoxCollider2D>();
               boxCollider2D.enabled = false;
          }
          else if (g_instance.nowPersonObj != null)
          {
               // 人物画面表示時
               EventSpriteCommon eventCommon = e_obj.GetComponent<EventSpriteCommon>();
               // mapOrPerson is read from the target object's own component, because e_obj may be
               // a different event. With a person view open, events with 0 lose clicks and others
               // keep them; with no person view, every remaining status is clickable.
               BoxCollider2D boxCollider2D = e_obj.GetComponent<BoxCollider2D>();
               if (eventCommon.mapOrPerson == 0)
               {
                    boxCollider2D.enabled = false;
               }
               else
               {
                    boxCollider2D.enabled = true;
               }
          }
          else
          {
               BoxCollider2D boxCollider2D = e_obj.GetComponent<BoxCollider2D>();
               boxCollider2D.enabled = true;
          }
     }

     // 通常の画像変更処理
     public void endChangeActionNormal()
     {

          // Re-reads this object's saved record and resets its Animator to plain shown (1) or
          // hidden (0). It leaves sprite, position and collider untouched and does nothing on an
          // object without an Animator.
          EscapeEventData event_data = this.escapeEventDataManager.getEventDataSaveFlag(this.myEventNo);
          Animator anim = this.gameObject.GetComponent<Animator>();

          if (anim != null)
          {
               if (event_data.dispFlag)
               {
                    anim.SetInteger("NowAct", 1); // 表示
               }
               else
               {
                    anim.SetInteger("NowAct", 0); // 非表示
               }
          }
     }

     // イベントの書き換え
     public void changeEventProgress()
     {
          // Works from the cached event_data and never updates it, so nextCommon and the rest of
          // the same click still see the pre-change flags. The new state is read back on the next
          // OnMouseDown. afterFlag moves this event to its (eventNo, afterCountNo) record, draws
          // it, then saves it.
          if (event_data.afterFlag)
          {
               // イベントの状態を変更するならtrue
               EscapeEventData after_event_data = this.escapeEventDataManager.getEventDataCount(event_data.eventNo, event_data.afterCountNo);
               // 自イベント画像の変更
               this.changeEventSprite(after_event_data, this.gameObject);
               // イベント状態の変更  
               this.escapeEventDataManager.setEventDataSaveFlag(after_event_data);
          }
          // changeEventArray and changeCountArray are parallel string arrays: index i holds an
          // event number and the count to move it to. Both need the same length and numeric text,
          // since int.Parse throws FormatException otherwise. Example: entries "12" and "2" move
          // event 12 to its count-2 record.
          if (event_data.changeFlag)
          {
               // イベントの状態を変更するならtrue
               // 以下変更イベントのループ
               for (int i = 0; i < event_data.changeEventArray.Length; i++)
               {
                    int change_event_no = int.Parse(event_data.changeEventArray[i]);
                    int change_event_count = int.Parse(event_data.changeCountArray[i]);
                    EscapeEventData change_event_data = this.escapeEventDataManager.getEventDataCount(change_event_no, change_event_count);
                    GameUICommon g_instance = GameUICommon.g_instance;
                    // 変更対象のオブジェクトの取得
                    MapCommonBase mapCommon = g_instance.nowMapObj.GetComponent<MapCommonBase>();

                    // Targets are searched on the current map and, when one is open, the person
                    // view. The new state is saved at the end of each pass whether or not a
                    // matching object was found.
                    var changeViewList = new List<GameObject>(mapCommon.eventList);
                    if (g_instance.nowPersonObj != null)
                    {
                         PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
                         changeViewList.AddRange(personObj.eventList);
                    }
                    foreach (GameObject gameObject in changeViewList)
                    {
                         EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                         if (eventSprite.myEventNo == change_event_no)
                         {
                              // 画像の変更
                              this.changeEventSprite(change_event_data, gameObject);
                              // The changeActionFlag on the target's new record decides whether
                              // the target also plays a transition animation.
                              if (change_event_data.changeActionFlag)
                              {
                                   this.startChangeAction(change_event_data, gameObject);
                              }
                         }
                    }
                    // イベント状態の変更
                    this.escapeEventDataManager.setEventDataSaveFlag(change_event_data);
               }
          }
     }

     // アクション無し時の後片付け
     void checkCommon()
     {
          // Finish for events without an action: state change first, then the follow-up.
          // gameStatus is left as it is, since no action set it.
          changeEventProgress();
          nextCommon();
     }

     // アクション後の後片付け
     public void endActionNormal()
     {
          // Releases the click lock before nextCommon, so any OnMouseDown that nextCommon chains
          // can pass the gate.
          GameUICommon g_instance = GameUICommon.g_instance;
          g_instance.gameStatus = 0;

          nextCommon();

     }
     // アクション後 + イベント遷移
     public void endActionNormalWithChangeEvent()
     {
          // The state change comes before endActionNormal, so the new states are already recorded
          // when nextCommon saves and chains events.
          changeEventProgress();
          endActionNormal();
     }

     /// <summary>
     /// Public wrappers that play a sound by number through the audio manager. They read no event
     /// data.
     /// </summary>
     public void eventSePlay(int se_no)
     {
          this.myAudioPlayManager.playSe(se_no);
     }
     public void eventSePlay2(int se_no)
     {
          this.myAudioPlayManager.playSe2(se_no);
     }

     // 後片付け
     public void nextCommon()
     {
          // Follow-up keyed on the cached, pre-change event_data. Status 8 checks key codes,
          // status 2 loads a map scene and status 6 extends the press sequence. Then, for any
          // status, the optional save, clear and immediate next event run.
          if (event_data.eventStatus == 8)
          {
               // 鍵解除時にイベントの書き換えあり判定
               GameUICommon g_instance = GameUICommon.g_instance;
               // 変更対象のオブジェクトの取得
               MapCommonBase mapCommon = g_instance.nowMapObj.GetComponent<MapCommonBase>();
               // Builds the same list of candidate objects as changeEventProgress: map events,
               // plus person events when a person view is open.
               var changeViewList = new List<GameObject>(mapCommon.eventList);
               if (g_instance.nowPersonObj != null)
               {
                    PersonCommonBase personObj = g_instance.nowPersonObj.GetComponent<PersonCommonBase>();
                    changeViewList.AddRange(personObj.eventList);
               }
               Dictionary<string, string> openKeyNoDic = new Dictionary<string, string>();
               Dictionary<int, int> keyEventDic = new Dictionary<int, int>();

               // 対象にあるイベントの画像
               foreach (GameObject gameObject in changeViewList)
               {
                    EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                    // This local event_data shadows the field. Inside the loop it is the freshly
                    // read record of each listed object, not the clicked one.
                    EscapeEventData event_data = escapeEventDataManager.getEventDataSaveFlag(eventSprite.myEventNo);
                    if (event_data.eventStatus == 8) // 8:鍵解除用
                    {
                         // Both dictionaries are keyed by id2No, so two status 8 events with the
                         // same id2No make Add throw ArgumentException. openKeyNoDic holds idNo as
                         // text for building the code, and keyEventDic holds event numbers so the
                         // lock can be identified.
                         openKeyNoDic.Add(event_data.id2No.ToString(), event_data.idNo.ToString());
                         keyEventDic.Add(event_data.id2No, event_data.eventNo);
                    }
               }
               // 押した順序を並び替え
               string numberStr = string.Empty;
               // Slots are read from 1 up to Count, and their idNo text is joined in slot order
               // with no separator. Example: slots 1, 2 and 3 holding idNo 5, 0 and 7 give "507".
               // If the id2No values are 1, 2 and 4, Count is 3 and slot 4 is never read.
               for (int i = 0; i < openKeyNoDic.Count; i++)
               {
                    int no = i + 1;
                    if (openKeyNoDic.ContainsKey(no.ToString()))
                    {
                         string value = openKeyNoDic[no.ToString()];
                         numberStr += value;
                    }

               }
               // The event in slot 1 decides which lock is being checked. With no slot 1,
               // openEventNo stays 0 and none of the codes below are tested.
               int openEventNo = 0;
               if (keyEventDic.ContainsKey(1))
               {
                    openEventNo = keyEventDic[1];
               }
               // Each lock compares the built string with its code and, on a match, fires its
               // paired event through OnMouseDown. gameStatus is 0 on both routes into nextCommon
               // from this class, so that call passes the gate.
               if (openEventNo == 94)
               {
                    if (numberStr == "312")
                    {
                         // 指定のイベントを起こす
                         foreach (GameObject gameObject in changeViewList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 92)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }
               else if (openEventNo == 99)
               {
                    if (numberStr == "1311")
                    {
                         // 指定のイベントを起こす
                         foreach (GameObject gameObject in changeViewList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 93)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }
               else if (openEventNo == 161)
               {
                    if (numberStr == "10010011")
                    {
                         // 指定のイベントを起こす
                         foreach (GameObject gameObject in changeViewList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 157)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }
               else if (openEventNo == 174)
               {
                    if (numberStr == "254")
                    {
                         // 指定のイベントを起こす
                         foreach (GameObject gameObject in changeViewList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 173)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }
               else if (openEventNo == 190)
               {
                    if (numberStr == "011010")
                    {
                         // 指定のイベントを起こす
                         foreach (GameObject gameObject in changeViewList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 197)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }
               else if (openEventNo == 224)
               {
                    if (numberStr == "01000110")
                    {
                         // 指定のイベントを起こす
                         foreach (GameObject gameObject in changeViewList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 233)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }

          }
          else if (event_data.eventStatus == 2)
          {
               // シーン移動
               string sceneName = "Map" + event_data.idNo.ToString() + "Scene";
               // Example: idNo 5 loads Map5Scene additively. The save below is skipped for status
               // 2.
               SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
          }
          else if (event_data.eventStatus == 6)
          {
               // 謎解き
               this.myAudioPlayManager.playSe(event_data.onSe);

               // 発生したイベントの判別
               GameUICommon g_instance = GameUICommon.g_instance;
               // The pressed button's idNo is appended to the map's countEventStr. That string
               // persists across clicks on different objects and is cleared by events 116 and 129.
               string openNo = event_data.idNo.ToString();

               // 変更対象のオブジェクトの取得
               MapCommonBase mapCommonBase = g_instance.nowMapObj.GetComponent<MapCommonBase>();
               mapCommonBase.countEventStr += openNo;
               if (myAppCommon.nowMapNo == 12)
               {
                    // Map 12 keeps a sliding window of the last four characters. For example,
                    // "1234" plus "5" becomes "12345", then "2345", which is then compared with
                    // the code that fires event 78.
                    if (mapCommonBase.countEventStr.Length > 4)
                    {
                         mapCommonBase.countEventStr = mapCommonBase.countEventStr.Remove(0, 1);
                    }
                    if(mapCommonBase.countEventStr == "3212")
                    {
                         foreach (GameObject gameObject in mapCommonBase.eventList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 78)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }else if(myAppCommon.nowMapNo == 17)
               {
                    // Map 17 uses the same sliding window with six characters and fires event 122
                    // on a match. On other map numbers the string is appended to here without
                    // trimming or matching.
                    if (mapCommonBase.countEventStr.Length > 6)
                    {
                         mapCommonBase.countEventStr = mapCommonBase.countEventStr.Remove(0, 1);
                    }
                    if(mapCommonBase.countEventStr == "132421")
                    {
                         foreach (GameObject gameObject in mapCommonBase.eventList)
                         {
                              EventSpriteCommon eventSprite = gameObject.GetComponent<EventSpriteCommon>();
                              if (eventSprite.myEventNo == 122)
                              {
                                   eventSprite.OnMouseDown();
                              }
                         }
                    }
               }
          }

          // Saving follows every status except 2, whose path loads a map scene above instead.
          if (event_data.eventStatus != 2 && event_data.saveRunFlag)
          {
               gameSaveDataManager.modSaveData();
               gameSaveDataManager.saveData();
          }
          // toClear loads EndScene in single mode, replacing the loaded scenes. Unity performs
          // that load at the end of the frame, so the nextEventFlag check below still runs.
          if (event_data.clearEventFlag)
          {
               toClear();
          }
          // Re-entering OnMouseDown reloads the record, which changeEventProgress may just have
          // saved in its new state, so the next step runs at once. If the reloaded record also has
          // nextEventFlag set, steps keep chaining within the same call.
          if (event_data.nextEventFlag)
          {
               // すぐ次のイベント
               this.OnMouseDown();
          }
     }

     // クリア
     void toClear()
     {
          SceneManager.LoadScene("EndScene");
     }






}
