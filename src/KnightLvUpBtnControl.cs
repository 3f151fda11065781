/*
 * Handles a level-up button click by matching this button's GameObject name to one of three knight
 * types and asking the LevelUpControl found in Awake to level that knight, so the object named
 * Name.LEVEL_UP_CONT must exist when Awake runs.
 */
using UnityEngine;

/// <summary>
/// 騎士アップグレードボタンコントロールクラス
/// </summary>
public class KnightLvUpBtnControl : ButtonControl
{
    //--プライベート変数--
    //レベルアップコントロール
    private GameObject levelUpCont;

    //--メソッド--
    //初期化処理
    private void Awake()
    {
        //レベルアップコントロールのオブジェクトを探す
        levelUpCont = GameObject.Find(Name.LEVEL_UP_CONT);
    }

    /// <summary>
    /// ボタンを押された時の処理
    /// </summary>
    public override void ButtonClick()
    {
        //レベルアップコントロールを取得
        LevelUpControl levelUpComponent = levelUpCont.GetComponent<LevelUpControl>();

        //剣騎士レベルアップ処理
        if (name.Equals(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON) && levelUpComponent.IsLevelUp(Value.SWORD_KNIGHT))
        {
            // IsLevelUp is checked first so a knight at the maximum level is never passed to
            // LevelUpKnight, which only checks money.
            levelUpComponent.LevelUpKnight(Value.SWORD_KNIGHT);
        } 

        //アーチャー騎士レベルアップ
        if (name.Equals(Name.ARCHER_KNIGHT_LEVEL_UP_BUTTON) && levelUpComponent.IsLevelUp(Value.ARCHER_KNIGHT))
        {
            levelUpComponent.LevelUpKnight(Value.ARCHER_KNIGHT);
        }

        //メイジ騎士レベルアップ
        if (name.Equals(Name.MAGE_KNIGHT_LEVEL_UP_BUTTON) && levelUpComponent.IsLevelUp(Value.MAGE_KNIGHT))
        {
            levelUpComponent.LevelUpKnight(Value.MAGE_KNIGHT);
        }

        //SEを鳴らす
        if (btnSE != null)
        {
            btnSE.PlayOneShot(btnSE.clip);
        }
    }
}
