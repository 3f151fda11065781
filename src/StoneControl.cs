/*
 * A stone that falls to the ground and can be shot or cut down. When the golem's attack collider
 * hits it, the stone turns toward the target and slides forward. Unlike the base enemy, it takes
 * damage without touching the entrance. On death it plays a sound and vanishes at once, with no
 * delay or reward.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoneControl : EnemyCharaControl {

    [SerializeField]
    private GameObject stoneAttackEffect;
    private const float SPEED = 20f;
    private const float DOWN_SPEED = 25f;
    private bool stoneMoveFlg;
    private bool landingSePlayedFlg;

    private void Awake() {
        enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
        EnemyStatusControl enemyStatus = enemyStatusCont.GetComponent<EnemyStatusControl>();
        enemyCharaLevel = enemyStatus.GetEnemyCharaLevel();
        // Hp scales with the enemy level at spawn time: a level of 1.5 gives 1.5 × 3 = 4.5.
        hp = enemyCharaLevel * EnemyLevel.STONE_HP;
    }

    private void Update() {
        if (!IsFindObj()) {
            return;
        }
        if (!initedFlg) {
            Init();
        }
        if (0f < hp) {
            Vector3 pos = transform.position;
            // Falls at 25 units per second and is clamped to y = 0. The landing sound plays only
            // the first time it reaches the ground.
            if (0f < pos.y) {
                pos.y -= DOWN_SPEED * Time.deltaTime;
            } else {
                pos.y = 0f;
                if (!landingSePlayedFlg) {
                    landingSePlayedFlg = true;
                    seCont.GetComponent<SeControl>().StoneLandingSePlay();
                }
            }
            if (stoneMoveFlg) {
                pos += transform.forward * SPEED * Time.deltaTime;
            }
            transform.position = pos;
        } else {
            seCont.GetComponent<SeControl>().StoneDestructionSePlay();
            Destroy(gameObject);
        }
        hpSlider.GetComponent<Slider>().value = hp;
        hpSlider.transform.rotation = Camera.main.transform.rotation;
    }

    protected override void OnTriggerEnter(Collider coll) {
        GameObject g = coll.gameObject;
        string tag = g.tag;
        string name = g.name;
        if (tag.Equals(Tag.ARROW_TAG) || tag.Equals(Tag.SWORD_TAG)) {
            float power = GetPower(g);
            DamageAction(power);
            DamageSePlay();
        }
        // The golem's attack collider is matched by name. LookTarget sets the heading the stone
        // then follows each frame.
        if (name.Equals(Name.GOLEM_ATTACK_COLL)) {
            stoneMoveFlg = true;
            LookTarget();
            GameObject iObj = Instantiate(stoneAttackEffect);
            iObj.transform.position = transform.position;
            seCont.GetComponent<SeControl>().StoneAttackSePlay();
        }
    }

    protected override void Init() {
        initedFlg = true;
        // damageFlg is set only here, so hits in the frames before the scene objects are found do
        // nothing.
        damageFlg = true;
        hpSlider.GetComponent<Slider>().maxValue = hp;
        hpSlider.transform.rotation = Camera.main.transform.rotation;
        mainObjGroup.GetComponent<MainObjControl>().SetChild(gameObject);
    }

    public bool IsStoneMoveFlg() {
        return stoneMoveFlg;
    }

}
