/*
 * Singleton that survives scene loads and requests one bottom banner ad when the first instance
 * wakes. Later copies destroy themselves, so the banner is requested only once.
 */
using UnityEngine;
using GoogleMobileAds.Api;

//アドモブ管理クラス
public class MyAdmobBanner2 : MonoBehaviour
{
	
	//グローバル的なメソッド
	public static MyAdmobBanner2 m_instance{ get; set; }
	
	//呼落でバナー広告を作成する
	void Awake ()
	{
		
		//AdmobオブジェクトのAdID
		string adUnitId = "ca-app-pub-0000000000000000/0000000000";
		
		if( m_instance == null){
			m_instance = this;
			DontDestroyOnLoad(this.gameObject);
			
			//バナー広告オブジェクト生成
			BannerView bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
			
			//リクエスト
			AdRequest request = new AdRequest.Builder().Build();
			
			//リクエストをリスエストビュー（バナービュー用）に送ります。
			bannerView.LoadAd(request);	
			
		}else{
			Destroy(this.gameObject);
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
	
}
