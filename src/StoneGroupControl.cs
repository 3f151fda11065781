using UnityEngine;

/// <summary>
/// Removes the stone group once all its stones are gone.
/// </summary>
public class StoneGroupControl : MonoBehaviour {

    private void Update() {
        int eneminum = 0;
        foreach (Transform childTransform in transform) {
            eneminum++;
        }
        if (eneminum <= 0) {
            Destroy(gameObject);
        }
    }

}
