/*
 * Spawn marker for a bat. Once the scene objects are found, it clones the named prefab at this
 * marker's position and rotation, passes on the rotation flag, then removes itself.
 */
using UnityEngine;

public class BatInsControl : EnemyCharaInsControl {

    [SerializeField]
    private bool rightRotationFlg = true;

    private void Awake() {
        enemyCharaName = Name.BAT;
    }

    private void Update() {
        if (!IsFindObj()) {
            return;
        }
        if (enemyChara == null) {
            enemyChara = enemyCharaMana.GetComponent<EnemyCharaManagement>().GetEnemyChara(enemyCharaName);
            // Values are written onto the returned object before Instantiate, so the clone starts
            // with them.
            enemyChara.transform.position = transform.position;
            enemyChara.GetComponent<BatManagement>().SetRightRotationFlg(rightRotationFlg);
            enemyChara.transform.localEulerAngles = transform.localEulerAngles;
            Instantiate(enemyChara);
            Destroy(gameObject);
        }
    }

}
