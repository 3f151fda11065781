/*
 * Holds shared tuning numbers and PlayerPrefs key names. The scene numbers 1 to 3 are what
 * GameControl stores and what SceneMoveButtonControl is set to, and SCENE_MOVE_TIME is
 * GameControl's transition delay. MONEY_MAX caps StatusControl.PlusMoney, and the default values
 * are what StatusControl loads when no saved key exists. The strings in the saved-data block are
 * the keys StatusControl reads and writes. Changing one leaves earlier saves under the old key, so
 * loads fall back to the defaults.
 */
using UnityEngine;

/// <summary>
/// Only static readonly members live here, read as Value.X without an instance. MONEY_MAX is
/// eighteen nines, about 1e18, well below the ulong maximum of about 1.8e19, so a clamped total
/// always fits. Scene numbers must stay distinct, since GameControl picks the visible group by
/// equality alone.
/// </summary>
public class Value : MonoBehaviour {

    //遷動先のシーン番号
    /** ホーム画面シーン **/
    public static readonly int HOME_SCENE = 1;
    /** メインシーン **/
    public static readonly int MAIN_SCENE = 2;
    /** ステータスシーン **/
    public static readonly int STATUS_SCENE = 3;

    //型名
    /** 剣士 **/
    public static readonly string SWORD_KNIGHT    = "SwordKnight";
    /** 弓兵 **/
	public static readonly string ARCHER_KNIGHT   = "ArcherKnight";
    /** 魔道士 **/
    public static readonly string MAGE_KNIGHT     = "MageKnight";

    /** シーン移動にかかる時間 **/
	public static readonly float SCENE_MOVE_TIME = 0.3f;
    /** 所持金の上限 **/
	public static readonly ulong MONEY_MAX = 999999999999999999;
    /** ホームテーブルの移動速度 **/
    public static readonly float HOME_TABLE_SPEED = 30f;

    //初期値
    /** デフォルト金額  **/
    public static readonly string MONEY_DEF = "0";
    /** 初期レベル **/
    public static readonly float  LEVEL_DEF = 1f;

    /** 剣攻撃力初期値 **/
    public static readonly float SWORD_ATTACK_DEF  = 20f;
    /** 弓攻撃力初期値 **/
    public static readonly float ARCHER_ATTACK_DEF = 1f;
    /** 魔道士攻撃力初期値 **/
    public static readonly float MAGE_ATTACK_DEF   = 0.1f;


    /** ゲーム内上限金額 **/
    public static readonly ulong MAX_MONEY = 999999999999999999;

    //プレイヤー起動保存データ名
    /** 所持金 **/
    public static readonly string MONEY                     = "money";
    /** 剣レベル **/
	public static readonly string SWORD_KNIGHT_LEVEL        = "swordKnightLevel";
    /** 弓レベル **/
    public static readonly string ARCHER_KNIGHT_LEVEL       = "archerKnightLevel";
    /** 魔道士レベル **/
    public static readonly string MAGE_KNIGHT_LEVEL         = "mageKnightLevel";

    /** 剣攻撃力 **/
    public static readonly string SWORD_KNIGHT_ATTACK  = "swordKnightAttack";
    /** 弓攻撃力 **/
    public static readonly string ARCHER_KNIGHT_ATTACK = "archerKnightAttack";
    /** 魔道士攻撃力 **/
    public static readonly string MAGE_KNIGHT_ATTACK   = "mageKnightAttack";

    /** レベル表示のテキスト **/
    public static readonly string LEVEL_TEXT              = "Lv";
    /** レベルが最大になった時のテキスト **/
    public static readonly string LEVEL_MAX_TEXT           = "MAX";
    /** 金額が最大になった時のテキスト **/
    public static readonly string LEVEL_MAX_MONEY_TEXT    = "-";

