/*
 * Looks up an enemy prefab by exact object name in the serialized array, returning the first
 * match, or null when none matches.
 */
using UnityEngine;

public class EnemyCharaManagement : MonoBehaviour {

    [SerializeField]
    private GameObject[] enemyCharaArray;

    public GameObject GetEnemyChara(string name) {
        foreach (GameObject obj in enemyCharaArray) {
            string objName = obj.name;
            if (objName.Equals(name)) {
                return obj;
            }
        }
        return null;
    }

}
