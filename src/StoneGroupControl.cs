/*
 * Destroys this holder on the first frame it has no child objects left.
 */
using UnityEngine;

public class StoneGroupControl : MonoBehaviour {

    private void Update() {
        int childNum = 0;
        foreach (Transform childTransform in transform) {
            childNum++;
        }
        if (childNum <= 0) {
            Destroy(gameObject);
        }
    }

}
