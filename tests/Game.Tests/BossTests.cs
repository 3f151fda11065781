/*
 * Exercises the boss waves. One test clears normal waves until bosses come and answers the
 * return-home prompt. The others start a quiet battle, summon one boss with Play.BossWave (index 0
 * to 4 for the goblin, golem, slime, bat and skeleton boss) and follow its moves through
 * positions, sounds, effect objects and screen text. ClearWavesUntilBoss and WaveComes advance
 * time in steps and poll tagged objects. Boss and Part find a boss and a named child, and
 * SomeoneOnTheTableDied asks each knight's and the princess's DiedColliderControl whether it has
 * died. Every test ends with Play.NoErrors.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BossTests {

    /// <summary>Kills each normal wave as it comes until a boss arrives; its name.</summary>
    private static string ClearWavesUntilBoss(Host host) {
        // Up to 1200 steps of 0.5 s, which is 600 s of simulated time, killing every enemy after
        // each step; gives null if no boss has come by then.
        for (int i = 0; i < 40 * 30; i++) {
            host.Wait(0.5f);
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG)) {
                // A boss is told apart by a name that starts with B and then a digit, and it is
                // returned without the clone suffix, for example B5_BossSkeleton.
                if (enemy.name[0] == 'B' && char.IsDigit(enemy.name[1])) {
                    return enemy.name.Replace(Name.CLONE, "");
                }
            }
            Play.KillAll();
        }
        return null;
    }

    /// <summary>Whether a normal wave's group comes within the time.</summary>
    private static bool WaveComes(Host host, float seconds) {
        return Play.WaitFor(host, seconds, () => {
            // Looks for an untagged group object named EnemyGroup with the clone suffix rather
            // than for enemies, so a wave counts even before its enemies are placed.
            foreach (GameObject obj in GameObject.FindGameObjectsWithTag("Untagged")) {
                if (obj.name.StartsWith("EnemyGroup") && obj.name.EndsWith(Name.CLONE)) {
                    return true;
                }
            }
            return false;
        });
    }

    [Fact]
    public void EveryTenthWaveBringsTheNextBossAndHoldsTheWavesWhileItLives() {
        Host host = Play.Battle();
        Assert.Equal(Name.BOSS_GOBLIN, ClearWavesUntilBoss(host));
        host.Wait(0.1f);
        Assert.Contains("music boss", host.Screen());
        Assert.False(WaveComes(host, 12f));
        Assert.Contains("music boss", host.Screen());

        StatusControl status = Play.Get<StatusControl>(Name.STATUS_CONT);
        ulong pending = ulong.Parse(status.GetMainSceneMoney());
        Play.Enemies(Name.BOSS_GOBLIN)[0].GetComponent<EnemyCharaControl>().SetHp(0f);
        // 2.2 s after the kill, the boss's 50 coins are pending on top of whatever the cleared
        // waves left.
        host.Wait(2.2f);
        Assert.Equal(pending + 50, ulong.Parse(status.GetMainSceneMoney()));
        // The return-home prompt shows between 5.1 and 5.3 s after the kill, and no wave comes
        // while it is up.
        host.Wait(2.9f);
        Assert.DoesNotContain("GetMoneyReturnToHomeCanvas", host.Screen());
        host.Wait(0.2f);
        Assert.Contains("GetMoneyReturnToHomeCanvas: [ReturnToHomeYesButton] [ReturnToHomeNoButton]", host.Screen());
        Assert.False(WaveComes(host, 3f));

        // No: the waves resume, the eleventh one level 2.
        Assert.True(host.Click("ReturnToHomeNoButton"));
        Assert.True(WaveComes(host, 0.2f));
        host.Wait(0.1f);
        Assert.DoesNotContain("GetMoneyReturnToHomeCanvas", host.Screen());
        Assert.Contains("music main", host.Screen());
        // The enemy level rises to 2 after the first boss, and the next boss reached is the golem.
        Assert.Equal(2f, Play.Get<EnemyStatusControl>(Name.ENEMY_STATUS_CONT).GetEnemyCharaLevel());
        Assert.Equal(Name.BOSS_GOLEM, ClearWavesUntilBoss(host));
        Play.NoErrors();
    }

    private static GameObject Boss(string name) {
        List<GameObject> bosses = Play.Enemies(name);
        return bosses.Count == 0 ? null : bosses[0];
    }

    private static GameObject Part(GameObject owner, string name) {
        foreach (Transform part in owner.transform) {
            if (part.name == name) {
                return part.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// True when any knight's or the princess's DiedColliderControl reports death; tag search finds
    /// only active objects in the scene.
    /// </summary>
    private static bool SomeoneOnTheTableDied() {
        foreach (DiedColliderControl died in TableDiedColliders()) {
            if (died.IsDiedFlg()) {
                return true;
            }
        }
        return false;
    }

    private static List<DiedColliderControl> TableDiedColliders() {
        List<DiedColliderControl> found = new List<DiedColliderControl>();
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(Tag.KNIGHT_TAG)) {
            found.Add(obj.GetComponent<DiedColliderControl>());
        }
        foreach (GameObject obj in GameObject.FindGameObjectsWithTag(Tag.PRINCESS_TAG)) {
            found.Add(obj.GetComponent<DiedColliderControl>());
        }
        return found;
    }

    [Fact]
    public void GoblinBossWhistlesForAGroupAndIsKnockedBackByDamage() {
        Host host = Play.QuietBattle();
        Play.BossWave(0);
        host.Wait(0.2f);
        GameObject boss = Boss(Name.BOSS_GOBLIN);
        Assert.True(Play.WaitFor(host, 16f, () => host.Sounds.Contains("whistle")));
        Assert.InRange(Time.time, 10f, 16f);
        Vector3 calling = boss.transform.position;
        host.Wait(1.5f);
        // While whistling it stands still for 1.5 s with no goblins yet; its two goblins are out
        // by 2.1 s after the whistle.
        Assert.Equal(calling, boss.transform.position);
        Assert.Empty(Play.Enemies(Name.GOBLIN));
        host.Wait(0.6f);
        Assert.Equal(2, Play.Enemies(Name.GOBLIN).Count);

        // The sword knight faces it: 30 damage at level 1 sends it back.
        float nearest = 20f;
        // Tracks the boss's smallest z as it comes in from the top; a rise of 2 over that minimum
        // counts as the knockback.
        Assert.True(Play.WaitFor(host, 15f, () => {
            nearest = System.Math.Min(nearest, boss.transform.position.z);
            return boss.transform.position.z > nearest + 2f;
        }));
        Assert.False(SomeoneOnTheTableDied());
        Play.NoErrors();
    }

    [Fact]
    public void GoblinBossClubKillsInReachAndItsGoblinsDieWithIt() {
        Host host = Play.QuietBattle();
        // Turned 120° right, the mage faces the top, where the boss comes in.
        host.Key(KeyCode.RightArrow, 1.5f);
        Play.BossWave(0);
        host.Wait(0.2f);
        GameObject boss = Boss(Name.BOSS_GOBLIN);
        // The club's collider stays off while the boss walks in and is on 0.1 s after the boss
        // reaches z 5, by which time the mage facing it is dead.
        Assert.False(Part(boss, "Club").GetComponent<BoxCollider>().enabled);
        Assert.True(Play.WaitFor(host, 25f, () => boss.transform.position.z <= 5f));
        host.Wait(0.1f);
        Assert.True(Part(boss, "Club").GetComponent<BoxCollider>().enabled);
        Assert.Contains("MageKnight Lv1 exp 0/10 dead", host.Screen());

        Assert.NotEmpty(Play.Enemies(Name.GOBLIN));
        boss.GetComponent<EnemyCharaControl>().SetHp(0f);
        // The boss object is gone 2.2 s after its HP is set to 0, and its goblins are gone by 4.4
        // s.
        host.Wait(2.2f);
        Assert.True(boss == null);
        host.Wait(2.2f);
        Assert.Empty(Play.Enemies(Name.GOBLIN));
        Play.NoErrors();
    }

    [Fact]
    public void GolemBossJumpsLandsDropsStonesAndKnocksOneAtTheTable() {
        Host host = Play.QuietBattle();
        Play.BossWave(1);
        // 0.3 s after the wave starts, the golem is already in the air, with the jump sound and
        // its smoke effect.
        host.Wait(0.3f);
        GameObject golem = Boss(Name.BOSS_GOLEM);
        Assert.Contains("jump", host.Sounds);
        Assert.NotNull(Host.Get("JumpSmokeEffect(Clone)"));
        Assert.True(golem.transform.position.y > 0f);

        Assert.True(Play.WaitFor(host, 5f, () => host.Sounds.Contains("landing")));
        // It lands exactly at z -15 on the ground, and each stone found then hangs over z -8, more
        // than 20 units high.
        Assert.Equal(-15f, golem.transform.position.z);
        Assert.Equal(0f, golem.transform.position.y);
        Assert.NotNull(Host.Get("LandingEffect(Clone)"));
        GameObject[] stones = GameObject.FindGameObjectsWithTag(Tag.STONE_TAG);
        Assert.NotEmpty(stones);
        foreach (GameObject stone in stones) {
            Assert.Equal(-8f, stone.transform.position.z);
            Assert.True(stone.transform.position.y > 20f);
        }
        Assert.True(Play.WaitFor(host, 2f, () => host.Sounds.Contains("stoneLanding")));

        // It waits 5 s, walks to a settled stone and knocks it at the table, where it kills.
        Assert.True(Play.WaitFor(host, 12f, () => host.Sounds.Contains("stoneAttack")));
        Assert.NotNull(Host.Get("StoneAttackEffect(Clone)"));
        Assert.True(Play.WaitFor(host, 2f, SomeoneOnTheTableDied));
        Play.NoErrors();
    }

    [Fact]
    public void SlimeBossSplitsFourTimesOverAndYesBanksTheCoins() {
        Host host = Play.QuietBattle("money=5");
        Play.BossWave(2);
        host.Wait(0.2f);
        // Each generation doubles the count (1, 2, 4, 8, 16) and takes 0.7 off the scale (3.5 down
        // to 0.7); killing all of them and waiting 1.2 s brings the next generation.
        float[] scales = { 3.5f, 2.8f, 2.1f, 1.4f, 0.7f };
        for (int generation = 0; generation < scales.Length; generation++) {
            List<GameObject> slimes = Play.Enemies(Name.BOSS_SLIME);
            Assert.Equal(1 << generation, slimes.Count);
            Assert.Equal(scales[generation], slimes[0].transform.localScale.x, 3);
            Assert.DoesNotContain("GetMoneyCanvas", host.Screen());
            Play.KillAll();
            host.Wait(1.2f);
        }
        host.Wait(1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG));
        // The 31 slimes leave 16 coins pending; yes banks them onto the starting 5, making 21,
        // saves that to the preferences and shows the clear canvas with the 16.
        Assert.Contains("pending 16", host.Screen());
        host.Wait(3.1f);
        Assert.True(host.Click("ReturnToHomeYesButton"));
        host.Wait(0.1f);
        string screen = host.Screen();
        Assert.Contains("money 21 | pending 0", screen);
        Assert.Contains("GameClearCanvas: GameClearMoneyText='16' [GameClearReturnToHomeButton]", screen);
        Assert.Contains("money=21", Play.Prefs());
        Assert.True(host.Click("GameClearReturnToHomeButton"));
        host.Wait(0.5f);
        Assert.Contains("scene home", host.Screen());
        Play.NoErrors();
    }

    [Fact]
    public void BatBossFliesItsPointsSendingChildrenThenComesBackFromTheOtherEnd() {
        Host host = Play.QuietBattle();
        Play.BossWave(3);
        host.Wait(0.2f);
        GameObject bat = Boss(Name.BOSS_BAT);
        HashSet<GameObject> children = new HashSet<GameObject>();
        Assert.True(Play.WaitFor(host, 20f, () => {
            // Gathers every child bat seen while the boss climbs above y 30; at least three must
            // have been sent.
            children.UnionWith(Play.Enemies(Name.CHILD_BAT));
            return bat.transform.position.y > 30f;
        }));
        Assert.True(children.Count >= 3);
        Assert.Contains("jump", host.Sounds);
        Assert.True(Play.WaitFor(host, 2f, () => bat.transform.position.y < 0f));
        Assert.True(bat.transform.position.z < -25f);

        // At random it assaults the table: the sword knight, turned to meet it, sends it back.
        host.Key(KeyCode.RightArrow, 2.25f);
        float nearest = -30f;
        // Tracks the largest z as the bat comes in from the negative end; a fall of 2 below it
        // counts as the knockback, which must come within 0.5 of x = 0.
        Assert.True(Play.WaitFor(host, 10f, () => {
            nearest = System.Math.Max(nearest, bat.transform.position.z);
            return bat.transform.position.z < nearest - 2f;
        }));
        Assert.InRange(bat.transform.position.x, -0.5f, 0.5f);
        Assert.True(Play.WaitFor(host, 3f, () => bat.transform.position.y > 1f));

        bat.GetComponent<EnemyCharaControl>().SetHp(0f);
        host.Wait(4.5f);
        Assert.Empty(Play.Enemies(Name.CHILD_BAT));
        Play.NoErrors();
    }

    [Fact]
    public void SkeletonBossIsKnockedBackReturnsWithChildrenThatDieWithItAndItsShieldTurnsArrows() {
        Host host = Play.QuietBattle("", 2);
        Play.BossWave(4);
        host.Wait(0.5f);
        GameObject skeleton = Boss(Name.BOSS_SKELETON);
        Assert.False(Part(skeleton, "Shield").activeSelf);
        Assert.True(Part(skeleton, "BackShield").activeSelf);
        // Children first show up with the skeleton's return, and the front shield goes up 0.1 s
        // after that.
        Assert.True(Play.WaitFor(host, 15f, () => Play.Enemies(Name.CHILD_SKELETON).Count > 0));
        Vector3 at = skeleton.transform.position;
        // Moved back 31, it reappears at a move point.
        Assert.InRange(Mathf.Abs(at.x), 7.5f, 8f);
        Assert.InRange(Mathf.Abs(at.z), 17.5f, 18f);
        Assert.Equal(2, Play.Enemies(Name.CHILD_SKELETON).Count);
        host.Wait(0.1f);
        Assert.True(Part(skeleton, "Shield").activeSelf);

        // An arrow at the raised shield is turned away.
        GameObject arrow = GameObject.FindGameObjectsWithTag(Tag.ARROW_TAG)[0];
        Vector3 front = skeleton.transform.position + skeleton.transform.forward * 4f;
        Object.Instantiate(arrow, front, Quaternion.LookRotation(skeleton.transform.position - front));
        Assert.True(Play.WaitFor(host, 1f, () => host.Sounds.Contains("arrowFlip")));
        Assert.NotNull(Host.Get("DefenseEffect(Clone)"));
        host.Wait(0.1f);
        Assert.Matches("B5_BossSkeleton \\([^)]*\\) hp 80", host.Screen());

        skeleton.GetComponent<EnemyCharaControl>().SetHp(0f);
        host.Wait(4.5f);
        Assert.Empty(Play.Enemies(Name.CHILD_SKELETON));
        Play.NoErrors();
    }

    [Fact]
    public void SkeletonBossSwordKillsInReach() {
        Host host = Play.QuietBattle();
        host.Key(KeyCode.RightArrow, 1.5f);
        Play.BossWave(4);
        host.Wait(0.5f);
        GameObject skeleton = Boss(Name.BOSS_SKELETON);
        Assert.True(Play.WaitFor(host, 15f, () => Mathf.Abs(skeleton.transform.position.z) <= 5f));
        // Once the skeleton is within 5 units in z, its sword collider must switch on within a
        // second, and someone at the table must die within half a second.
        Assert.True(Play.WaitFor(host, 1f, () => Part(skeleton, "Sword").GetComponent<BoxCollider>().enabled));
        Assert.True(Play.WaitFor(host, 0.5f, SomeoneOnTheTableDied));
        Play.NoErrors();
    }
}
