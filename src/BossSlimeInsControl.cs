/*
 * Spawn marker that names the boss slime prefab for the inherited spawning.
 */
using UnityEngine;

public class BossSlimeInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.BOSS_SLIME;
    }

}
