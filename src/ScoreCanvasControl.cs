using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スコアキャンバスコントロールクラス
/// </summary>
public class ScoreCanvasControl : MonoBehaviour
{
    //--プライベート変数--
    //スコアテキスト
    [SerializeField]
    private GameObject scoreText;

    //削除時間
    private float destroyTime = 1.3f;

    //--メソッド--
    //Update処理
    private void Update()
    {
        //削除時間処理
        if (0 < destroyTime)
        {
            // Counts down the 1.3 seconds of display time; the object is destroyed on the first
            // frame the value reaches 0 or below.
            destroyTime -= Time.deltaTime;
        } else
        {
            //このゲームオブジェクトを削除
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// スコアテキストを更新する処理
    /// </summary>
    /// <param name="score">スコア</param>
    public void SetScoreText(float score)
    {
        //スコアテキストの更新
        scoreText.GetComponent<Text>().text = score.ToString();
    }
}
