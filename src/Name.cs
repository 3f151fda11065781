/*
 * Collects the object names that scripts pass to GameObject.Find, such as GAME_CONT, the three
 * group names and the scene controller names that GameControl looks up in Awake. Each string must
 * equal the object's name in the hierarchy exactly, including numbered prefixes such as 01_ or
 * B4_. A mismatch makes Find return null, and the failure appears later when the reference is
 * used, for example at a GetComponent call. CLONE is the suffix Unity adds to the names of objects
 * created with Instantiate.
 */
using UnityEngine;

/// <summary>
/// Only static readonly strings live here, read as Name.X, so no instance of this MonoBehaviour is
/// needed to use them. Because they are static readonly rather than const, their values are read at
/// run time instead of being copied into the code that uses them. The group prefixes 01, 02 and 03
/// for home, main and status line up with the scene numbers 1, 2 and 3 in Value. Renaming an object
/// in the scene means updating its string here, or every lookup that uses it fails.
/// </summary>
public class Name : MonoBehaviour {

    /** ゲームコントロールオブジェクトの名前 **/
    public static readonly string GAME_CONT           = "GameControl";
    /** ステータスコントロールの名前 **/
    public static readonly string STATUS_CONT         = "StatusControl";
    /** 効果音コントロールの名前 **/
    public static readonly string SE_CONT             = "SEControl";

    /** ホームグループオブジェクトの名前 **/
	public static readonly string HOME_GROUP          = "01_HomeGroup";
    /** ステータスグループオブジェクトの名前 **/
    public static readonly string STATUS_GROUP        = "03_StatusGroup";
    /** メイングループオブジェクトの名前 **/
    public static readonly string MAIN_GROUP          = "02_MainGroup";

    /** ホームシーンゲームコントロールオブジェクトの名前 **/
    public static readonly string HOME_SCENE_GAME_CONT= "HomeSceneGameControl";
    /** ホームキャンバスオブジェクトの名前 **/
    public static readonly string HOME_CANVS          = "HomeCanvas";
    /** メインシーン移動ボタンオブジェクトの名前 **/
    public static readonly string MAIN_SCENE_MOVE_BTN = "MainSceneMoveButton";
    /** ステータス画面移動ボタンオブジェクトの名前 **/
    public static readonly string STATUS_SCENE_MOVE_BTN = "StatusSceneMoveButton";
    /** ガイド画面移動ボタンオブジェクトの名前 **/
    public static readonly string GUIDE_BTN           = "GuideButton";
    /** ガイド画面からホーム画面に戻るボタンオブジェクトの名前 **/
    public static readonly string GUIDE_RETURN_BTN    = "GuideReturnButton";

    /** ステージ選択シーンゲームコントロールオブジェクトの名前 **/
    public static readonly string STAGE_SELECT_SCENE_GAME_CONT = "StageSelectSceneGameControl";
	/** ステージ選択数コントロールオブジェクトの名前 **/
	public static readonly string STAGE_NUM_SELECT_CONT = "StageNumSelectControl";
    /** ステージ選択シーンからホームシーンに戻るボタンオブジェクトの名前 **/
    public static readonly string RETURN_HOME_STAGE_SEL_BTN = "ReturnToHomeFromStageSelButton";
    /** ステージ選択画面カメラオブジェクトの名前 **/
    public static readonly string STAGE_SELECT_CAMERA = "StageSelectCamera";

    /** ステータスシーンゲームコントロールオブジェクトの名前 **/
    public static readonly string STATUS_SCENE_GAME_CONT = "StatusSceneGameControl";
    /** レベルアップコントロールオブジェクトの名前 **/
    public static readonly string LEVEL_UP_CONT       = "LevelUpControl";
    /** ステータスシーンからホームシーンに戻るボタンオブジェクトの名前 **/
    public static readonly string RETURN_HOME_STATUS_BTN    = "ReturnToHomeFromStatusButton";
    /** 所持金テキストオブジェクトの名前 **/
    public static readonly string MONEY_TEXT          = "MoneyText";

