using UnityEngine;

/// <summary>
/// 剣の制御クラス
/// </summary>
public class SwordControl : MonoBehaviour
{
    //--プライベート変数--
    // ダメージエフェクト
    private GameObject damageEffect;

    // 剣の攻撃コライダー
    private GameObject swordAttackCollider;

    //ダメージ時のエフェクト生成位置
    private GameObject damageEffectInsPos;

    //--メソッド--
    //開始時の処理
    private void Start()
    {
        //コライダーを無効にする
        ColliderEnabledSwitch(false);
    }

    /// <summary>
    /// 剣攻撃時の衝突処理
    /// </summary>
    /// <param name="coll">衝突したオブジェクト</param>
    private void OnTriggerEnter(Collider coll)
    {
        // Only enemy and stone tags start the cooldown and show the effect.
        string check = coll.gameObject.tag;

        if (check.Equals(Tag.ENEMY_TAG) || check.Equals(Tag.STONE_TAG))
        {
            //ダメージエフェクト表示
            GameObject damageEffectObj = Instantiate<GameObject>(damageEffect);
            // The effect is placed at the set position, not at the point of contact.
            damageEffectObj.transform.position = damageEffectInsPos.transform.position;

            //剣の再使用待ち時間をセット
            SetSwordUnavailableTime(Value.SWORD_UNAVAILABLE_TIME);
        }
    }

    /// <summary>
    /// コライダーの有効、無効化の切り替え
    /// </summary>
    /// <param name="enabledFlg">有効フラグ</param>
    public void ColliderEnabledSwitch(bool enabledFlg)
    {
        //コライダーの有効、無効を切り替える
        GetComponent<BoxCollider>().enabled = enabledFlg;
    }

    /// <summary>
    /// 剣の再使用待ち時間のセット
    /// </summary>
    /// <param name="swordUnavailableTime">剣の再使用待ち時間</param>
    public void SetSwordUnavailableTime(float swordUnavailableTime)
    {
        //剣の攻撃コライダーコントロールの取得
        SwordAttackColliderControl swordAttackColliderCont = swordAttackCollider.GetComponent<SwordAttackColliderControl>();

        //剣攻撃コライダーの再使用待ち時間をセット
        swordAttackColliderCont.SetSwordUnavailableTime(swordUnavailableTime);
    }

    /// <summary>
    /// 剣攻撃コライダーをセット
    /// </summary>
    /// <param name="swordAttackCollider">剣攻撃コライダー</param>
    public void SetSwordAttackCollider(GameObject swordAttackCollider)
    {
        // This must be set before a hit, because SetSwordUnavailableTime reads it.
        this.swordAttackCollider = swordAttackCollider;
    }

    /// <summary>
    /// ダメージエフェクトをセット
    /// </summary>
    /// <param name="damageEffect">ダメージエフェクト</param>
    public void SetDamageEffect(GameObject damageEffect)
    {
        this.damageEffect = damageEffect;
    }

    /// <summary>
    /// ダメージエフェクト生成位置をセット
    /// </summary>
    /// <param name="damageEffectInsPos">ダメージエフェクト生成位置</param>
    public void SetDamageEffectInsPos(GameObject damageEffectInsPos)
    {
        this.damageEffectInsPos = damageEffectInsPos;
    }
}
