/*
 * Moves a spawned arrow forward each frame, arms its trigger collider once the WeaponControl on
 * the same object reports positive power, and removes the arrow when it leaves a rectangle around
 * the origin. A shield hit spawns the defense effect and an enemy or stone hit spawns the damage
 * effect, both at effectInsPos rather than at the contact point, and the arrow is then destroyed.
 */
using UnityEngine;

/// <summary>
/// 矢の制御クラス
/// </summary>
public class ArrowControl : MonoBehaviour
{
    //--シリアライズフィールド--
    //ダメージエフェクト
    [SerializeField]
    private GameObject damageEffect;

    //防御エフェクト
    [SerializeField]
    private GameObject defenseEffect;

    //エフェクト生成位置
    [SerializeField]
    private GameObject effectInsPos;

    //--メソッド--
    //初期化処理
    private void Awake()
    {
        //最初はコライダーを無効にするためfalseをセット
        GetComponent<BoxCollider>().enabled = false;
    }

    //Update処理
    private void Update()
    {
        //矢の移動処理
        transform.position += transform.forward * Value.ARROW_SPEED * Time.deltaTime;

        // Awake disables the collider, so the arrow cannot hit anything until WeaponControl has
        // copied a power above zero from its knight; once enabled it is never turned off here.
        if (0 < GetComponent<WeaponControl>().GetPower())
        {
            GetComponent<BoxCollider>().enabled = true;
        }

        if ((Value.ARROW_VERTICAL_LIMIT <= transform.position.z) || (transform.position.z <= -Value.ARROW_VERTICAL_LIMIT) || (Value.ARROW_SIDE_LIMIT <= transform.position.x) || (transform.position.x <= -Value.ARROW_SIDE_LIMIT))
        {
            //矢が上下左右の制限を越えたら削除
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// 矢の衝突時の処理
    /// </summary>
    /// <param name="coll">衝突したオブジェクト</param>
    private void OnTriggerEnter(Collider coll)
    {
        string check = coll.gameObject.tag;

        if (check.Equals(Tag.ENEMY_SHIELD_TAG))
        {
            //防御エフェクトを作成
            GameObject defenseEffectObj = Instantiate<GameObject>(defenseEffect);

            //防御エフェクト位置を敵エフェクト位置で固定
            defenseEffectObj.transform.position = effectInsPos.transform.position;

            //このゲームオブジェクトを削除
            Destroy(this.gameObject);
        }

        if (check.Equals(Tag.ENEMY_TAG) || check.Equals(Tag.STONE_TAG))
        {
            //ダメージエフェクトを作成
            GameObject damageEffectObj = Instantiate<GameObject>(damageEffect);

            //ダメージエフェクト位置を敵エフェクト位置で固定
            damageEffectObj.transform.position = effectInsPos.transform.position;

            //このゲームオブジェクトを削除
            Destroy(this.gameObject);
        }
    }
}
