using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BossTests {

    /// <summary>Kills each normal wave as it comes until a boss arrives; its name.</summary>
    private static string ClearWavesUntilBoss(Host host) {
        for (int i = 0; i < 40 * 30; i++) {
            host.Wait(0.5f);
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG)) {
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
        host.Wait(2.2f);
        Assert.Equal(pending + 50, ulong.Parse(status.GetMainSceneMoney()));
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
        Assert.Equal(2f, Play.Get<EnemyStatusControl>(Name.ENEMY_STATUS_CONT).GetEnemyCharaLevel());
        Assert.Equal(Name.BOSS_GOLEM, ClearWavesUntilBoss(host));
        Play.NoErrors();
    }

    [Fact]
    public void YesBanksThePendingCoinsAndClearsTheGame() {
        Host host = Play.QuietBattle("money=5");
        Play.BossWave(2);
        host.Wait(0.2f);
        // Each generation splits when it dies: the boss and four generations of children.
        for (int i = 0; i < 5; i++) {
            Play.KillAll();
            host.Wait(1.2f);
        }
        host.Wait(1f);
        Assert.Empty(GameObject.FindGameObjectsWithTag(Tag.ENEMY_TAG));
        host.Wait(3.1f);
        Assert.True(host.Click("ReturnToHomeYesButton"));
        host.Wait(0.1f);
        string screen = host.Screen();
        Assert.Contains("money 21 | pending 0", screen);
        Assert.Contains("GameClearCanvas: GameClearMoneyText='16' [GameClearReturnToHomeButton]", screen);
        Assert.Contains("money=21", Play.Prefs());
        Assert.True(host.Click("GameClearReturnToHomeButton"));
        host.Wait(0.5f);
        Assert.Contains("scene home | time", host.Screen());
        Assert.Contains("money 21", host.Screen());
        Play.NoErrors();
    }
}
