using UnityEngine;

/// <summary>
/// Spawn marker for the golem.
/// </summary>
public class GolemInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.GOLEM;
    }

}
