/*
 * Spawn marker for a child skeleton that clones the named prefab at its own position and rotation.
 * Unlike most markers, it does not destroy itself afterward.
 */
using UnityEngine;

public class ChildSkeletonInsControl : EnemyCharaInsControl {

    private void Awake() {
        enemyCharaName = Name.CHILD_SKELETON;
    }

    private void Update() {
        if (!IsFindObj()) {
            return;
        }
        if (enemyChara == null) {
            enemyChara = enemyCharaMana.GetComponent<EnemyCharaManagement>().GetEnemyChara(enemyCharaName);
            enemyChara.transform.position = transform.position;
            enemyChara.transform.localEulerAngles = transform.localEulerAngles;
            Instantiate(enemyChara);
        }
    }

}
