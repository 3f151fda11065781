/*
 * Holder for a spawned group. Once the main object group is found, it registers itself there a
 * single time, then destroys itself on the first frame it has no child objects left.
 */
using UnityEngine;

public class EnemyGroupControl : MonoBehaviour {

    private GameObject mainObjGroup;
    private bool childFlg;

    private void Update() {
        if (!IsFindObj()) {
            return;
        }
        if (!childFlg) {
            childFlg = true;
            mainObjGroup.GetComponent<MainObjControl>().SetChild(gameObject);
        }
        int childNum = 0;
        foreach (Transform childTransform in transform) {
            childNum++;
        }
        if (childNum <= 0) {
            Destroy(gameObject);
        }
    }

    private bool IsFindObj() {
        if (mainObjGroup == null) {
            mainObjGroup = GameObject.Find(Name.MAIN_OBJ_GROUP);
            return false;
        }
        return true;
    }

}
