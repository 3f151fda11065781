/*
 * Each frame, copies a mute flag from the GameControl component onto all three audio sources, then
 * keeps one track playing: the home track outside the main scene, and inside it the boss track
 * while MainSceneGameControl reports a boss, otherwise the main track. Start must locate both
 * controller objects by name before Update reads them.
 */
using UnityEngine;

public class BgmControl : MonoBehaviour
{
    [SerializeField]
    private AudioSource homeBgm;   // ホーム画面BGM
    [SerializeField]
    private AudioSource mainBgm;   // ダンジョン画面BGM
    [SerializeField]
    private AudioSource bossBgm;    // ボス画面BGM

    /// <summary>
    /// Filled in Start by name lookup and read by Update on every frame.
    /// </summary>
    private GameObject gameCont;
    private GameObject mainSceneGameCont;

	// Start is called before the first frame update
	void Start()
    {
        // プレハブのGameContを取得
        gameCont = GameObject.Find(Name.GAME_CONT);
        // プレハブのMainSceneGameContを取得
        mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
    }

	// Update is called once per frame
	void Update()
    {
        // ゲームコントローラー取得
        var gameControl = gameCont.GetComponent<GameControl>();
        // 消音フラグがfalse
        if(!gameControl.IsMuteFlg())
        {
            // 音発生
            homeBgm.mute = bossBgm.mute = mainBgm.mute = false;
        }
        // 消音フラグがtrue
        else
        {
            // 音消音
            homeBgm.mute = bossBgm.mute = mainBgm.mute = true;
        }
        
        
        // メイン画面なら
        if(gameControl.IsScene(Value.MAIN_SCENE))
        {
            // ダンジョン画面ボスいないなら
            if (!mainSceneGameCont.GetComponent<MainSceneGameControl>().IsBossExistFlg())
            {
                MainBgmPlay();
                BossBgmStop();
            }
            // ダンジョン画面ボスいるなら
            else
            {
                BossBgmPlay();
                MainBgmStop();
            }
            // The home track is stopped in both main-scene branches, so entering the main scene
            // always silences it.
            HomeBgmStop();
        }
        else
        {
            HomeBgmPlay();
            MainBgmStop();
            BossBgmStop();
        }
    }

    private void HomeBgmPlay()
    {
        // The isPlaying guard keeps a running track from restarting at its beginning each frame,
        // because Play on a playing source starts it over.
        if(!homeBgm.isPlaying)
        {
            homeBgm.Play();
        }

    }
    private void MainBgmPlay()
    {
        if (!mainBgm.isPlaying)
        {
            mainBgm.Play();
        }
    }
    private void BossBgmPlay()
    {
        if (!bossBgm.isPlaying)
        {
            bossBgm.Play();
        }
    }
    private void HomeBgmStop()
    {
        if(homeBgm.isPlaying)
        {
            homeBgm.Stop();
        }
    }
    private void BossBgmStop()
    {
        if(bossBgm.isPlaying)
        {
            bossBgm.Stop();
        }
    }
    private void MainBgmStop()
    {
        if (mainBgm.isPlaying)
        {
            mainBgm.Stop();
        }
    }
}
