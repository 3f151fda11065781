/*
 * Spawns an arrow each time a countdown of Value.ARROW_INS_TIME seconds runs out, using this
 * object's rotation so ArrowControl flies it along that facing, and hands the arrow the knight
 * whose power arms it.
 */
using UnityEngine;

/// <summary>
/// 矢の挿入制御クラス
/// </summary>
public class ArrowInsControl : MonoBehaviour
{
    //--シリアライズフィールド--
    //矢
    [SerializeField]
    private GameObject arrow;

    //矢の挿入位置
    [SerializeField]
    private GameObject arrowInsPos;

    //騎士（アーチャー騎士）
    [SerializeField]
    private GameObject knight;

    //死亡コライダーコントロール
    [SerializeField]
    private GameObject diedColliderCont;

    //--プライベート変数--
    //矢の挿入までの時間
    private float arrowInsTime = Value.ARROW_INS_TIME;

    //--メソッド--
    //Update処理
    private void Update()
    {
        //矢の挿入時間が経過したら、矢を挿入する
        if (0 < arrowInsTime)
        {
            arrowInsTime -= Time.deltaTime;
        } else
        {
            //矢の挿入時間のリセット
            arrowInsTime = Value.ARROW_INS_TIME;

            // The timer is reset before this check, so while the died flag is set the countdown
            // keeps cycling and no arrow is spawned.
            if (!diedColliderCont.GetComponent<DiedColliderControl>().IsDiedFlg())
            {
                //矢を挿入する
                ArrowIns();
            }
        }
    }

    /// <summary>
    /// 矢の挿入処理
    /// </summary>
    private void ArrowIns()
    {
        //矢を生成する
        GameObject arrowObj = Instantiate<GameObject>(arrow, arrowInsPos.transform.position, transform.rotation);

        //矢にゲームオブジェクトをセット
        arrowObj.GetComponent<WeaponControl>().SetKnight(knight);
    }
}