    /** 剣士レベルアップボタンオブジェクトの名前 **/
    public static readonly string SWORD_KNIGHT_LEVEL_UP_BUTTON = "SwordKnightLevelUpButton";
    /** 弓兵レベルアップボタンオブジェクトの名前 **/
    public static readonly string ARCHER_KNIGHT_LEVEL_UP_BUTTON = "ArcherKnightLevelUpButton";
    /** 魔道士レベルアップボタンオブジェクトの名前 **/
    public static readonly string MAGE_KNIGHT_LEVEL_UP_BUTTON = "MageKnightLevelUpButton";

    /** 剣士レベルアップボタングループオブジェクトの名前 **/
    public static readonly string SWORD_KNIGHT_LEVEL_UP_BUTTON_GROUP   = "SwordKnightLevelUpButtonGroup";
    /** 弓兵レベルアップボタングループオブジェクトの名前 **/
    public static readonly string ARCHER_KNIGHT_LEVEL_UP_BUTTON_GROUP  = "ArcherKnightLevelUpButtonGroup";
    /** 魔道士レベルアップボタングループオブジェクトの名前 **/
    public static readonly string MAGE_KNIGHT_LEVEL_UP_BUTTON_GROUP    = "MageKnightLevelUpButtonGroup";

    /** 剣士レベルテキストオブジェクトの名前 **/
    public static readonly string SWORD_KNIGHT_LEVEL_TEXT        = "SwordKnightLevelText";
    /** 弓兵レベルテキストオブジェクトの名前 **/
    public static readonly string ARCHER_KNIGHT_LEVEL_TEXT       = "ArcherKnightLevelText";
    /** 魔道士レベルテキストオブジェクトの名前 **/
    public static readonly string MAGE_KNIGHT_LEVEL_TEXT         = "MageKnightLevelText";

    /** 剣士レベルアップ金額テキストオブジェクトの名前 **/
    public static readonly string SWORD_KNIGHT_LEVEL_UP_MONEY_TEXT        = "SwordKnightLevelUpMoneyText";
    /** 弓兵レベルアップ金額テキストオブジェクトの名前 **/
    public static readonly string ARCHER_KNIGHT_LEVEL_UP_MONEY_TEXT       = "ArcherKnightLevelUpMoneyText";
    /** 魔道士レベルアップ金額テキストオブジェクトの名前 **/
    public static readonly string MAGE_KNIGHT_LEVEL_UP_MONEY_TEXT         = "MageKnightLevelUpMoneyText";

    /** 剣士レベルアップボタン無効化オブジェクトの名前 **/
    public static readonly string SWORD_KNIGHT_LEVEL_UP_BUTTON_DISABLED  = "SwordKnightLevelUpButtonDisabled";
    /** 弓兵レベルアップボタン無効化オブジェクトの名前 **/
    public static readonly string ARCHER_KNIGHT_LEVEL_UP_BUTTON_DISABLED = "ArcherKnightLevelUpButtonDisabled";
    /** 魔道士レベルアップボタン無効化オブジェクトの名前 **/
    public static readonly string MAGE_KNIGHT_LEVEL_UP_BUTTON_DISABLED   = "MageKnightLevelUpButtonDisabled";

    /** メインシーンゲームコントロールオブジェクトの名前 **/
    public static readonly string MAIN_SCENE_GAME_CONT = "MainSceneGameControl";
    /** 敵のステータス制御オブジェクトの名前 **/
	public static readonly string ENEMY_STATUS_CONT   = "EnemyStatusControl";
	/** 敵の生成コントロールオブジェクトの名前 **/
    public static readonly string ENEMY_GROUP_INS_CONT= "EnemyGroupInsControl";
    /** メインオブジェグループオブジェクトの名前 **/
    public static readonly string MAIN_OBJ_GROUP      = "MainObjGroup";

    /** ステージ管理オブジェクトの名前 **/
    public static readonly string STAGE_MANA          = "StageManagement";
	/** タイル管理オブジェクトの名前 **/
    public static readonly string TILE_MANA           = "TileManagement";
    /** 敵キャラクター管理オブジェクトの名前 **/
	public static readonly string ENEMY_CHARA_MANA    = "EnemyCharaManagement";

