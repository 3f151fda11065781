/*
 * Holds the tag strings compared against GameObject tags; each must match a tag defined in the
 * project's tag settings exactly, letter case included.
 */
using UnityEngine;

/// <summary>
/// Members are static readonly and read as Tag.X, so no instance of this MonoBehaviour is needed. A
/// renamed tag in the project must be changed here too.
/// </summary>
public class Tag : MonoBehaviour {

    /** プリンセスのタグ **/
    public static readonly string PRINCESS_TAG              = "Princess";
    /** ナイトのタグ **/
    public static readonly string KNIGHT_TAG                = "Knight";
    /** 矢のタグ **/
    public static readonly string ARROW_TAG                 = "Arrow";
    /** 剣のタグ **/
    public static readonly string SWORD_TAG                 = "Sword";
    /** 敵のタグ **/
	public static readonly string ENEMY_TAG                 = "Enemy";
    /** 敵の武器のタグ **/
    public static readonly string ENEMY_WAPON_TAG           = "EnemyWeapon";
    /** 敵の盾のタグ **/
    public static readonly string ENEMY_SHIELD_TAG          = "EnemyShield";
    /** ステージ数のタグ **/
    public static readonly string STAGE_NUM_TAG             = "StageNum";
    /** 石のタグ **/
    public static readonly string STONE_TAG                 = "Stone";
    //移動目標地点
    public static readonly string MOVE_POINT_TAG            = "MovePoint";
    /** タイルのタグ **/
    public static readonly string TILE_TAG                  = "Tile";
    /** 入口のタグ **/
    public static readonly string ENTRANCE_TAG              = "Entrance";

}
