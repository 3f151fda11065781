/*
 * Drives the battle scene through a Host. Each test starts a round with Play, moves simulated time
 * on with Wait, Key, Hold and Click, and then checks the text that Screen renders, the Sounds
 * played, objects found by tag and controls fetched with Play.Get. Table and Member find the round
 * table clone and its knights by name. HpOf reads an enemy's hit points from the Slider on one of
 * its direct children. LostWithCoins builds the lost round, with two coins pending, that the video
 * and leave tests share. Every test ends by calling Play.NoErrors.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class BattleTests {

    /// <summary>
    /// The table is looked up on each call rather than kept, so a test sees the current table and,
    /// after leaving the battle, can find it gone.
    /// </summary>
    private static GameObject Table() {
        return Host.Get(Name.ROUND_TABLE + Name.CLONE);
    }

    /// <summary>
    /// Searches only the table's direct children, through the Transform enumerator's snapshot; a
    /// knight that has been removed gives something equal to null.
    /// </summary>
    private static GameObject Member(string name) {
        foreach (Transform member in Table().transform) {
            if (member.name == name) {
                return member.gameObject;
            }
        }
        return null;
    }

    [Fact]
    public void BattleStartsWithTableKnightsPrincessAndMainMusic() {
        Host host = Play.Battle();
        string screen = host.Screen();
        Assert.Contains("scene main", screen);
        Assert.Contains("music main", screen);
        Assert.Contains("PlayCanvas: [RightRotationButton] [LeftRotationButton] [PauseButton] GetMoneyText='0'", screen);
        Assert.Contains("field: table 0° | Princess | SwordKnight Lv1 exp 0/10 | ArcherKnight Lv1 exp 0/10 | MageKnight Lv1 exp 0/10", screen);
        Assert.Single(GameObject.FindGameObjectsWithTag(Tag.PRINCESS_TAG));
        Play.NoErrors();
    }

    [Fact]
    public void TableTurnsByKeysAndButtonsAndStaysStillWithBoth() {
        Host host = Play.QuietBattle();
        // One second of the right arrow turns the table about 80°, and the same time on the left
        // arrow brings it back to about 0°.
        host.Key(KeyCode.RightArrow, 1f);
        Assert.InRange(Table().transform.localEulerAngles.y, 79f, 81f);
        host.Key(KeyCode.LeftArrow, 1f);
        Assert.InRange(Table().transform.localEulerAngles.y, 0f, 0.5f);
        Assert.True(host.Hold(Name.RIGHT_ROTATION_BTN, 1f));
        Assert.InRange(Table().transform.localEulerAngles.y, 79f, 81f);
        // LeftArrow is held through Input.held while the right button is held, so the two turns
        // cancel and the angle stays near 80°; the held set is cleared straight after, so later
        // input starts empty.
        Input.held.Add(KeyCode.LeftArrow);
        Assert.True(host.Hold(Name.RIGHT_ROTATION_BTN, 1f));
        Input.held.Clear();
        Assert.InRange(Table().transform.localEulerAngles.y, 79f, 81f);
        Play.NoErrors();
    }

    [Fact]
    public void WavesComeAfterOneSecondThenEveryNineOrWhenTheFieldIsClear() {
        Host host = Play.Start();
        host.Click(Name.MAIN_SCENE_MOVE_BTN);
        Assert.True(Play.WaitFor(host, 1f, () => Play.Get<GameControl>(Name.GAME_CONT).IsScene(Value.MAIN_SCENE)));
        float start = Time.time;
        HashSet<GameObject> seen = new HashSet<GameObject>();
        List<float> arrivals = new List<float>();
        // Counting 30 frames a second, as the 12 s checkpoint below does, the loop covers 21 s of
        // battle.
        for (int frame = 0; frame < 30 * 21; frame++) {
            host.Wait(Engine.FRAME_TIME);
            bool fresh = false;
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG)) {
                fresh |= seen.Add(enemy);
            }
            if (fresh) {
                arrivals.Add(Time.time - start);
            }
            if (frame == 30 * 12) {
                // Clearing the field at 12 s should bring the third wave early, rather than at
                // about 19 s, nine seconds after the second.
                Play.KillAll();
            }
        }
        // A group's spawn markers place their enemies a few frames after the group comes.
        Assert.InRange(arrivals[0], 1f, 1.2f);
        Assert.InRange(arrivals[1] - arrivals[0], 8.9f, 9.1f);
        // The field was cleared at 12 s: the next wave came once the dead were gone, well before 19 s.
        Assert.InRange(arrivals[2], 14f, 14.6f);
        Play.NoErrors();
    }

    [Fact]
    public void EachKindOfEnemyMovesItsWay() {
        Host host = Play.QuietBattle();
        // The goblin at (4, 20) and the snake at (-4, -20) both start with x/z = 0.2, on a
        // straight line through the centre.
        GameObject goblin = Play.Spawn(Name.GOBLIN, 4f, 20f);
        GameObject snake = Play.Spawn(Name.SNAKE, -4f, -20f);
        GameObject slime = Play.Spawn(Name.SLIME, 0f, -20f);
        GameObject bat = Play.Spawn(Name.BAT, 0f, 0f);
        host.Wait(3f);
        // A walker heads straight for the centre.
        Vector3 g = goblin.transform.position;
        // After 3 s the goblin has gone from z 20 to about 17, and an x/z still near 0.2 means it
        // kept to its line.
        Assert.InRange(g.z, 16.5f, 17.5f);
        Assert.InRange(g.x / g.z, 0.19f, 0.21f);
        // A snake weaves off the straight line.
        Vector3 s = snake.transform.position;
        // A snake ratio more than 0.05 away from 0.2 means it left that line.
        Assert.True(Mathf.Abs(s.x / s.z - 0.2f) > 0.05f);
        // A bat circles the table.
        Vector3 b = Vector3.zero;
        // The bat's last direct child is taken as its body, which must be about 14 units from the
        // centre and have moved over to positive x.
        foreach (Transform body in bat.transform) {
            b = body.position;
        }
        Assert.InRange(Vector3.Distance(b, Vector3.zero), 13.5f, 14.5f);
        Assert.True(b.x > 1f);
        // A slime splits into two smaller ones.
        slime.GetComponent<EnemyCharaControl>().SetHp(0f);
        host.Wait(1.2f);
        List<GameObject> slimes = new List<GameObject>();
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG)) {
            if (enemy.name == Name.SLIME + Name.CLONE) {
                slimes.Add(enemy);
            }
        }
        Assert.Equal(2, slimes.Count);
        Assert.InRange(slimes[0].transform.localScale.x, 0.69f, 0.71f);
        Assert.Equal("0", Play.Get<StatusControl>(Name.STATUS_CONT).GetMainSceneMoney());
        Play.NoErrors();
    }

    [Fact]
    public void EnemiesAreHurtOnlyPastAnEntranceAndPayTheLastKnightThatHitThem() {
        Host host = Play.QuietBattle();
        // Turned 120° to the left, the archer shoots at what comes from the top.
        host.Key(KeyCode.LeftArrow, 1.5f);
        GameObject goblin = Play.Spawn(Name.GOBLIN, 0f, 20f);
        bool arrowHit = false;
        // Notes on each frame whether a DamageEffect clone exists, until the goblin passes z 13.3;
        // up to there its HP must stay at the full 4.
        Assert.True(Play.WaitFor(host, 10f, () => {
            arrowHit |= Host.Get("DamageEffect(Clone)") != null;
            return goblin.transform.position.z < 13.3f;
        }));
        // Arrows struck it outside the stake and did nothing.
        Assert.True(arrowHit);
        Assert.DoesNotContain("damage", host.Sounds);
        Assert.Equal(4f, HpOf(goblin));
        // Within 5 s more its HP must reach 0, and only now must the damage sound have played.
        Assert.True(Play.WaitFor(host, 5f, () => HpOf(goblin) <= 0f));
        Assert.Contains("damage", host.Sounds);
        host.Wait(1f);
        // It shrinks, and pays once the death wait is over.
        Assert.True(goblin.transform.localScale.x < 0.8f);
        Assert.Contains("pending 0", host.Screen());
        // Only once the goblin object is destroyed, within 1.5 s, does its kill pay: one exp to
        // the archer and one coin pending.
        Assert.True(Play.WaitFor(host, 1.5f, () => goblin == null));
        string screen = host.Screen();
        Assert.Contains("ArcherKnight Lv1 exp 1/10", screen);
        Assert.Contains("SwordKnight Lv1 exp 0/10", screen);
        Assert.Contains("pending 1", screen);
        Assert.Contains("GetMoneyCanvas(Clone): GetMoneyText='1'", screen);
        host.Wait(0.5f);
        Assert.Contains("coin", host.Sounds);
        Assert.Contains("smoke", host.Sounds);
        Play.NoErrors();
    }

    /// <summary>
    /// Returns -1 when no direct child has a Slider; a Slider keeps its value within 0..maxValue,
    /// so -1 can never be mistaken for real HP.
    /// </summary>
    private static float HpOf(GameObject enemy) {
        foreach (Transform part in enemy.transform) {
            if (part.GetComponent<Slider>() != null) {
                return part.GetComponent<Slider>().value;
            }
        }
        return -1f;
    }

    [Fact]
    public void SwordStrikesWhatComesInReachWithAPauseAfterEachHit() {
        Host host = Play.QuietBattle();
        // The golem stands at z 12.5, within the sword's reach, with its HP raised to 100 so that
        // it takes several hits.
        GameObject golem = Play.Spawn(Name.GOLEM, 0f, 12.5f);
        golem.GetComponent<EnemyCharaControl>().SetHp(100f);
        host.Wait(0.1f);
        List<float> hits = new List<float>();
        float hp = 100f;
        Play.WaitFor(host, 12f, () => {
            if (golem != null && HpOf(golem) < hp) {
                hp = HpOf(golem);
                hits.Add(Time.time);
            }
            return golem == null;
        });
        Assert.True(hits.Count >= 2);
        for (int i = 1; i < hits.Count; i++) {
            Assert.True(hits[i] - hits[i - 1] >= 0.7f);
        }
        // Every drop must be exactly 20; for example, five recorded drops end at 0.
        Assert.Equal(100f - 20f * hits.Count, hp);
        Play.NoErrors();
    }

    [Fact]
    public void ArcherShootsEverySevenTenthsAndMageFiresEveryEightSeconds() {
        Host host = Play.QuietBattle();
        GameObject laser = null;
        foreach (Transform part in Member(Value.MAGE_KNIGHT).transform) {
            laser = part.name == Name.LASER_COLL ? part.gameObject : laser;
        }
        HashSet<GameObject> arrows = new HashSet<GameObject>();
        List<float> laserOn = new List<float>();
        for (int frame = 0; frame < 30 * 13; frame++) {
            host.Wait(Engine.FRAME_TIME);
            foreach (GameObject arrow in GameObject.FindGameObjectsWithTag(Tag.ARROW_TAG)) {
                arrows.Add(arrow);
            }
            if (laser.activeSelf) {
                laserOn.Add(Time.time);
            }
            if (frame == 30 * 7) {
                // Seven seconds at one arrow every 0.7 s gives about 10 arrows.
                Assert.InRange(arrows.Count, 9, 10);
            }
        }
        // The first and last active frames must be 3.5 s apart, within 0.1, so one firing lasts
        // about 3.5 s; the 13 s run ends before the next firing, eight seconds on.
        Assert.InRange(laserOn[0] - laserOn[laserOn.Count - 1] + 3.5f, -0.1f, 0.1f);
        Assert.InRange(laserOn[0], 8.3f, 8.6f);
        Play.NoErrors();
    }

    [Fact]
    public void KnightsLevelUpInTheBattle() {
        Host host = Play.QuietBattle();
        // 12 exp at level 1, where 10 are needed, gives level 2 with 2 carried over toward the 20
        // that level needs.
        Member(Value.SWORD_KNIGHT).GetComponent<KnightControl>().PlusExp(12f);
        host.Wait(0.1f);
        Assert.Contains("SwordKnight Lv2 exp 2/20", host.Screen());
        Assert.Contains("levelUp", host.Sounds);
        Assert.NotNull(Host.Get("LevelUpEffect(Clone)"));
        GameObject levelCanvas = null;
        foreach (Transform part in Member(Value.SWORD_KNIGHT).transform) {
            levelCanvas = part.GetComponent<LevelCanvasControl>() != null ? part.gameObject : levelCanvas;
        }
        // Each direct child of the level canvas is either the Text with the level or an Image
        // filled to the exp share, where 2 of 20 gives 0.1.
        foreach (Transform part in levelCanvas.transform) {
            if (part.GetComponent<Text>() != null) {
                Assert.Equal("2", part.GetComponent<Text>().text);
            } else {
                Assert.Equal(0.1f, part.GetComponent<Image>().fillAmount, 3);
            }
        }
        Play.NoErrors();
    }

    [Fact]
    public void AnEnemyTouchingAKnightKillsIt() {
        Host host = Play.QuietBattle();
        GameObject goblin = Play.Spawn(Name.GOBLIN, 3.5f, -2f);
        // As if it had come in past an entrance stake.
        goblin.GetComponent<EnemyCharaControl>().SetDamageFlg(true);
        host.Wait(0.1f);
        Assert.True(goblin == null);
        Assert.Contains("ArcherKnight Lv1 exp 0/10 dead", host.Screen());
        Assert.Contains("died", host.Sounds);
        // Two seconds later the dead knight is off the table and the others are still listed;
        // losing a knight alone does not end the game.
        host.Wait(2f);
        Assert.True(Member(Value.ARCHER_KNIGHT) == null);
        Assert.Contains("SwordKnight Lv1 exp 0/10 | MageKnight", host.Screen());
        Assert.False(Play.Get<MainSceneGameControl>(Name.MAIN_SCENE_GAME_CONT).IsGameOverFlg());
        Play.NoErrors();
    }

    [Fact]
    public void AnEnemyTouchingThePrincessEndsTheRound() {
        Host host = Play.Battle();
        // A goblin one unit from the centre reaches the princess, and the game-over canvas shows
        // between 1.3 and 1.7 s later.
        Play.Spawn(Name.GOBLIN, 0f, 1f);
        host.Wait(1.3f);
        Assert.DoesNotContain("GameOverCanvas", host.Screen());
        host.Wait(0.4f);
        string screen = host.Screen();
        Assert.Contains("GameOverCanvas:", screen);
        Assert.DoesNotContain("PlayCanvas", screen);
        // Once the game is over, ten seconds of the right arrow must leave the table's angle
        // unchanged, and every enemy found afterwards must be one already there, so no new wave
        // comes.
        HashSet<GameObject> seen = new HashSet<GameObject>(GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG));
        float angle = Table().transform.localEulerAngles.y;
        host.Key(KeyCode.RightArrow, 10f);
        Assert.Equal(angle, Table().transform.localEulerAngles.y);
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG)) {
            Assert.Contains(enemy, seen);
        }
        Play.NoErrors();
    }

    /// <summary>A round lost with coins pending: one enemy killed, then the princess touched.</summary>
    private static Host LostWithCoins() {
        // With 10 coins banked at the start, the skeleton killed at z -8 leaves 2 pending after
        // 2.2 s; a goblin next to the princess then ends the round within 1.7 s, as in the test
        // above.
        Host host = Play.QuietBattle("money=10");
        Play.Spawn(Name.SKELETON, 0f, -8f).GetComponent<EnemyCharaControl>().SetHp(0f);
        host.Wait(2.2f);
        Assert.Contains("pending 2", host.Screen());
        Play.Spawn(Name.GOBLIN, 0f, 1f);
        host.Wait(1.7f);
        Assert.Contains("GameOverCanvas: GameOverMoneyText='2' <LoseMoneyCommentFrame> [VideoButton] [GameOverReturnToHomeButton]", host.Screen());
        return host;
    }

    [Fact]
    public void WatchingTheVideoToTheEndBanksThePendingCoins() {
        Host host = LostWithCoins();
        Assert.True(host.Click("VideoButton"));
        Assert.Equal(1, Advertisement.shownCount);
        // The finished ad banks the pending 2 onto the 10, giving 12, which is also saved to the
        // preferences.
        host.Wait(0.1f);
        string screen = host.Screen();
        Assert.Contains("money 12 | pending 0", screen);
        Assert.Contains("muted no", screen);
        // The text keeps the round's highest pending sum.
        Assert.Contains("GameOverCanvas: GameOverMoneyText='2' [GameOverReturnToHomeButton]", screen);
        Assert.Contains("money=12", Play.Prefs());
        Play.NoErrors();
    }

    [Fact]
    public void ASkippedFailedOrMissingVideoBanksNothingAndGivesTheSoundBack() {
        Host host = LostWithCoins();
        // The last time no ad is ready; were one shown anyway, its viewer would finish it.
        foreach ((bool ready, ShowResult result) in new[] { (true, ShowResult.Skipped), (true, ShowResult.Failed), (false, ShowResult.Finished) }) {
            Advertisement.ready = ready;
            Advertisement.viewerResult = result;
            Assert.True(host.Click("VideoButton"));
            host.Wait(0.1f);
            string screen = host.Screen();
            Assert.Contains("money 10 | pending 2 | music main | muted no", screen);
            Assert.Contains("<LoseMoneyCommentFrame> [VideoButton]", screen);
        }
        Assert.Equal(2, Advertisement.shownCount);
        Play.NoErrors();
    }

    [Fact]
    public void LeavingDropsThePendingCoinsAndTheNextBattleStartsFresh() {
        Host host = LostWithCoins();
        // At 0.2 s after the click the main scene is still up; by 0.4 s the home scene shows, with
        // the pending coins dropped and the enemies and table gone.
        Assert.True(host.Click("GameOverReturnToHomeButton"));
        host.Wait(0.2f);
        Assert.Contains("scene main | time", host.Screen());
        host.Wait(0.2f);
        string screen = host.Screen();
        Assert.Contains("scene home", screen);
        Assert.Contains("money 10 | pending 0", screen);
        Assert.Empty(GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG));
        Assert.True(Table() == null);

        // Enabling the group spawner lets the second battle bring waves, which the check after 1.7
        // s relies on.
        Play.Get<EnemyGroupInsControl>(Name.ENEMY_GROUP_INS_CONT).enabled = true;
        Assert.True(host.Click(Name.MAIN_SCENE_MOVE_BTN));
        host.Wait(0.5f);
        screen = host.Screen();
        Assert.Contains("field: table 0° | Princess | SwordKnight Lv1 exp 0/10 | ArcherKnight Lv1 exp 0/10 | MageKnight Lv1 exp 0/10", screen);
        Assert.Contains("PlayCanvas: [RightRotationButton] [LeftRotationButton] [PauseButton] GetMoneyText='0'", screen);
        Assert.DoesNotContain("GameOverCanvas", screen);
        host.Wait(1.2f);
        Assert.NotEmpty(GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG));
        Play.NoErrors();
    }

    [Fact]
    public void PauseStopsTimeUntilReleasedAndCanLeaveForHome() {
        Host host = Play.QuietBattle();
        GameObject goblin = Play.Spawn(Name.GOBLIN, 0f, 20f);
        host.Wait(0.5f);
        Assert.True(host.Click("PauseButton"));
        Vector3 where = goblin.transform.position;
        float time = Time.time;
        host.Wait(3f);
        Assert.Contains("PauseCanvas: [PauseReleaseButton] [PauseReturnToHomeButton]", host.Screen());
        Assert.Equal(where, goblin.transform.position);
        Assert.Equal(time, Time.time);
        Assert.True(host.Click("PauseReleaseButton"));
        host.Wait(1f);
        Assert.DoesNotContain("PauseCanvas", host.Screen());
        Assert.True(goblin.transform.position.z < where.z - 0.9f);

        Assert.True(host.Click("PauseButton"));
        Assert.True(host.Click("PauseReturnToHomeButton"));
        host.Wait(0.5f);
        Assert.Contains("scene home", host.Screen());
        Play.NoErrors();
    }
}
