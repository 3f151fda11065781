/*
 * Base behaviour for an enemy on the field. Each frame it walks toward targetPos until its hp runs
 * out, then shrinks and plays a death animation. After a wait, it pays its money into the scene
 * money and as experience to the knight who last hit it. Weapons only hurt it after it has touched
 * the entrance trigger. Scene objects are looked up by name each frame until all are found, and
 * Init runs once on the first frame they all are.
 */
using UnityEngine;
using UnityEngine.UI;

public class EnemyCharaControl : MonoBehaviour {

    [SerializeField]
    protected GameObject hpSlider;
    [SerializeField]
    protected GameObject getMoneyCanvas;
    [SerializeField]
    protected GameObject smoke;
    protected GameObject knight;
    protected float hp;
    protected float speed;
    protected ulong enemyMoney;
    protected float enemyCharaLevel;
    protected float bossEnemyLevel;
    protected float speedMagnification;
    protected ulong moneyMagnification;
    /// <summary>
    /// Fixed walk target. LookTarget turns the enemy toward this point, so base enemies head for
    /// the origin.
    /// </summary>
    protected Vector3 targetPos = new Vector3(0f, 0f, 0f);
    private const string DIED_FLG = "diedFlg";
    /// <summary>
    /// Seconds the death animation plays before rewards are paid and the object is destroyed;
    /// DiedAction counts this down.
    /// </summary>
    protected float diedWaitTime = Value.ENEMY_DIED_WAIT_TIME;
    protected GameObject gameCont;
    protected GameObject statusCont;
    protected GameObject mainSceneGameCont;
    protected GameObject enemyStatusCont;
    protected GameObject enemyCharaMana;
    protected GameObject mainObjGroup;
    protected GameObject seCont;
    protected bool initedFlg;
    protected bool damageFlg;
    protected bool plusScoreFlg;
    protected bool diedFlg;
    protected bool bossFlg;

    private void Update() {
        if (!IsFindObj()) {
            return;
        }
        // Init must wait for IsFindObj, because it uses mainObjGroup and, through LookTarget,
        // mainSceneGameCont.
        if (!initedFlg) {
            Init();
        }
        // Once hp is at or below zero, the death branch runs every frame until DiedAction destroys
        // the object.
        if (0f < hp) {
            LookTarget();
            transform.position += transform.forward * speed * Time.deltaTime;
        } else {
            DiedSePlay();
            DiedAction();
        }
        // The slider maximum is the starting hp set in Init, so the bar shows what remains;
        // turning it to the camera's rotation keeps it facing the view.
        hpSlider.GetComponent<Slider>().value = hp;
        hpSlider.transform.rotation = Camera.main.transform.rotation;
    }

    public void FootL() {

    }

    public void FootR() {

    }

    protected virtual void OnTriggerEnter(Collider coll) {
        GameObject g = coll.gameObject;
        string tag = g.tag;
        // Touching the entrance arms damage for good. Before that, arrows and swords pass through
        // with no effect.
        if (tag.Equals(Tag.ENTRANCE_TAG)) {
            damageFlg = true;
        }
        if (!damageFlg) {
            return;
        }
        // Damage is applied before the sound, so DamageSePlay stays silent on the killing blow.
        // The weapon's knight is remembered for the experience payout.
        if (tag.Equals(Tag.ARROW_TAG) || tag.Equals(Tag.SWORD_TAG)) {
            float power = GetPower(g);
            DamageAction(power);
            DamageSePlay();
            knight = g.GetComponent<WeaponControl>().GetKnight();
        }
        // Reaching a knight removes the enemy at once, skipping the death sequence and any reward.
        if (tag.Equals(Tag.KNIGHT_TAG)) {
            Destroy(gameObject);
        }
    }

    protected virtual void OnTriggerStay(Collider coll) {
        GameObject g = coll.gameObject;
        string name = g.name;
        if (!damageFlg) {
            return;
        }
        // The laser collider is matched by object name. It deals its power on every physics step
        // of overlap, with no hit sound.
        if (name.Equals(Name.LASER_COLL)) {
            float power = GetPower(g);
            DamageAction(power);
            knight = g.GetComponent<WeaponControl>().GetKnight();
        }
    }

    protected bool IsFindObj() {
        // Returns false on any frame where one of the four objects was missing, even if this
        // lookup just found it, so callers skip that frame.
        if (statusCont == null ||
            mainSceneGameCont == null ||
            mainObjGroup == null ||
            seCont == null) {
            statusCont = GameObject.Find(Name.STATUS_CONT);
            mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
            mainObjGroup = GameObject.Find(Name.MAIN_OBJ_GROUP);
            seCont = GameObject.Find(Name.SE_CONT);
            return false;
        }
        return true;
    }

    protected virtual void Init() {
        initedFlg = true;
        LookTarget();
        hpSlider.GetComponent<Slider>().maxValue = hp;
        hpSlider.transform.rotation = Camera.main.transform.rotation;
        mainObjGroup.GetComponent<MainObjControl>().SetChild(gameObject);
    }

