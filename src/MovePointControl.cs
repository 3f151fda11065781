/*
 * Waypoint that removes itself once its enemyChara field has been set and later reads null, such
 * as when that enemy is destroyed.
 */
using UnityEngine;

public class MovePointControl : MonoBehaviour {

    protected GameObject enemyChara;
    [SerializeField]
    private int pointNum = 1;
    private bool findFlg;

    private void Update() {
        if (enemyChara != null) {
            findFlg = true;
        } else if (findFlg) {
            Destroy(gameObject);
        }
    }

    public int GetPointNum() {
        return pointNum;
    }

}
