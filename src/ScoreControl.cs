/*
 * Accumulates the score and, on request, spawns a score canvas showing the current total; both
 * steps are skipped once MainSceneGameControl reports game over.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// スコアコントロールクラス
/// </summary>
public class ScoreControl : MonoBehaviour
{
    //--プライベート変数--
    //スコアキャンバス
    [SerializeField]
    private GameObject scoreCanvas;

    //ゲームコントロール
    private GameObject gameCont;

    //スコア
    private float score;

    //--メソッド--
    //スタート時の処理
    private void Start()
    {
        //ゲームコントロールを探す
        gameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
    }

    /// <summary>
    /// スコアの表示
    /// </summary>
    public void DisplayScore()
    {
        if (!gameCont.GetComponent<MainSceneGameControl>().IsGameOverFlg())
        {
            //スコアを表示させる
            GameObject scoreCanvasObj = Instantiate<GameObject>(scoreCanvas);
            scoreCanvasObj.GetComponent<ScoreCanvasControl>().SetScoreText(score);
        }
    }

    /// <summary>
    /// スコアの加算
    /// </summary>
    /// <param name="plusValue">加算値</param>
    public void PlusScore(float plusValue)
    {
        if (!gameCont.GetComponent<MainSceneGameControl>().IsGameOverFlg())
        {
            score += plusValue;
        }

        // The cap sits outside the game-over check and runs on every call, so the score holds at
        // most 9999 afterwards; e.g. 9990 plus 20 gives 10010, stored as 9999.
        if (9999f <= score)
        {
            score = 9999f;
        }
    }

    /// <summary>
    /// スコアの取得
    /// </summary>
    /// <returns>スコア</returns>
    public float GetScore()
    {
        return score;
    }
}
