/*
 * Keeps the status screen's money label and three knight level labels in step with StatusControl,
 * redrawing them every frame once all eight scene objects have been found by name. Until then
 * Update only retries the lookups; after that it also re-enables the return-home button on any
 * frame where GameControl says the current scene is not the status scene. Level labels switch to
 * the maximum text using LevelUpControl's cost table, so its length sets the cap shown here.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ステータスシーンゲームのコントロールクラス
/// </summary>
public class StatusSceneGameControl : MonoBehaviour
{
    //--プライベート変数--
    //ゲームコントロール
    private GameObject gameCont;

    //ステータスコントロール
    private GameObject statusCont;

    //レベルアップコントロール
    private GameObject levelUpCont;

    //ホームへ戻るボタン
    private GameObject returnHomeBtn;

    //お金テキスト
    private GameObject moneyText;

    //剣騎士レベルテキスト
    private GameObject swordKnightLevelText;

    //アーチャー騎士レベルテキスト
    private GameObject archerKnightLevelText;

    //メイジ騎士レベルテキスト
    private GameObject mageKnightLevelText;

    //お金
    private string money = "0";

    //剣騎士レベル
    private float swordKnightLevel = 1f;

    //アーチャー騎士レベル
    private float archerKnightLevel = 1f;

    //メイジ騎士レベル
    private float mageKnightLevel = 1f;

    //--メソッド--
    //Update処理
    private void Update()
    {
        // When any lookup fails, IsFindObj searches again and returns false even if that search
        // succeeds, so drawing starts one frame after the last object appears.
        if (!IsFindObj())
        {
            return;
        }

        //ステータスシーンではない時初期化する
        if (!gameCont.GetComponent<GameControl>().IsScene(Value.STATUS_SCENE))
        {
            Init();
        }

        //テキストの更新
        SetText();
    }

    /// <summary>
    /// ゲームオブジェクトが見つかったかチェック
    /// </summary>
    /// <returns>ゲームオブジェクトが見つかったか</returns>
    protected bool IsFindObj()
    {
        // One missing reference triggers a fresh search for all eight, replacing references that
        // were already found.
        if (gameCont == null || statusCont == null || levelUpCont == null || returnHomeBtn == null || moneyText == null || swordKnightLevelText == null || archerKnightLevelText == null || mageKnightLevelText == null)
        {
            //ゲームオブジェクトを探す
            gameCont = GameObject.Find(Name.GAME_CONT);
            statusCont = GameObject.Find(Name.STATUS_CONT);
            levelUpCont = GameObject.Find(Name.LEVEL_UP_CONT);
            returnHomeBtn = GameObject.Find(Name.RETURN_HOME_STATUS_BTN);
            moneyText = GameObject.Find(Name.MONEY_TEXT);
            swordKnightLevelText = GameObject.Find(Name.SWORD_KNIGHT_LEVEL_TEXT);
            archerKnightLevelText = GameObject.Find(Name.ARCHER_KNIGHT_LEVEL_TEXT);
            mageKnightLevelText = GameObject.Find(Name.MAGE_KNIGHT_LEVEL_TEXT);
            return false;
        }

        return true;
    }

    /// <summary>
    /// 初期化処理
    /// </summary>
    public void Init()
    {
        // ボタンを表示させる（ロード時間調整分）
        returnHomeBtn.GetComponent<SceneMoveButtonControl>().SwitchBtnEnabled(true);
    }

    /// <summary>
    /// テキストのセット
    /// </summary>
    private void SetText()
    {
        // StatusControl is fetched once and reused for all four reads.
        StatusControl statsCont = statusCont.GetComponent<StatusControl>();

        //所持金テキスト
        money = statsCont.GetMoney();
        // The money string is shown exactly as stored, with no formatting.
        moneyText.GetComponent<Text>().text = money;

        //レベルテキスト
        swordKnightLevel = statsCont.GetSwordKnightLevel();
        archerKnightLevel = statsCont.GetArcherKnightLevel();
        mageKnightLevel = statsCont.GetMageKnightLevel();

        //レベルが最大だったら、テキストを「Lv.MAX」に変更
        if ((GetLevelMoneyArray().Length - 1) <= swordKnightLevel)
        {
            // With the current 11-entry table the maximum is 10, so a level of 10 shows LEVEL_TEXT
            // followed by LEVEL_MAX_TEXT, while 4 shows LEVEL_TEXT followed by 4.
            swordKnightLevelText.GetComponent<Text>().text = Value.LEVEL_TEXT + Value.LEVEL_MAX_TEXT;
        } else
        {
            swordKnightLevelText.GetComponent<Text>().text = Value.LEVEL_TEXT + swordKnightLevel.ToString();
        }

        if ((GetLevelMoneyArray().Length - 1) <= archerKnightLevel)
        {
            archerKnightLevelText.GetComponent<Text>().text = Value.LEVEL_TEXT + Value.LEVEL_MAX_TEXT;
        } else
        {
            archerKnightLevelText.GetComponent<Text>().text = Value.LEVEL_TEXT + archerKnightLevel.ToString();
        }

        if ((GetLevelMoneyArray().Length - 1) <= mageKnightLevel)
        {
            mageKnightLevelText.GetComponent<Text>().text = Value.LEVEL_TEXT + Value.LEVEL_MAX_TEXT;
        } else
        {
            mageKnightLevelText.GetComponent<Text>().text = Value.LEVEL_TEXT + mageKnightLevel.ToString();
        }
    }

    /// <summary>
    /// レベル毎のレベルアップのために必要なお金の取得
    /// </summary>
    /// <returns>レベル毎のレベルアップのために必要なお金</returns>
    private ulong[] GetLevelMoneyArray()
    {
        // Only the length of this table is used here, to find the maximum level.
        return levelUpCont.GetComponent<LevelUpControl>().GetLevelMoneyArray();
    }
}
