/*
 * Pauses on button press by setting Time.timeScale to 0, halting all Time.deltaTime driven
 * movement and timers, and shows the pause canvas.
 */
using UnityEngine;

/// <summary>
/// ポーズボタンコントロールクラス
/// </summary>
public class PauseButtonControl : ButtonControl
{
    //--プライベート変数--
    //ポーズキャンバス
    private GameObject pauseCanvas;

    //--メソッド--
    //Update処理
    private void Update()
    {
        // Searched for each frame until found; ButtonDown relies on an earlier Update having found
        // it.
        if (pauseCanvas == null)
        {
            //ポーズキャンバスを探す
            pauseCanvas = GameObject.Find(Name.PAUSE_CANVAS);
        }     
    }

    /// <summary>
    /// ボタンを押された時の処理
    /// </summary>
    public override void ButtonDown()
    {
        Time.timeScale = 0;

        //キャンバスを表示する
        pauseCanvas.GetComponent<Canvas>().enabled = true;

        //SEを鳴らす
        if (btnSE != null)
        {
            btnSE.PlayOneShot(btnSE.clip);
        }
    }
}
