/*
 * Runs the knight upgrade shop: each frame it refreshes the three cost labels, turns each level-up
 * button on or off by whether the knight can still level and the money covers the cost, and lowers
 * a pressed button's group. Money is read from StatusControl as a decimal string and levels as
 * floats, and levelMoneyArray maps a target level to its cost, so its length minus one is the
 * maximum level. LevelUpKnight is the only method that spends money, and Start must run first
 * because every scene reference is looked up there by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// レベルアップコントロールクラス
/// </summary>
public class LevelUpControl : MonoBehaviour
{
    //--プライベート変数--
    //ステータスコントロール
    private GameObject statusCont;

    //剣騎士レベルアップボタン
    private GameObject swordKnightLevelUpBtn;

    //アーチャー騎士レベルアップボタン
    private GameObject archerKnightLevelUpBtn;

    //メイジ騎士レベルアップボタン
    private GameObject mageKnightLevelUpBtn;

    //剣騎士レベルアップボタングループ
    private GameObject swordKnightLvUpBtnGroup;

    //アーチャー騎士レベルアップボタングループ
    private GameObject archerKnightLvUpBtnGroup;

    //メイジ騎士レベルアップボタングループ
    private GameObject mageKnightLvUpBtnGroup;

    //剣騎士アップグレードのお金のテキスト
    private GameObject swordKnightLvUpMoneyText;

    //アーチャー騎士アップグレードの時のお金のテキスト
    private GameObject archerKnightLvUpMoneyText;

    //メイジ騎士アップグレードの時のお金のテキスト
    private GameObject mageKnightLvUpMoneyText;

    //剣騎士アップグレード無効のボタン
    private GameObject swordKnightLvUpBtnDisabled;

    //アーチャー騎士アップグレード無効のボタン
    private GameObject archerKnightLvUpBtnDisabled;

    //メイジ騎士アップグレード無効のボタン
    private GameObject mageKnightLvUpBtnDisabled;

    //剣騎士グループ初期位置
    private Vector3 swordKnightGroupInitPos;

    //アーチャー騎士グループ初期位置
    private Vector3 archerKnightGroupInitPos;

    //メイジ騎士グループ初期位置
    private Vector3 mageKnightGroupInitPos;

    //レベル毎のレベルアップに必要なお金
    private ulong[] levelMoneyArray = { 0, 0, 50, 100, 200, 300, 400, 500, 600, 700, 800 };

    //--メソッド--
    //スタート時の処理
    private void Start()
    {
        //ステータスコントロールを探す
        statusCont = GameObject.Find(Name.STATUS_CONT);

        // 剣騎士レベルアップボタンを探す
        swordKnightLevelUpBtn = GameObject.Find(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON);

        //アーチャー騎士レベルアップボタンを探す
        archerKnightLevelUpBtn = GameObject.Find(Name.ARCHER_KNIGHT_LEVEL_UP_BUTTON);

        //メイジ騎士レベルアップボタンを探す
        mageKnightLevelUpBtn = GameObject.Find(Name.MAGE_KNIGHT_LEVEL_UP_BUTTON);

        //剣騎士レベルアップボタングループを探す
        swordKnightLvUpBtnGroup = GameObject.Find(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON_GROUP);

        //アーチャー騎士レベルアップボタングループを探す
        archerKnightLvUpBtnGroup = GameObject.Find(Name.ARCHER_KNIGHT_LEVEL_UP_BUTTON_GROUP);

        //メイジ騎士レベルアップボタングループを探す
        mageKnightLvUpBtnGroup = GameObject.Find(Name.MAGE_KNIGHT_LEVEL_UP_BUTTON_GROUP);

        //剣騎士アップグレードのお金のテキストを探す
        swordKnightLvUpMoneyText = GameObject.Find(Name.SWORD_KNIGHT_LEVEL_UP_MONEY_TEXT);

        //アーチャー騎士アップグレードの時のお金のテキストを探す
        archerKnightLvUpMoneyText = GameObject.Find(Name.ARCHER_KNIGHT_LEVEL_UP_MONEY_TEXT);

        //メイジ騎士アップグレードの時のお金のテキストを探す
        mageKnightLvUpMoneyText = GameObject.Find(Name.MAGE_KNIGHT_LEVEL_UP_MONEY_TEXT);

        //剣騎士アップグレード無効のボタンを探す
        swordKnightLvUpBtnDisabled = GameObject.Find(Name.SWORD_KNIGHT_LEVEL_UP_BUTTON_DISABLED);

        //アーチャー騎士アップグレード無効のボタンを探す
        archerKnightLvUpBtnDisabled = GameObject.Find(Name.ARCHER_KNIGHT_LEVEL_UP_BUTTON_DISABLED);

        //メイジ騎士アップグレード無効のボタンを探す
        mageKnightLvUpBtnDisabled = GameObject.Find(Name.MAGE_KNIGHT_LEVEL_UP_BUTTON_DISABLED);

        //初期位置をセット
        swordKnightGroupInitPos = swordKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition;
        // Resting positions are stored once so the press offset in Update is always measured from
        // them.
        archerKnightGroupInitPos = archerKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition;
        mageKnightGroupInitPos = mageKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition;
    }

    //Update処理
    private void Update()
    {
        //レベルアップ時のお金のテキスト更新
        SetLvUpMoneyText();

        //レベルアップボタンの活性非活性
        SwitchLvUpBtnActive();

        //剣騎士レベルアップボタングループの位置更新
        if (swordKnightLevelUpBtn.GetComponent<ButtonControl>().IsPushFlg())
        {
            // The offset is applied to a copy of the stored resting position, not the current one,
            // so holding the button keeps the group GROUP_DOWN below rest instead of sinking
            // further each frame; e.g. rest y 0 and GROUP_DOWN 5 give y -5 on every pressed frame.
            Vector3 swordKnightLvUpBtnGroupPos = swordKnightGroupInitPos;
            swordKnightLvUpBtnGroupPos.y -= Value.GROUP_DOWN;
            swordKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition = swordKnightLvUpBtnGroupPos;
        }
        else
        {
            //下がったボタン位置を初期位置に戻す
            swordKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition = swordKnightGroupInitPos;
        }

        //アーチャー騎士レベルアップボタングループの位置更新
        if (archerKnightLevelUpBtn.GetComponent<ButtonControl>().IsPushFlg())
        {
            // Same press offset as the sword group, using the archer group's own stored resting
            // position.
            Vector3 archerKnightLvUpBtnGroupPos = archerKnightGroupInitPos;
            archerKnightLvUpBtnGroupPos.y -= Value.GROUP_DOWN;
            archerKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition = archerKnightLvUpBtnGroupPos;
        }
        else
        {
            //下がったボタン位置を初期位置に戻す
            archerKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition = archerKnightGroupInitPos;
        }

        //メイジ騎士レベルアップボタングループの位置更新
        if (mageKnightLevelUpBtn.GetComponent<ButtonControl>().IsPushFlg())
        {
            Vector3 mageKnightLvUpBtnGroupPos = mageKnightGroupInitPos;
            mageKnightLvUpBtnGroupPos.y -= Value.GROUP_DOWN;
            mageKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition = mageKnightLvUpBtnGroupPos;
        }
        else
        {
            //下がったボタン位置を初期位置に戻す
            mageKnightLvUpBtnGroup.GetComponent<RectTransform>().localPosition = mageKnightGroupInitPos;
        }
    }

    /// <summary>
    /// 騎士レベルアップ処理
    /// </summary>
    /// <param name="knightType">騎士タイプ</param>
    public void LevelUpKnight(string knightType)
    {
        //所持金
        string strMoney = statusCont.GetComponent<StatusControl>().GetMoney();
        // Money is kept as a string by StatusControl, and ulong.Parse needs it to be a plain
        // non-negative integer. This method does not check the maximum level itself; IsLevelUp
        // does, and KnightLvUpBtnControl calls it first.
        ulong money = ulong.Parse(strMoney);

        //レベルアップ時の金額
        ulong levelUpMoney = GetNextLvUpMoney(knightType);

        //所持金がレベルアップ時の金額より小さかったら処理を中断
        if (money < levelUpMoney)
        {
            // Returning here leaves money and level untouched and keeps the later subtraction from
            // wrapping below zero; e.g. money 120 at level 3 must pay 200 and stops here, while at
            // level 2 it pays 100 and keeps 20.
            return;
        }

        //所持金からレベルアップ時の金額を引く
        money -= levelUpMoney;

        //騎士のレベルアップ
        LevelUp(knightType);

        //所持金更新
        statusCont.GetComponent<StatusControl>().SetMoney(money.ToString());
        // The new amount is written back as text and then UpdateMoney is called, the same
        // set-then-update order LevelUp uses for levels.
        statusCont.GetComponent<StatusControl>().UpdateMoney();
    }

     /// <summary>
     /// レベルアップ時のお金のテキスト更新
     /// </summary>
    private void SetLvUpMoneyText()
    {
        // nextMoney is shared by all three knights; each branch writes it before reading it.
        ulong nextMoney = 0;

        //剣騎士のレベルに応じた金額のアップグレードのお金をセットしてボタンに表示
        float swordKnightLv = GetLevel(Value.SWORD_KNIGHT);

        // Length minus one is the maximum level, 10 with the current table, so a knight at 10 or
        // above shows LEVEL_MAX_MONEY_TEXT instead of a cost.
        if ((levelMoneyArray.Length - 1) <= swordKnightLv)
        {
            swordKnightLvUpMoneyText.GetComponent<Text>().text = Value.LEVEL_MAX_MONEY_TEXT;
        } else
        {
            // E.g. a sword level of 1 shows 50, the cost of reaching level 2.
            nextMoney = GetNextLvUpMoney(Value.SWORD_KNIGHT);
            swordKnightLvUpMoneyText.GetComponent<Text>().text = nextMoney.ToString();
        }

        //アーチャー騎士のレベルに応じた金額のアップグレードのお金をセットしてボタンに表示
        float archerKnightLv = GetLevel(Value.ARCHER_KNIGHT);

        // Same maximum-level rule as the sword knight.
        if ((levelMoneyArray.Length - 1) <= archerKnightLv)
        {
            archerKnightLvUpMoneyText.GetComponent<Text>().text = Value.LEVEL_MAX_MONEY_TEXT;
        }
        else
        {
            nextMoney = GetNextLvUpMoney(Value.ARCHER_KNIGHT);
            archerKnightLvUpMoneyText.GetComponent<Text>().text = nextMoney.ToString();
        }

        //メイジ騎士のレベルに応じた金額のアップグレードのお金をセットしてボタンに表示
        float mageKnightLv = GetLevel(Value.MAGE_KNIGHT);

        if ((levelMoneyArray.Length - 1) <= mageKnightLv)
        {
            mageKnightLvUpMoneyText.GetComponent<Text>().text = Value.LEVEL_MAX_MONEY_TEXT;
        }
        else
        {
            nextMoney = GetNextLvUpMoney(Value.MAGE_KNIGHT);
            mageKnightLvUpMoneyText.GetComponent<Text>().text = nextMoney.ToString();
        }
    }

    /// <summary>
    /// 騎士レベルアップ可能チェック
    /// </summary>
    /// <param name="knightType">騎士タイプ</param>
    /// <returns>レベルアップ可能か (true = 可能, false = 不可能)</returns>
    public bool IsLevelUp(string knightType)
    {
        // Level is compared as a float against the table's last index, so any level of 10 or more,
        // fractional or not, counts as maximum.
        float level = GetLevel(knightType);

        //レベルが最大だったら、レベルアップ不可
        if ((levelMoneyArray.Length - 1) <= level)
        {
            return false;
        }

        string strMoney = statusCont.GetComponent<StatusControl>().GetMoney();
        ulong money = ulong.Parse(strMoney);
        ulong levelUpMoney = GetNextLvUpMoney(knightType);

        // Equality is enough: 50 money at level 1 allows the upgrade to level 2, which costs 50.
        if (levelUpMoney <= money)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// レベルアップボタンの活性非活性
    /// </summary>
    private void SwitchLvUpBtnActive()
    {
        // Called every frame from Update, so the buttons follow money and level changes without
        // any event.
        bool activeFlg = false;

        //剣騎士レベルアップチェック
        activeFlg = IsLevelUp(Value.SWORD_KNIGHT);
        SwitchActiveSwordLevelUpBtn(activeFlg);

        //アーチャー騎士レベルアップチェック
        activeFlg = IsLevelUp(Value.ARCHER_KNIGHT);
        SwitchActiveArcherLevelUpBtn(activeFlg);

        //メイジ騎士レベルアップチェック
        activeFlg = IsLevelUp(Value.MAGE_KNIGHT);
        SwitchActiveMageLevelUpBtn(activeFlg);
    }

    /// <summary>
    /// 剣騎士レベルアップボタンを活性非活性
    /// </summary>
    /// <param name="activeFlg">活性非活性フラグ (true = 活性, false = 非活性)</param>
    private void SwitchActiveSwordLevelUpBtn(bool activeFlg)
    {
        // raycastTarget and interactable follow the flag together so a disabled button neither
        // receives pointer hits nor reacts, while the separate disabled image is shown exactly
        // when the button is off.
        swordKnightLevelUpBtn.GetComponent<Image>().raycastTarget = activeFlg;
        swordKnightLevelUpBtn.GetComponent<Button>().interactable = activeFlg;
        swordKnightLvUpBtnDisabled.GetComponent<Image>().enabled = !activeFlg;
    }

    /// <summary>
    /// アーチャー騎士レベルアップボタンを活性非活性
    /// </summary>
    /// <param name="activeFlg">活性非活性フラグ (true = 活性, false = 非活性)</param>
    private void SwitchActiveArcherLevelUpBtn(bool activeFlg)
    {
        // Same three switches as the sword button, applied to the archer button and its disabled
        // image.
        archerKnightLevelUpBtn.GetComponent<Image>().raycastTarget = activeFlg;
        archerKnightLevelUpBtn.GetComponent<Button>().interactable = activeFlg;
        archerKnightLvUpBtnDisabled.GetComponent<Image>().enabled = !activeFlg;
    }

    /// <summary>
    /// メイジ騎士レベルアップボタンを活性非活性
    /// </summary>
    /// <param name="activeFlg">活性非活性フラグ (true = 活性, false = 非活性)</param>
    private void SwitchActiveMageLevelUpBtn(bool activeFlg)
    {
        mageKnightLevelUpBtn.GetComponent<Image>().raycastTarget = activeFlg;
        mageKnightLevelUpBtn.GetComponent<Button>().interactable = activeFlg;
        mageKnightLvUpBtnDisabled.GetComponent<Image>().enabled = !activeFlg;
    }

    /// <summary>
    /// レベルアップ時のお金取得
    /// </summary>
    /// <param name="knightType">騎士タイプ</param>
    /// <returns>レベルアップ時のお金</returns>
    private ulong GetNextLvUpMoney(string knightType)
    {
        float level = GetLevel(knightType);

        // The float level is truncated to an int and the cost of the following level is read; e.g.
        // level 3 reads index 4, which is 200.
        int nextLevel = (int)level + 1;

        // At or past the table's end the index is clamped to the last entry, so level 10 or above
        // reports 800 rather than reading past the array.
        if (levelMoneyArray.Length <= nextLevel)
        {
            nextLevel = levelMoneyArray.Length - 1;
        }

        return levelMoneyArray[nextLevel];
    }

    /// <summary>
    /// レベルアップ
    /// </summary>
    /// <param name="knightType">騎士タイプ</param>
    private void LevelUp(string knightType)
    {
        // Each branch reads the current level, adds exactly one, stores it and asks StatusControl
        // to refresh; a type matching none of the three changes nothing.
        if (knightType.Equals(Value.SWORD_KNIGHT))
        {
            //レベルのセット
            float level = statusCont.GetComponent<StatusControl>().GetSwordKnightLevel();
            level++;
            // The new level is stored before the refresh call so the refreshed display shows it.
            statusCont.GetComponent<StatusControl>().SetSwordKnightLevel(level);
            statusCont.GetComponent<StatusControl>().UpdateSwordKnightLevel();
        }

        if (knightType.Equals(Value.ARCHER_KNIGHT))
        {
            //レベルのセット
            float level = statusCont.GetComponent<StatusControl>().GetArcherKnightLevel();
            level++;
            statusCont.GetComponent<StatusControl>().SetArcherKnightLevel(level);
            statusCont.GetComponent<StatusControl>().UpdateArcherKnightLevel();
        }

        if (knightType.Equals(Value.MAGE_KNIGHT))
        {
            //レベルのセット
            float level = statusCont.GetComponent<StatusControl>().GetMageKnightLevel();
            level++;
            statusCont.GetComponent<StatusControl>().SetMageKnightLevel(level);
            statusCont.GetComponent<StatusControl>().UpdateMageKnightLevel();
        }
    }

    /// <summary>
    /// 騎士のレベル取得
    /// </summary>
    /// <param name="knightType">騎士のタイプ</param>
    /// <returns>騎士の設定されているレベル</returns>
    private float GetLevel(string knightType)
    {
        // A knight type that matches none of the constants returns 0, whose next cost is index 1
        // of the table, which is 0.
        float level = 0;

        if (knightType.Equals(Value.SWORD_KNIGHT))
        {
            level = statusCont.GetComponent<StatusControl>().GetSwordKnightLevel();
        }

        if (knightType.Equals(Value.ARCHER_KNIGHT))
        {
            level = statusCont.GetComponent<StatusControl>().GetArcherKnightLevel();
        }

        if (knightType.Equals(Value.MAGE_KNIGHT))
        {
            level = statusCont.GetComponent<StatusControl>().GetMageKnightLevel();
        }

        return level;
    }

    /// <summary>
    /// レベル毎のレベルアップのために必要なお金の取得
    /// </summary>
    /// <returns>levelMoneyArray</returns>
    public ulong[] GetLevelMoneyArray()
    {
        // The array itself is returned, not a copy, so a caller writing into it changes the costs
        // used here; StatusSceneGameControl only reads its length.
        return levelMoneyArray;
    }
}
