/*
 * Spawn marker that names the boss golem prefab for the inherited spawning.
 */
using UnityEngine;

public class BossGolemInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.BOSS_GOLEM;
    }

}
