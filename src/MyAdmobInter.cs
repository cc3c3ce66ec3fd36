/*
 * Singleton kept across scenes that loads an interstitial ad on request and shows it once it is
 * loaded. requestInterstitial must run before showInterstitial, because interstitial stays null
 * until then.
 */
using UnityEngine;
using GoogleMobileAds.Api;

//アドモブ管理クラス
public class MyAdmobInter : MonoBehaviour
{
	//インターステッシャル広告
	private InterstitialAd interstitial;
	
	//AdmobオブジェクトのAdID
	private string inter_adUnitId = "ca-app-pub-0000000000000000/0000000000";
	
	//グローバル的なメソッド
	public static MyAdmobInter m_instance{ get; set; }
	
	
	void Awake ()
	{
		if( m_instance == null){
			m_instance = this;
			DontDestroyOnLoad(this.gameObject);
			
			//インターステッシャル広告生成
			interstitial = null;
			
		}else{
			Destroy(this.gameObject);
		}
	}
	
	//インターステッシャル広告の生成（実際の広告画面）
	public void requestInterstitial(){
		
		// Destroys the previous ad before creating a new one, so only one interstitial is held at
		// a time.
		if(interstitial != null){
			interstitial.Destroy();
		}
		interstitial = new InterstitialAd(inter_adUnitId);

		//サンプルレスポンス
		AdRequest request = new AdRequest.Builder().Build();
		
		//リクエストをリスエストビュー（バナービュー用）に送ります。
		interstitial.LoadAd(request);
	}
	
	//インターステッシャル広告表示
	public void showInterstitial(){
		// Shows the ad only after it has finished loading; otherwise the call does nothing.
		if (interstitial.IsLoaded()){
			interstitial.Show();
		}
	}
	
	void Start () {
		
	}
	
	void Update () {
	
	}
	
}
