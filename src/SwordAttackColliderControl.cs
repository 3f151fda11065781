/*
 * Reports whether an enemy or stone is touching the sword's attack area, with a cooldown that
 * SwordControl sets after each hit; while the cooldown is above zero the flag is held false and
 * the time counts down.
 */
using UnityEngine;

/// <summary>
/// 剣の攻撃コライダーコントロールクラス
/// </summary>
public class SwordAttackColliderControl : KnightControl
{
    //--プライベート変数--
    //再使用待ち時間
    private float swordUnavailableTime;

    //攻撃フラグ
    private bool attackFlg = false;

    //--メソッド--
    //Update処理
    private void Update()
    {
        if (0 < swordUnavailableTime)
        {
            attackFlg = false;

            //時間を減らす
            swordUnavailableTime -= Time.deltaTime;
        }
    }

    /// <summary>
    /// 接触時の処理
    /// </summary>
    /// <param name="coll">衝突したオブジェクト</param>
    private void OnTriggerStay(Collider coll)
    {
        string check = coll.gameObject.tag;

        if (check.Equals(Tag.ENEMY_TAG) || check.Equals(Tag.STONE_TAG))
        {
            if (swordUnavailableTime <= 0)
            {
                // Once set, the flag stays true until a new cooldown is set, even after the target
                // leaves, because only Update clears it.
                attackFlg = true;
            }
        }
    }

    /// <summary>
    /// 剣の再使用待ち時間をセット
    /// </summary>
    /// <param name="swordUnavailableTime">剣の再使用待ち時間</param>
    public void SetSwordUnavailableTime(float swordUnavailableTime)
    {
        this.swordUnavailableTime = swordUnavailableTime;
    }

    /// <summary>
    /// attackFlgがtrueかチェック
    /// </summary>
    /// <returns>attackFlgがtrueか</returns>
    public bool IsAttackFlg()
    {
        return attackFlg;
    }
}
