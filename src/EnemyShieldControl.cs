/*
 * Plays the arrow deflect sound when an arrow touches the shield. The sound object is looked up by
 * name in Update until it is found.
 */
using UnityEngine;

public class EnemyShieldControl : MonoBehaviour {

    private GameObject seCont;

    private void Update() {
        if (seCont == null) {
            seCont = GameObject.Find(Name.SE_CONT);
        }
    }

    protected virtual void OnTriggerEnter(Collider coll) {
        GameObject g = coll.gameObject;
        string tag = g.tag;
        if (tag.Equals(Tag.ARROW_TAG)) {
            ArrowFlipSePlay();
        }
    }

    protected void ArrowFlipSePlay() {
        seCont.GetComponent<SeControl>().ArrowFlipSePlay();
    }

}
