using UnityEngine;

/// <summary>
/// 武器コントロールクラス
/// </summary>
public class WeaponControl : MonoBehaviour
{
    //--シリアライズフィールド--
    //騎士のゲームオブジェクト
    [SerializeField]
    private GameObject knight;

    //--プライベート変数--
    //威力
    private float power;

    //--メソッド--
    //Update処理
    private void Update()
    {
        // Power is copied from the knight every frame, so it stays 0 until a knight is set.
        if (knight != null)
        {
            //威力をセット
            SetPower();
        }     
    }

    /// <summary>
    /// 威力のセット
    /// </summary>
    private void SetPower()
    {
        //剣騎士のパワーを取得
        if (knight.GetComponent<SwordKnightControl>() != null)
        {
            power = knight.GetComponent<SwordKnightControl>().GetPower();
        }

        //アーチャー騎士のパワーを取得
        if (knight.GetComponent<ArcherKnightControl>() != null)
        {
            power = knight.GetComponent<ArcherKnightControl>().GetPower();
        }

        //メイジ騎士のパワーを取得
        if (knight.GetComponent<MageKnightControl>() != null)
        {
            // The checks run in order, so if several knight types are present the last match wins.
            power = knight.GetComponent<MageKnightControl>().GetPower();
        }
    }

    /// <summary>
    /// 騎士を取得
    /// </summary>
    /// <returns>騎士のゲームオブジェクト</returns>
    public GameObject GetKnight()
    {
        return knight;
    }

    /// <summary>
    /// 騎士をセット
    /// </summary>
    /// <param name="knight">騎士のゲームオブジェクト</param>
    public void SetKnight(GameObject knight)
    {
        // ArrowInsControl sets this right after creating the arrow.
        this.knight = knight;
    }

    /// <summary>
    /// 威力の取得
    /// </summary>
    /// <returns>威力</returns>
    public float GetPower()
    {
        return power;
    }
}
