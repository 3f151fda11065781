using UnityEngine;

/// <summary>
/// Spawn marker for the skeleton.
/// </summary>
public class SkeletonInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.SKELETON;
    }

}
