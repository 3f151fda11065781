/*
 * Spawn marker that names the boss skeleton prefab for the inherited spawning.
 */
using UnityEngine;

public class BossSkeletonInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.BOSS_SKELETON;
    }

}
