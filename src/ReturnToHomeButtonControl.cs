/*
 * Leaves the main scene on click: the button is disabled, Time.timeScale is reset to 1 so a click
 * from the pause menu does not keep the clock frozen, money spawned in the main scene is
 * destroyed, and GameControl's home-scene move flag is raised. Both controllers are found by name
 * in Awake.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// ホームシーンへの遷移ボタンのコントロールクラス
/// </summary>
public class ReturnToHomeButtonControl : ButtonControl
{
    //--プライベート変数--
    //ゲームコントロール
    private GameObject gameCont;

    //メインシーンのゲームコントロール
    private GameObject mainSceneGameCont;

    //--メソッド--
    //初期化処理
    private void Awake()
    {
        //ゲームコントロールを探す
        gameCont = GameObject.Find(Name.GAME_CONT);

        //メインシーンのゲームコントロールを探す
        mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
    }

    //Update処理
    private void Update()
    {
        // The button is re-enabled on every frame this returns true, so the disable done by
        // ButtonClick lasts only while it returns false.
        if (mainSceneGameCont.GetComponent<MainSceneGameControl>().IsNotMainScene())
        {
            //ボタンを表示させる（ロード時間調整分）
            SwitchBtnEnabled(true);
        }
    }

    /// <summary>
    /// ボタンのクリック処理
    /// </summary>
    public override void ButtonClick()
    {
        //ボタン押下後、無効化
        SwitchBtnEnabled(false);

        //ポーズ中に押された時も時間を戻す
        Time.timeScale = 1;

        //メインシーンで発生したお金を削除
        mainSceneGameCont.GetComponent<MainSceneGameControl>().DestroyMoney();

        //フラグの更新
        gameCont.GetComponent<GameControl>().SetHomeSceneMoveFlg(true);

        //SEを鳴らす
        if (btnSE != null)
        {
            btnSE.PlayOneShot(btnSE.clip);
        }
    }

    /// <summary>
    /// ボタンの有効、無効化を切り替える
    /// </summary>
    public void SwitchBtnEnabled(bool enabledFlg)
    {
        //ボタンの有効、無効化
        GetComponent<Button>().enabled = enabledFlg;
    }
}
