/*
 * Spawns enemy groups in waves during the main scene, using a timer and a wave counter, insNum.
 * Normal waves pick a random group from a range that widens after the boss threshold, and each
 * BOSS_INS_MULTIPLE-th wave spawns the next boss group in turn. Each LEVEL_UP_MULTIPLE-th wave
 * raises the enemy level first. While a boss is flagged present no wave spawns, and that flag is
 * cleared through SetBossExistFlg. Game over or leaving the main scene resets all counters.
 */
using UnityEngine;

public class EnemyGroupInsControl : MonoBehaviour {

    [SerializeField]
    private GameObject[] enemyCharaGroupArray;
    [SerializeField]
    private GameObject[] bossEnemyGroupArray;
    private GameObject gameCont;
    private GameObject mainSceneGameCont;
    private GameObject mainObjGroup;
    private GameObject enemyStatusCont;
    private GameObject enemyGroup;
    private int insNum = Value.INS_NUM;
    private int insBossNum;
    private float insWaitTime = Value.ENEMYGROUP_INS_INIT_TIME;
    private bool bossExistFlg;
    private bool countStartFlg;

    private void Update() {
        if (!IsFindObj()) {
            return;
        }
        if (IsGameOver() || !IsMainScene()) {
            Init();
            return;
        }
        // Enemies are counted by tag each frame. Seeing any marks the wave as started until the
        // next reset.
        GameObject[] enemys = GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG);
        int enemyCount = enemys.Length;
        if (0 < enemyCount) {
            countStartFlg = true;
        }
        // During a boss wave the timer is paused while any enemy remains.
        if (IsBossIns() && 0 < enemyCount) {
            return;
        }
        if (0f < insWaitTime) {
            insWaitTime -= Time.deltaTime;
        }
        if (IsGroupIns(enemyCount)) {
            // The timer resets before spawning, so the next wave waits a full interval unless the
            // field clears sooner.
            insWaitTime = Value.ENEMYGROUP_INS_WAIT_TIME;
            EnemyGroupIns();
        }
    }

    private bool IsFindObj() {
        if (gameCont == null ||
            mainSceneGameCont == null ||
            mainObjGroup == null ||
            enemyStatusCont == null) {
            gameCont = GameObject.Find(Name.GAME_CONT);
            mainSceneGameCont = GameObject.Find(Name.MAIN_SCENE_GAME_CONT);
            mainObjGroup = GameObject.Find(Name.MAIN_OBJ_GROUP);
            enemyStatusCont = GameObject.Find(Name.ENEMY_STATUS_CONT);
            return false;
        }
        return true;
    }

    private void Init() {
        insNum = Value.INS_NUM;
        insBossNum = 0;
        insWaitTime = Value.ENEMYGROUP_INS_INIT_TIME;
        bossExistFlg = false;
        countStartFlg = false;
    }

    private bool IsGroupIns(int enemyCount) {
        if (!bossExistFlg) {
            if (insWaitTime <= 0f) {
                return true;
            } else if (insWaitTime <= (Value.ENEMYGROUP_INS_WAIT_TIME - 0.2f) &&
                       countStartFlg &&
                       enemyCount <= 0) {
                return true;
            }
        }
        return false;
    }

    private void EnemyGroupIns() {
        int ran = GetInsRan();
        if (IsLevelUp()) {
            enemyStatusCont.GetComponent<EnemyStatusControl>().EnemyLevelUp();
        }
        // IsBossIns and IsLevelUp test insNum before it is incremented below.
        if (!IsBossIns()) {
            Instantiate(enemyCharaGroupArray[ran]);
        } else {
            bossExistFlg = true;
            Instantiate(bossEnemyGroupArray[insBossNum]);
            insBossNum++;
            // Boss groups are used in array order and wrap to the first after the last.
            if (bossEnemyGroupArray.Length <= insBossNum) {
                insBossNum = 0;
            }
        }
        insNum++;
        // Once insNum reaches (boss count - 1) times BOSS_INS_MULTIPLE, it jumps back to
        // BOSS_INS_NUM + 1, keeping later waves in the wider random range. Example: with 4 boss
        // groups and a multiple of 10, it resets at 30.
        if ((bossEnemyGroupArray.Length - 1) * Value.BOSS_INS_MULTIPLE <= insNum) {
            insNum = Value.BOSS_INS_NUM + 1;
        }
    }

    private int GetInsRan() {
        int max = GetMax();
        // Integer Random.Range excludes its upper bound, so adding 1 makes max itself possible: a
        // max of 3 gives indices 0 to 3.
        return Random.Range(0, max + 1);
    }

    private int GetMax() {
        int max = 0;
        if (insNum <= Value.BOSS_INS_NUM) {
            max = Value.ENEMY_RAN_MAX_FIRST;
        }
        if (Value.BOSS_INS_NUM < insNum) {
            max = Value.ENEMY_RAN_MAX_SECOND;
        }
        return max;
    }

    private bool IsBossIns() {
        if (insNum % Value.BOSS_INS_MULTIPLE == 0) {
            return true;
        }
        return false;
    }

    private bool IsLevelUp() {
        if (insNum % Value.LEVEL_UP_MULTIPLE == 0) {
            return true;
        }
        return false;
    }

    private bool IsNextBossIns() {
        if (insNum % Value.NEXT_BOSS_INS_MULTIPLE == 0) {
            return true;
        }
        return false;
    }

    private bool IsGameOver() {
        return mainSceneGameCont.GetComponent<MainSceneGameControl>().IsGameOverFlg();
    }

    private bool IsMainScene() {
        return gameCont.GetComponent<GameControl>().IsScene(Value.MAIN_SCENE);
    }

    public bool IsBossExistFlg() {
        return bossExistFlg;
    }
    
    public void SetBossExistFlg(bool bossExistFlg) {
        this.bossExistFlg = bossExistFlg;
    }

}
