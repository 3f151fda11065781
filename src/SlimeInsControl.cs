using UnityEngine;

/// <summary>
/// Spawn marker for the slime.
/// </summary>
public class SlimeInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.SLIME;
    }

}
