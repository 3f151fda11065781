using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// リザルトのスコアテキストコントロールクラス
/// </summary>
public class ResultScoreTextControl : MonoBehaviour
{
    //--プライベート変数--
    //スコア
    private float score;

    //--メソッド--
    //Update処理
    private void Update()
    {
        // The text is rewritten every frame, so the latest SetScore value shows on the next frame.
        GetComponent<Text>().text = "SCORE:" + score.ToString();
    }

    /// <summary>
    /// スコアをセット
    /// </summary>
    /// <param name="score">スコア</param>
    public void SetScore(float score)
    {
        this.score = score;
    }
}