    /** レベルアップ時グループが下がる量 **/
    public static readonly float GROUP_DOWN       = 10f;
    /** 剣のレベル１時の基礎パワー **/
    public static readonly float SWORD_BASE_POWER = 20f;
    /** 弓のレベル１時の基礎パワー **/
    public static readonly float ARCHER_BASE_POWER = 1f;
    /** 魔道士のレベル１時の基礎パワー **/
    public static readonly float MAGE_BASE_POWER  = 0.07f;

    /** １レベルアップに必要な経験値 **/
    public static readonly float LEVEL_UP_EXP     = 10;

    /// <summary>
    /// These three ints carry no descriptive comment; their meaning is set by the code that reads
    /// them, so check those readers before changing the numbers.
    /// </summary>
    public static readonly int BOSS_INS_NUM       = 10;
    public static readonly int ENEMY_RAN_MAX_FIRST= 22;
    public static readonly int ENEMY_RAN_MAX_SECOND = 35;

    /** 矢のスピード **/
    public static readonly float ARROW_SPEED        = 7.0f;
    /** テーブルの移動速度 **/
    public static readonly float TABLE_SPEED = 80.0f;
    /** 敵が自身に矢を打たれてから消失するまでの時間 **/
    public static readonly float ENEMY_DIED_WAIT_TIME = 2.0f;
    /** 矢に当たった判定をするz座標のおおよその長さ **/
    public static readonly float ARROW_VERTICAL_LIMIT  = 22.0f;
    /** 矢に当たった判定をするx座標のおおよその長さ **/
    public static readonly float ARROW_SIDE_LIMIT      = 15f;
    /** 剣で敵を攻撃できなくなってから攻撃可能になるまでの時間 **/
    public static readonly float SWORD_UNAVAILABLE_TIME = 0.7f;
    /** 矢の生成時間 **/
    public static readonly float ARROW_INS_TIME         = 0.7f;
    /** お金獲得SE待ち時間 **/
    public static readonly float MONEY_CANVAS_SE_WAIT_TIME = 0.4f;
    /** お金獲得表示消失待ち時間 **/
    public static readonly float MONEY_CANVAS_DES_WAIT_TIME = 0.9f;

    /** 敵の生成(初期)開始待ち時間 **/
    public static readonly float ENEMYGROUP_INS_INIT_TIME = 1.0f;
    /** 敵の生成開始待ち時間 **/
    public static readonly float ENEMYGROUP_INS_WAIT_TIME = 9.0f;

    /** ボス敵生成倍率 **/
    public static readonly int BOSS_INS_MULTIPLE  = 10;
    /** 次のステージを生成させるフラグの挿入箇所 **/
    public static readonly int NEXT_BOSS_INS_MULTIPLE  = 9;
    /** レベルアップさせるフラグの挿入箇所 **/
    public static readonly int LEVEL_UP_MULTIPLE  = 11;

    /** 敵のレベルアップ **/
    //敵のレベルアップ(通常)
    public static readonly float ENEMY_LEVEL_UP   = 1;
    //敵のレベルアップ(ボス)
    public static readonly float BOSS_ENEMY_LEVEL_UP   = 1.0f;

    /** 敵の移動速度アップ倍率 **/
    public static readonly float ENEMY_SPEED_UP   = 0.05f;
    /** 敵の獲得金額アップ **/
    public static readonly ulong ENEMY_MONEY_UP   = 1;

    /** 敵の速度上限倍率 **/
    public static readonly float ENEMY_SPEED_MAG_MAX   = 1.5f;


    /** ゲーム終了時にポーズ可能な状態になるまでの時間 **/
    public static readonly float GAME_OVER_WAIT_TIME = 1.5f;
    /** ホーム画面に戻るボタンが押された時に画面が戻るまでの時間 **/
    public static readonly float RE_HOME_CANVAS_WAIT_TIME = 3;

    /** レベルアップ表示位置のY座標 **/
    public static readonly float LEVEL_CANVAS_POS_Y = 2.5f;

    /** 生成する敵の数 **/
    public static readonly int INS_NUM = 1;

}