    protected void LookTarget() {
        if (IsGameOver()) {
            return;
        }
        Vector3 monPos = transform.position;
        // Slerp clamps its factor to 1, so a factor of 10 snaps straight to the look rotation
        // rather than easing toward it.
        transform.rotation = Quaternion.Slerp(transform.rotation,
                                              Quaternion.LookRotation((targetPos - monPos).normalized),
                                              10.0f);
    }

    protected float GetPower(GameObject weapon) {
        WeaponControl weaponCont = weapon.GetComponent<WeaponControl>();
        return weaponCont.GetPower();
    }

    protected virtual void DamageAction(float power) {
        if (damageFlg) {
            hp -= power;
        }
    }

    protected void DamageSePlay() {
        if (0f < hp && seCont != null) {
            seCont.GetComponent<SeControl>().DamageSePlay();
        }
    }

    protected void DiedSePlay() {
        // diedFlg makes the death sound play once, even though this is called on every frame of
        // the death branch.
        if (!diedFlg) {
            diedFlg = true;
            seCont.GetComponent<SeControl>().DiedSePlay();
        }
    }

    protected void BackSePlay() {
        seCont.GetComponent<SeControl>().DiedSePlay();
    }

    protected virtual void DiedAction() {
        // Turning off the collider stops further weapon, entrance and knight triggers while dying.
        GetComponent<BoxCollider>().enabled = false;
        hpSlider.SetActive(false);
        // Shrinks by 0.01 per axis each frame, so the rate follows frame count rather than time;
        // for example, scale 1 reaches 0.5 after 50 frames.
        Vector3 monSize = transform.localScale;
        monSize.x -= 0.01f;
        monSize.y -= 0.01f;
        monSize.z -= 0.01f;
        transform.localScale = monSize;
        if (0f < diedWaitTime) {
            diedWaitTime -= Time.deltaTime;
            DiedAnimSwitch(true);
        } else {
            // On game over the enemy is removed with no payout.
            if (!IsGameOver()) {
                // Experience and the money popup read enemyMoney before PlusMainSceneMoney zeroes
                // it, so this order must be kept.
                if (knight != null) {
                    PlusExp();
                }
                if (bossFlg) {
                    mainSceneGameCont.GetComponent<MainSceneGameControl>().SetReHomeCanvasShowFlg(true);
                }
                if (getMoneyCanvas != null) {
                    GetMoneyCanvasIns();
                }
                PlusMainSceneMoney();
                if (smoke != null) {
                    SmokeIns();
                }
            }
            Destroy(gameObject);
        }
    }

    protected void PlusMainSceneMoney() {
        string money = statusCont.GetComponent<StatusControl>().GetMainSceneMoney();
        // UInt64.Parse throws on text that is not a plain unsigned number. Example: "120" plus an
        // enemyMoney of 3 is stored back as "123".
        ulong mainSceneMoney = System.UInt64.Parse(money);
        mainSceneMoney += enemyMoney;
        // Zeroing enemyMoney means a second call adds nothing.
        enemyMoney = 0;
        statusCont.GetComponent<StatusControl>().SetMainSceneMoney(mainSceneMoney.ToString());
    }

    protected void PlusExp() {
        // Re-finds the knight as an active object with the same name. Each of the three knight
        // components present on it receives enemyMoney as experience.
        knight = GameObject.Find(knight.name);
        if (knight.GetComponent<SwordKnightControl>() != null) {
            knight.GetComponent<SwordKnightControl>().PlusExp(enemyMoney);
        }
        if (knight.GetComponent<ArcherKnightControl>() != null) {
            knight.GetComponent<ArcherKnightControl>().PlusExp(enemyMoney);
        }
        if (knight.GetComponent<MageKnightControl>() != null) {
            knight.GetComponent<MageKnightControl>().PlusExp(enemyMoney);
        }
    }

    protected void SetBoss() {
        bossFlg = true;
    }

    protected void GetMoneyCanvasIns() {
        GameObject iObj = Instantiate(getMoneyCanvas);
        iObj.GetComponent<GetMoneyCanvasControl>().SetText(enemyMoney.ToString());
        Vector3 iObjPos = iObj.transform.position;
        iObjPos.x = transform.position.x;
        // The popup keeps the prefab's height and sits 11 units toward negative z from the enemy.
        iObjPos.z = transform.position.z - 11f;
        iObj.transform.position = iObjPos;
    }

    protected void SmokeIns() {
        GameObject iObj = Instantiate(smoke);
        iObj.transform.position = transform.position;
    }

    protected bool IsGameOver() {
        return mainSceneGameCont.GetComponent<MainSceneGameControl>().IsGameOverFlg();
    }

    protected void DiedAnimSwitch(bool diedFlg) {
        GetComponent<Animator>().SetBool(DIED_FLG, diedFlg);
    }

    public void SetHp(float hp) {
        this.hp = hp;
    }

    public void SetSpeed(float speed) {
        this.speed = speed;
    }

    public ulong GetEnemyMoney() {
        return enemyMoney;
    }

    public void SetEnemyMoney(ulong enemyMoney) {
        this.enemyMoney = enemyMoney;
    }

    public void SetDamageFlg(bool damageFlg) {
        this.damageFlg = damageFlg;
    }

}
