/*
 * Singleton that owns four looping BGM sources, each with a fixed clip, plus one SE source.
 * playBackMusic starts the chosen track and marks the previous track to fade out. Update then
 * raises the new track and lowers the old one by 0.01 per frame, and stops the other sources once
 * the fade-out reaches 0. While bgmFlag is off, BGM calls return early and Update changes no
 * volumes. SE calls read seVolume each time they play.
 */
using UnityEngine;

//オーディオ管理クラス
public class MyAudioPlayManager : MonoBehaviour {
	
	//BGM用のオーディオソース
	AudioSource BGMsource1;
	AudioSource BGMsource2;
	AudioSource BGMsource3;
	AudioSource BGMsource4;
	
	//SE用のオーディオソース
	AudioSource SEsource;
	
	//再生中BGM番号
	int playBgmNo;
	
	//止めるBGMで番号
	int stopBgmNo;
	
	//BGMボリューム値
	float fadeinbgmVolume;
	float fadeoutbgmVolume;
	
	//BGM最大ボリューム値
	float maxBgmVol;
	
	//SEボリューム値
	float seVolume;
	
	//BGMをONにするかどうかのフラグ
	public bool bgmFlag;
	
	//グローバル的なメソッド
	public static MyAudioPlayManager m_instance{ get; set; }
	
	
	void Start () {
	
	}
	
	/// <summary>
	/// With steps of 0.01 at the 60 fps MyAppCommon sets, a fade between 0 and 0.8 takes about 80
	/// frames, or roughly 1.3 seconds.
	/// </summary>
	void Update () {
	
		//BGMフラグがtrueだったら
		if(bgmFlag){
		
			//BGMのボリュームがサイズの最大値以下だったら
			if(fadeinbgmVolume < maxBgmVol){
				//フェードインのボリューム値を増やす
				fadeinbgmVolume = fadeinbgmVolume + 0.01f;
			}
			
			//新しく再生するBGMはじめのボリューム値は0で始まるので徐々にフェードインのボリューム値が設定される
			if(playBgmNo == 1){
				// Volume is written every frame even after the fade ends, so any direct change to
				// the playing source's volume is overwritten while bgmFlag is on.
				BGMsource1.volume = fadeinbgmVolume;
			}else if(playBgmNo == 2){
				BGMsource2.volume = fadeinbgmVolume;
			}else if(playBgmNo == 3){
				BGMsource3.volume = fadeinbgmVolume;
			}else if(playBgmNo == 4){
				BGMsource4.volume = fadeinbgmVolume;
			}
			
			//フェードアウトの値が0以上だったら
			if(fadeoutbgmVolume > 0){
				//フェードアウトの値を減らす
				fadeoutbgmVolume = fadeoutbgmVolume - 0.01f;
				
				//前に再生していたBGMは徐々にボリュームが下がる
				if(stopBgmNo == 1){
					BGMsource1.volume = fadeoutbgmVolume;
				}else if(stopBgmNo == 2){
					BGMsource2.volume = fadeoutbgmVolume;
				}else if(stopBgmNo == 3){
					BGMsource3.volume = fadeoutbgmVolume;
				}else if(stopBgmNo == 4){
					BGMsource4.volume = fadeoutbgmVolume;
				}
				
				//フェードアウトの値が0以下だったら
				if(fadeoutbgmVolume <= 0){
					
					//停止中の曲は再生が止まれり
					if(playBgmNo == 1){
						BGMsource2.Stop();
						BGMsource3.Stop();
						BGMsource4.Stop();
					}else if(playBgmNo == 2){
						BGMsource1.Stop();
						BGMsource3.Stop();
						BGMsource4.Stop();
					}else if(playBgmNo == 3){
						BGMsource1.Stop();
						BGMsource2.Stop();
						BGMsource4.Stop();
					}else if(playBgmNo == 4){
						BGMsource1.Stop();
						BGMsource2.Stop();
						BGMsource3.Stop();
					}else{
						BGMsource1.Stop();
						BGMsource2.Stop();
						BGMsource3.Stop();
						BGMsource4.Stop();
					}
					
				}
			}
		}
	}
	
