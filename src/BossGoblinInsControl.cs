/*
 * Spawn marker that names the boss goblin prefab for the inherited spawning.
 */
using UnityEngine;

public class BossGoblinInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.BOSS_GOBLIN;
    }

}
