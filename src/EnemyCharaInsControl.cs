/*
 * Base spawn marker. Once the main object group and enemy manager are found by name, it clones the
 * prefab named by enemyCharaName at its own position and removes itself. Most subclasses just set
 * that name in Awake.
 */
using UnityEngine;

public class EnemyCharaInsControl : MonoBehaviour {

    protected GameObject mainObjGroup;
    protected GameObject enemyCharaMana;
    protected GameObject enemyChara;
    protected string enemyCharaName;

    private void Update() {
        if (!IsFindObj()) {
            return;
        }
        if (enemyChara == null) {
            enemyChara = enemyCharaMana.GetComponent<EnemyCharaManagement>().GetEnemyChara(enemyCharaName);
            // Position is set on the returned object before cloning so the clone starts there.
            enemyChara.transform.position = transform.position;
            Instantiate(enemyChara);
            Destroy(gameObject);
        }
    }

    protected bool IsFindObj() {
        if (mainObjGroup == null || enemyCharaMana == null) {
            mainObjGroup = GameObject.Find(Name.MAIN_OBJ_GROUP);
            enemyCharaMana = GameObject.Find(Name.ENEMY_CHARA_MANA);
            return false;
        }
        return true;
    }

}