    /** プレイ画面のキャンバスオブジェクトの名前 **/
    public static readonly string PLAY_CANVAS         = "PlayCanvas";
    /** お金獲得ホーム戻るキャンバスオブジェクトの名前 **/
    public static readonly string GET_MONEY_RETURN_TO_HOME_CANVAS = "GetMoneyReturnToHomeCanvas";
    /** ポーズ画面キャンバスオブジェクトの名前 **/
    public static readonly string PAUSE_CANVAS        = "PauseCanvas";
    /** ゲームクリア画面キャンバスオブジェクトの名前 **/
    public static readonly string GAME_CLEAR_CANVAS    = "GameClearCanvas";
    /** ゲームオーバー画面キャンバスオブジェクトの名前 **/
    public static readonly string GAME_OVER_CANVAS     = "GameOverCanvas";

    /** ゲームクリア画面の獲得金額テキストオブジェクトの名前 **/
	public static readonly string GAME_CLEAR_MONEY_TEXT= "GameClearMoneyText";
	/** ゲームオーバー画面の獲得金額テキストオブジェクトの名前 **/
    public static readonly string GAME_OVER_MONEY_TEXT = "GameOverMoneyText";
	/** 獲得金額できませんコメントテキストオブジェクトの名前 **/
    public static readonly string LOSE_MONEY_COMMENT_FRAME   = "LoseMoneyCommentFrame";

    /** メインシーン本体を右回転させるボタンオブジェクトの名前 **/
    public static readonly string RIGHT_ROTATION_BTN = "RightRotationButton";
    /** メインシーン本体を左回転させるボタンオブジェクトの名前 **/
    public static readonly string LEFT_ROTATION_BTN = "LeftRotationButton";
    /** プレイ画面の獲得金額テキストオブジェクトの名前 **/
    public static readonly string GET_MONEY_TEXT = "GetMoneyText";

    /** ルーレット盤オブジェクトの名前 **/
    public static readonly string ROUND_TABLE           = "RoundTable";
    /** レーザーコライダーオブジェクトの判定の名前 **/
    public static readonly string LASER_COLL          = "LaserCollider";

    /** ゴブリンオブジェクトの名前 **/
    public static readonly string GOBLIN              = "01_Goblin";
    /** スケルトンオブジェクトの名前 **/
    public static readonly string SKELETON            = "02_Skeleton";
    /** ゴーレムオブジェクトの名前 **/
    public static readonly string GOLEM               = "03_Golem";
    /** へびオブジェクトの名前 **/
    public static readonly string SNAKE               = "04_Snake";
    /** スライムオブジェクトの名前 **/
    public static readonly string SLIME               = "05_Slime";
    /** こうもりオブジェクトの名前 **/
    public static readonly string BAT                 = "06_Bat";

    /** ボスゴブリンオブジェクトの名前 **/
    public static readonly string BOSS_GOBLIN         = "B1_BossGoblin";
    /** ボスゴーレムオブジェクトの名前 **/
    public static readonly string BOSS_GOLEM          = "B2_BossGolem";
    /** ボススライムオブジェクトの名前 **/
    public static readonly string BOSS_SLIME          = "B3_BossSlime";
    /** ボスこうもりオブジェクトの名前 **/
    public static readonly string BOSS_BAT            = "B4_BossBat";
    /// <summary>
    /// Carries the B4_ prefix of BOSS_BAT instead of the 01_ to 06_ numbering used for the regular
    /// enemies above. Any comparison against this string must therefore use the full name, prefix
    /// included.
    /// </summary>
    public static readonly string CHILD_BAT           = "B4_ChildBat";
    /** ボススケルトンオブジェクトの名前 **/
    public static readonly string BOSS_SKELETON       = "B5_BossSkeleton";
    /// <summary>
    /// Likewise shares the B5_ prefix with BOSS_SKELETON rather than using the numbering of the
    /// ordinary SKELETON name.
    /// </summary>
    public static readonly string CHILD_SKELETON      = "B5_ChildSkeleton";

    /** ゴーレム攻撃判定オブジェクトの名前 **/
    public static readonly string GOLEM_ATTACK_COLL   = "GolemAttackCollider";

    /** クローンの名前 **/
    public static readonly string CLONE               = "(Clone)";

}
