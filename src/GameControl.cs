/*
 * Switches the game among home, main and status screens by keeping one scene number and, each
 * frame, activating only the group object that matches it. A button raises one of three move
 * flags. Update then counts sceneMoveTime down and, when it runs out, calls SetScene. SetScene
 * frees memory and calls Init, which resets the timer and clears every flag. Home and status
 * initialize their controller after switching, while main calls RoundTableIns before switching.
 * The mute flag is only stored here, and SeControl reads it every frame.
 */
using UnityEngine;

public class GameControl : MonoBehaviour {

	private GameObject homeGroup;
	private GameObject statusGroup;
	private GameObject mainGroup;

    private GameObject homeSceneGameCont;
    private GameObject stageSelectSceneGameCont;
    private GameObject statusSceneGameCont;
	private GameObject mainSceneGameCont;

    private bool homeSceneMoveFlg;
    private bool statusSceneMoveFlg;
    private bool mainSceneMoveFlg;

    private bool muteFlg;

    /// <summary>
    /// One countdown serves all three flags; if two flags are up at once, each block subtracts
    /// deltaTime, so the delay ends in about half the time.
    /// </summary>
    private float sceneMoveTime = Value.SCENE_MOVE_TIME;
    /// <summary>
    /// Starts at HOME_SCENE, so the first SceneControl call shows only the home group.
    /// </summary>
    private int scene = Value.HOME_SCENE;

    void Awake() {
		// GameObject.Find returns only active objects, so these groups must be active when Awake
		// runs; the references stay usable after SceneControl deactivates them.
		homeGroup           = GameObject.Find(Name.HOME_GROUP);
		statusGroup         = GameObject.Find(Name.STATUS_GROUP);
		mainGroup           = GameObject.Find(Name.MAIN_GROUP);

        homeSceneGameCont   = GameObject.Find(Name.HOME_SCENE_GAME_CONT);
        stageSelectSceneGameCont = GameObject.Find(Name.STAGE_SELECT_SCENE_GAME_CONT);
        statusSceneGameCont = GameObject.Find(Name.STATUS_SCENE_GAME_CONT);
		mainSceneGameCont   = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
    }
	
	// Update is called once per frame
	void Update () {
		//シーン制御
		SceneControl();

        //ホーム画面シーン移動フラグが有効な時
		if(homeSceneMoveFlg){
			// With SCENE_MOVE_TIME 0.3 at 60 fps (about 0.0167 s a frame), roughly 18 frames pass
			// before the else branch runs.
			if(0 < sceneMoveTime){
				sceneMoveTime -= Time.deltaTime;
			}else{
				SetScene(Value.HOME_SCENE);
                //ホーム画面シーン制御クラスを初期化する
                homeSceneGameCont.GetComponent<HomeSceneGameControl>().Init();
			}
		}

        //ステータス画面シーン移動フラグが有効な時
        if (statusSceneMoveFlg){
            if (0 < sceneMoveTime){
                sceneMoveTime -= Time.deltaTime;
            }else{
                SetScene(Value.STATUS_SCENE);
                //ステータス画面シーン制御クラスを初期化する
                statusSceneGameCont.GetComponent<StatusSceneGameControl>().Init();
            }
        }

        //メインシーン移動フラグが有効な時
        if (mainSceneMoveFlg){
            if (0 < sceneMoveTime){
                sceneMoveTime -= Time.deltaTime;
            }else{
                //メインシーン制御クラスのメソッドを呼ぶ
                mainSceneGameCont.GetComponent<MainSceneGameControl>().RoundTableIns();
                // RoundTableIns runs while scene still holds the previous value and before the
                // memory cleanup in SetScene.
                SetScene(Value.MAIN_SCENE);
            }
		}

    }

    //初期化
    private void Init(){
		sceneMoveTime  = Value.SCENE_MOVE_TIME;
		homeSceneMoveFlg = false;
        statusSceneMoveFlg = false;
		mainSceneMoveFlg = false;
    }

    //シーン制御
    private void SceneControl(){
        // Runs before the flag checks, so a SetScene made this frame changes the shown group only
        // on the next frame; a scene number matching none of the three hides every group.
        bool flg = false;
        //ゲームシーンホームの時
        flg = (scene == Value.HOME_SCENE);
        //ゲームシーンホームオブジェクト表示
        homeGroup.SetActive(flg);
        //ゲームシーンメインの時
        flg = (scene == Value.MAIN_SCENE);
        //ゲームシーンメインオブジェクト表示
        mainGroup.SetActive(flg);
        //ゲームシーンステータスの時
        flg = (scene == Value.STATUS_SCENE);
        //ゲームシーンステータスオブジェクト表示
        statusGroup.SetActive(flg);
    }

    /** シーン判定 **/
    public bool IsScene(int scene){
        if(this.scene == scene){
            return true;
        }
        return false;
    }

    /** ゲームシーンの取得 **/
    public int GetScene(){
        return this.scene;
    }

    /** ゲームシーンの設定 **/
    public void SetScene(int scene){
        this.scene = scene;
        //不要なメモリ解放
        System.GC.Collect();
        Resources.UnloadUnusedAssets();
        //Initメソッドに飛ばす
        Init();
    }

    /** ホーム画面シーン移動フラグを設定する **/
    public void SetHomeSceneMoveFlg(bool homeSceneMoveFlg) {
        this.homeSceneMoveFlg = homeSceneMoveFlg;
    }

    /** ステータス画面シーン移動フラグを設定する **/
    public void SetStatusSceneMoveFlg(bool statusSceneMoveFlg) {
        this.statusSceneMoveFlg = statusSceneMoveFlg;
    }

    public bool IsMainSceneMoveFlg(){
        return this.mainSceneMoveFlg;
    }

    /** メインシーン移動フラグを設定する **/
    public void SetMainSceneMoveFlg(bool mainSceneMoveFlg) {
        this.mainSceneMoveFlg = mainSceneMoveFlg;
    }

    public bool IsMuteFlg(){
        return this.muteFlg;
    }

    /** ミュートフラグを設定する **/
    public void SetMuteFlg(bool muteFlg){
        this.muteFlg = muteFlg;
    }
}
