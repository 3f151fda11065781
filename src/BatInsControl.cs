using UnityEngine;

/// <summary>
/// Spawns the bat prefab at this marker, passes on rotation and turn direction, then removes the
/// marker.
/// </summary>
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
            // The settings are written to the stored prefab asset itself before it is
            // instantiated, so the copy inherits them.
            GameObject ins = enemyChara;
            ins.transform.position = transform.position;
            ins.GetComponent<BatManagement>().SetRightRotationFlg(rightRotationFlg);
            ins.transform.localEulerAngles = transform.localEulerAngles;
            Instantiate(ins);
            Destroy(gameObject);
        }
    }

}
