/*
 * On click, disables the button, raises the GameControl move flag that matches moveScene, and
 * plays the button sound if one is set; GameControl performs the switch after its delay.
 */
using UnityEngine;

public class SceneMoveButtonControl : ButtonControl {

    /// <summary>
    /// Set in the Inspector to HOME_SCENE, MAIN_SCENE or STATUS_SCENE; any other number only
    /// disables the button and plays the sound.
    /// </summary>
    [SerializeField]
    private int moveScene;

    //ゲームコントロールオブジェクト
    private GameObject gameCont;

    // Use this for initialization
    void Start () {
		gameCont = GameObject.Find(Name.GAME_CONT);
	}

    //ボタンがクリックされた時
    public override void ButtonClick() {
        //ボタンの操作を無効にする
		SwitchBtnEnabled(false);
		//遷動先のシーン番号が「ホーム画面シーン」の時
		if(moveScene == Value.HOME_SCENE){
			//ホーム画面シーンに移動する
			gameCont.GetComponent<GameControl>().SetHomeSceneMoveFlg(true);
		}
        //遷動先のシーン番号が「ステータス画面シーン」の時
        if (moveScene == Value.STATUS_SCENE){
            //ステータス画面シーンに移動する
            gameCont.GetComponent<GameControl>().SetStatusSceneMoveFlg(true);
        }
        //遷動先のシーン番号が「メインシーン」の時
        if (moveScene == Value.MAIN_SCENE){
            //メインシーンに移動する
            gameCont.GetComponent<GameControl>().SetMainSceneMoveFlg(true);
        }
        //ボタンSEが設定されている時
        if (btnSE != null)
        {
            //ボタンSEを再生する
            btnSE.PlayOneShot(btnSE.clip);
        }
    }
}
