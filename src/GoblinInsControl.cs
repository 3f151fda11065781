using UnityEngine;

/// <summary>
/// Spawn marker for the goblin.
/// </summary>
public class GoblinInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.GOBLIN;
    }

}
