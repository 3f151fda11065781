/*
 * Undoes the pause on a full click rather than on press: Time.timeScale goes back to 1 and the
 * pause canvas, found by name in Update as in the pause button, is hidden.
 */
using UnityEngine;

/// <summary>
/// ポーズ解除ボタンコントロールクラス
/// </summary>
public class PauseReleaseButtonControl : ButtonControl
{
    //--プライベート変数--
    //ポーズキャンバス
    private GameObject pauseCanvas;

    //--メソッド--
    //Update処理
    private void Update()
    {
        if (pauseCanvas == null)
        {
            //ポーズキャンバスを探す
            pauseCanvas = GameObject.Find(Name.PAUSE_CANVAS);
        }
    }

    /// <summary>
    /// ボタンのクリック処理
    /// </summary>
    public override void ButtonClick()
    {
        Time.timeScale = 1;

        //キャンバスを非表示する
        pauseCanvas.GetComponent<Canvas>().enabled = false;

        //SEを鳴らす
        if (btnSE != null)
        {
            btnSE.PlayOneShot(btnSE.clip);
        }
    }
}
