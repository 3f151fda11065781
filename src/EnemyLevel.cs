/*
 * Table of base stats per enemy kind: hit points, movement speed, money paid on death and, for
 * three bosses, a damage value. All are static read-only fields, so every reader shares the same
 * fixed values.
 */
using UnityEngine;

public class EnemyLevel : MonoBehaviour {

    /// <summary>
    /// Base hit points. Example: StoneControl gives a stone at enemy level 1 a starting hp of 1 × 3
    /// = 3.
    /// </summary>
    public static readonly float GOBLIN_HP = 4f;
    public static readonly float SKELETON_HP = 2f;
    public static readonly float CHILD_SKELETON_HP = 2f;
    public static readonly float GOLEM_HP = 20f;
    public static readonly float SNAKE_HP = 3f;
    public static readonly float SLIME_HP = 3f;
    public static readonly float BAT_HP = 3f;
    public static readonly float CHILD_BAT_HP = 3f;
    public static readonly float BOSS_GOBLIN_HP = 100f;
    public static readonly float BOSS_GOLEM_HP = 100f;
    public static readonly float STONE_HP = 3f;
    public static readonly float BOSS_SLIME_HP = 5f;
    public static readonly float BOSS_CHILD_SLIME_HP = 2f;
    public static readonly float BOSS_BAT_HP = 70f;
    public static readonly float BOSS_SKELETON_HP = 100f;

    /// <summary>
    /// Movement speeds. As the speed of EnemyCharaControl, which moves speed × deltaTime each
    /// frame, they work out to units per second.
    /// </summary>
    public static readonly float GOBLIN_SPEED = 1f;
    public static readonly float SKELETON_SPEED = 3f;
    public static readonly float CHILD_SKELETON_SPEED = 3f;
    public static readonly float GOLEM_SPEED = 0.8f;
    public static readonly float SNAKE_SPEED = 2.7f;
    public static readonly float SLIME_SPEED = 1f;
    public static readonly float BAT_SPEED = 10f;
    public static readonly float CHILD_BAT_SPEED = 1f;
    public static readonly float BOSS_GOBLIN_SPEED = 1f;
    public static readonly float BOSS_GOLEM_SPEED = 2f;
    public static readonly float BOSS_SLIME_SPEED = 1f;
    public static readonly float BOSS_BAT_SPEED = 4f;
    public static readonly float BOSS_SKELETON_SPEED = 2f;

    /// <summary>
    /// Money per kill. EnemyCharaControl pays its enemyMoney both into the scene money and as
    /// experience to the last knight that hit it.
    /// </summary>
    public static readonly ulong GOBLIN_MONEY = 1;
    public static readonly ulong SKELETON_MONEY = 2;
    public static readonly ulong CHILD_SKELETON_MONEY = 1;
    public static readonly ulong GOLEM_MONEY = 5;
    public static readonly ulong SNAKE_MONEY = 3;
    public static readonly ulong SLIME_MONEY = 2;
    public static readonly ulong BAT_MONEY = 3;
    public static readonly ulong CHILD_BAT_MONEY = 1;
    public static readonly ulong BOSS_GOBLIN_MONEY = 50;
    public static readonly ulong BOSS_GOLEM_MONEY = 50;
    public static readonly ulong BOSS_SLIME_MONEY = 1;
    public static readonly ulong BOSS_BAT_MONEY = 50;
    public static readonly ulong BOSS_SKELETON_MONEY = 50;

    /// <summary>
    /// Damage values for three bosses, typed as ulong like the money values.
    /// </summary>
    public static readonly ulong BOSS_GOBLIN_DAMAGE = 30;
    public static readonly ulong BOSS_BAT_DAMAGE = 20;
    public static readonly ulong BOSS_SKELETON_DAMAGE = 20;
}
