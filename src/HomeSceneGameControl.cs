using UnityEngine;

/// <summary>
/// Objects are looked up once in Awake, and GameObject.Find sees only active objects, so they must
/// be active then. The canvas is hidden only when the scene is not home and homeGroup is inactive.
/// While hidden, Init runs every frame, so on return both move buttons and the guide button are on
/// and the guide return button is off.
/// </summary>
public class HomeSceneGameControl : MonoBehaviour
{
    // ゲームコントローラー
    private GameObject gameCont;

    // ホームグループ
    private GameObject homeGroup;
    // ホームキャンバス
    private GameObject homeCanvas;

    // メイン画面遷移ボタン
    private GameObject mainSceneMoveBtn;

    // ステータス画面遷移ボタン
    private GameObject statusSceneMoveBtn;

    // ガイドボタン
    private GameObject guideBtn;

    // ガイド戻りボタン
    private GameObject guideReturnBtn;

    // Awake is called when the script
    // instance is being loaded.
    void Awake()
    {
        // プレハブのGameContを取得
        gameCont = GameObject.Find(Name.GAME_CONT);
        // プレハブのHomeGroupを取得
        homeGroup = GameObject.Find(Name.HOME_GROUP);
        // プレハブのHomeCanvasを取得
        homeCanvas = GameObject.Find(Name.HOME_CANVS);
        // プレハブのMainSceneMoveBtnを取得
        mainSceneMoveBtn = GameObject.Find(Name.MAIN_SCENE_MOVE_BTN);
        // プレハブのStatusSceneMoveBtnを取得
        statusSceneMoveBtn = GameObject.Find(Name.STATUS_SCENE_MOVE_BTN);
        // プレハブのGuideBtnを取得
        guideBtn = GameObject.Find(Name.GUIDE_BTN);
        // プレハブのGuideReturnBtnを取得
        guideReturnBtn = GameObject.Find(Name.GUIDE_RETURN_BTN);

    }

    // Update is called once per frame
    void Update()
    {
        // ホーム画面ではないかつ、ホーム画面グループ非アクティブである場合
        if (!gameCont.GetComponent<GameControl>().IsScene(Value.HOME_SCENE) && !homeGroup.activeSelf)
        {
            // ホーム画面を非アクティブにする
            homeCanvas.GetComponent<Canvas>().enabled = false;
            // ホーム画面コンポーネントを初期化
            Init();
        }
        else
        {
            // ホーム画面をアクティブにする
            homeCanvas.GetComponent<Canvas>().enabled = true;
        }

    }

    // ホーム画面コンポーネント初期化メソッド
    /// <summary>
    /// ホーム画面に必要なコンポーネントを初期化するメソッド
    /// </summary>
    public void Init()
    {
        // メイン画面遷移ボタンを起動
        mainSceneMoveBtn.GetComponent<SceneMoveButtonControl>().SwitchBtnEnabled(true);
        // ステータス画面遷移ボタンを起動
        statusSceneMoveBtn.GetComponent<SceneMoveButtonControl>().SwitchBtnEnabled(true);

        // ガイド遷移ボタンをアクティブにする
        guideBtn.GetComponent<GuideBtnControl>().SwitchBtnEnabled(true);

        // ガイド遷移戻りボタンを非アクティブにする
        guideReturnBtn.GetComponent<GuideReturnBtnControl>().SwitchBtnEnabled(false);
    }

}
