/*
 * Spawn marker that names the boss bat prefab for the inherited spawning.
 */
using UnityEngine;

public class BossBatInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.BOSS_BAT;
    }

}
