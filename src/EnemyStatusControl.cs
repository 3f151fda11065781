/*
 * Holds the shared enemy difficulty: enemy level, boss level, speed multiplier and money
 * multiplier. EnemyGroupInsControl raises them through EnemyLevelUp, and they are reset on every
 * frame outside the main scene.
 */
using UnityEngine;

public class EnemyStatusControl : MonoBehaviour {

    private GameObject gameCont;
    private float enemyCharaLevel = 1f;
    private float bossEnemyLevel = 1f;
    private float speedMagnification = 1f;
    private ulong moneyMagnification = 1;

    private void Start() {
        // Found once in Start; Update relies on it being present.
        gameCont = GameObject.Find(Name.GAME_CONT);
    }

    private void Update() {
        if (!gameCont.GetComponent<GameControl>().IsScene(Value.MAIN_SCENE)) {
            Init();
        }
    }

    private void Init() {
        enemyCharaLevel = 1f;
        // After a reset, the boss level starts at one level-up step rather than the 1 from the
        // field initializer.
        bossEnemyLevel = Value.BOSS_ENEMY_LEVEL_UP;
        speedMagnification = 1f;
        moneyMagnification = 1;
    }

    public void EnemyLevelUp() {
        enemyCharaLevel += Value.ENEMY_LEVEL_UP;
        bossEnemyLevel += Value.BOSS_ENEMY_LEVEL_UP;
        speedMagnification += Value.ENEMY_SPEED_UP;
        // Speed is capped: once the sum reaches ENEMY_SPEED_MAG_MAX it is held there, while the
        // other three values keep growing with no limit.
        if (Value.ENEMY_SPEED_MAG_MAX <= speedMagnification) {
            speedMagnification = Value.ENEMY_SPEED_MAG_MAX;
        }
        moneyMagnification += Value.ENEMY_MONEY_UP;
    }

    public float GetEnemyCharaLevel() {
        return enemyCharaLevel;
    }

    public void SetEnemyCharaLevel(float enemyCharaLevel) {
        this.enemyCharaLevel = enemyCharaLevel;
    }

    public float GetBossEnemyLevel() {
        return bossEnemyLevel;
    }

    public void SetBossEnemyLevel(float bossEnemyLevel) {
        this.bossEnemyLevel = bossEnemyLevel;
    }

    public float GetSpeedMagnification() {
        return speedMagnification;
    }

    public void SetSpeedMagnification(float speedMagnification) {
        this.speedMagnification = speedMagnification;
    }

    public ulong GetMoneyMagnification() {
        return moneyMagnification;
    }

    public void SetMoneyMagnification(ulong moneyMagnification) {
        this.moneyMagnification = moneyMagnification;
    }

}