	//初期化メソッド
	void Awake () {
		
		if( m_instance == null ){
			m_instance = this;
			
			//BGMソース生成
			BGMsource1 = this.gameObject.AddComponent<AudioSource>();
			BGMsource2 = this.gameObject.AddComponent<AudioSource>();
			BGMsource3 = this.gameObject.AddComponent<AudioSource>();
			BGMsource4 = this.gameObject.AddComponent<AudioSource>();
			
			BGMsource1.loop = true;
			BGMsource2.loop = true;
			BGMsource3.loop = true;
			BGMsource4.loop = true;

			BGMsource1.clip = Resources.Load<AudioClip>("MusicFile/Bgm/rain_loop");
			BGMsource2.clip = Resources.Load<AudioClip>("MusicFile/Bgm/mountain1");
			BGMsource3.clip = Resources.Load<AudioClip>("MusicFile/Bgm/night1");
			BGMsource4.clip = Resources.Load<AudioClip>("MusicFile/Bgm/aoisoraniomou");
			
			
			//SIソース生成
			SEsource = this.gameObject.AddComponent<AudioSource>();
			SEsource.loop = false;
			
			//各種初期値設定
			playBgmNo = 0;
			maxBgmVol = 0.8f;
			// Starting fade-in at the maximum means no ramp runs until playBackMusic resets it to
			// 0.
			fadeinbgmVolume = maxBgmVol;
			fadeoutbgmVolume = 0.0f;
			seVolume = 1.0f;
			
			bgmFlag = true;
		}
	}
	
	
	//BGMを再生するメソッド
	public void playBackMusic(int b_No){
		
		//BGMフラグがオフだったら
		if(!bgmFlag)return;
		
		//再生BGM番号が0だったら
		if(b_No == 0)return;

		//再生BGMがすでに再生中番号だったら
		if(playBgmNo == b_No)return;
		
		//stopBgmNoに再生BGMの番号を設定する
		stopBgmNo = playBgmNo;
		
		//再生番号を設定する
		playBgmNo = b_No;
		
		//フェードインのボリュームを0、フェードアウトのボリュームを最大値に設定する
		fadeinbgmVolume = 0.0f;
		// Example: with track 2 playing, playBackMusic(3) sets stopBgmNo to 2 and playBgmNo to 3.
		// Over the next frames source 3 rises from 0 to 0.8 and source 2 falls from 0.8 to 0,
		// after which sources 1, 2 and 4 are stopped.
		fadeoutbgmVolume = maxBgmVol;
		
		//BGMの再生
		switch(playBgmNo){
		// A number outside 1–4 still updates the state and starts a fade-out but starts no source.
		case 1:
			BGMsource1.Play();
			break;
		case 2:
			BGMsource2.Play();
			break;
		case 3:
			BGMsource3.Play();
			break;
		case 4:
			BGMsource4.Play();
			break;
		}
		
	}
	
	//BGMを止めるメソッド
	public void stopBackMusic(){
	
		//BGMフラグがオフだったら
		if(!bgmFlag)return;
		
		//止めるBGMの番号をセットする
		stopBgmNo = playBgmNo;
		
		//フェードアウトのボリュームを最大値に設定
		fadeoutbgmVolume = maxBgmVol;
		
		//再生番号を0に設定し、再生中の曲がなくなる
		playBgmNo = 0;
	}
	
	
	//BGMフラグの値を反転させるメソッド（BGM停止制御）
	public bool volOnOffChange(){
		// Muting zeroes all BGM volumes and seVolume. With bgmFlag false, Update no longer touches
		// volumes, so they stay at 0.
		if(bgmFlag){
			bgmFlag = false;
			seVolume = 0.0f;
			BGMsource1.volume = 0.0f;
			BGMsource2.volume = 0.0f;
			BGMsource3.volume = 0.0f;
			BGMsource4.volume = 0.0f;
		}else{
			// Unmuting sets 1.0, but the next Update writes fadeinbgmVolume (about 0.8 at most) to
			// the playing source, while the other sources keep 1.0.
			bgmFlag = true;
			seVolume = 1.0f;
			BGMsource1.volume = 1.0f;
			BGMsource2.volume = 1.0f;
			BGMsource3.volume = 1.0f;
			BGMsource4.volume = 1.0f;
		}
		return bgmFlag;
	}
	
	
	//SEを再生するメソッド
	public void playSe(int s_No){
		
		// An SE number of 0 plays nothing. Otherwise the clip is loaded by name on each call, e.g.
		// 12 loads MusicFile/EventSe/e_se12. PlayOneShot lets several effects overlap on the one
		// source.
		if(s_No != 0){
			//リソースファイルからファイル名を探してオーディオクリップにセットする。
			string se_name = "MusicFile/EventSe/e_se" + s_No.ToString();
			AudioClip SE =  Resources.Load<AudioClip>(se_name);
			SEsource.volume = seVolume;
			SEsource.PlayOneShot(SE);
		}
		
	}
	/// <summary>
	/// Unlike playSe, this assigns the clip to SEsource and calls Play, so the next playSe2 or
	/// playMenuSe restarts the source with its own clip.
	/// </summary>
	public void playSe2(int s_No){
		
		if(s_No != 0){
			//リソースファイルからファイル名を探してオーディオクリップにセットする。
			string se_name = "MusicFile/EventSe/e_se" + s_No.ToString();
			AudioClip SE =  Resources.Load<AudioClip>(se_name);
			SEsource.volume = seVolume;
			
			SEsource.clip = SE;
			SEsource.Play();
		}
		
	}
	/// <summary>
	/// Same as playSe2 but loads from MusicFile/MenuSe/menu plus the number, sharing SEsource and
	/// seVolume.
	/// </summary>
	public void playMenuSe(int s_No){
		
		if(s_No != 0){
			//リソースファイルからファイル名を探してオーディオクリップにセットする。
			string se_name = "MusicFile/MenuSe/menu" + s_No.ToString();
			AudioClip SE =  Resources.Load<AudioClip>(se_name);
			SEsource.volume = seVolume;
			
			SEsource.clip = SE;
			SEsource.Play();
		}
		
	}
	
	
	
}
