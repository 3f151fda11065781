using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host: builds the scene, runs frames and does the EventSystem's part of a tap. The typed
/// commands and the tests go through the same calls.
/// </summary>
public class Host {

    private int soundsShown;

    public Host() {
        Engine.Reset();
        Scene.Build();
        Engine.Load();
        // Taps come during frames, after the first frame's Starts.
        Engine.Frame();
    }

    /// <summary>Runs S seconds of game time in frames of 1/30 s.</summary>
    public void Wait(float seconds) {
        int frames = (int)Math.Round(seconds / Engine.FRAME_TIME);
        for (int i = 0; i < frames; i++) {
            Engine.Frame();
        }
    }

    /// <summary>A tap; false when it reaches no button or the button takes no click.</summary>
    public bool Click(string name) {
        return Hold(name, 0f);
    }

    /// <summary>Press, run S seconds, release over it: the release is a tap too.</summary>
    public bool Hold(string name, float seconds) {
        ButtonControl button = Tappable(name);
        if (button == null) {
            return false;
        }
        Call(button.ButtonDown, name);
        Wait(seconds);
        Call(button.ButtonUp, name);
        if (!TakesClick(button.gameObject)) {
            return false;
        }
        Call(button.ButtonClick, name);
        return true;
    }

    private static void Call(Action action, string name) {
        try {
            action();
        } catch (Exception e) {
            Engine.LogError(e, name + "." + action.Method.Name);
        }
    }

    public void Key(KeyCode key, float seconds) {
        Input.held.Add(key);
        Wait(seconds);
        Input.held.Remove(key);
    }

    /// <summary>
    /// The ButtonControl a tap reaches: active in hierarchy, its nearest parent Canvas enabled and
    /// its Image shown with raycastTarget on.
    /// </summary>
    private static ButtonControl Tappable(string name) {
        foreach (GameObject obj in Engine.objects) {
            if (obj.name == name && obj.inScene && IsReached(obj)) {
                return obj.GetComponent<ButtonControl>();
            }
        }
        return null;
    }

    private static bool IsReached(GameObject obj) {
        Image image = obj.GetComponent<Image>();
        if (!obj.activeInHierarchy || obj.GetComponent<ButtonControl>() == null || !image.enabled || !image.raycastTarget) {
            return false;
        }
        return NearestCanvas(obj).enabled;
    }

    /// <summary>Its Button is enabled and interactable, so a tap that reaches it is a click.</summary>
    private static bool TakesClick(GameObject obj) {
        UnityEngine.UI.Button button = obj.GetComponent<UnityEngine.UI.Button>();
        return button.enabled && button.interactable;
    }

    private static Canvas NearestCanvas(GameObject obj) {
        for (Transform t = obj.transform; t != null; t = t.parent) {
            if (t.GetComponent<Canvas>() != null) {
                return t.GetComponent<Canvas>();
            }
        }
        return null;
    }

    /// <summary>A live scene object by name, or null.</summary>
    public static GameObject Get(string name) {
        foreach (GameObject obj in Engine.objects) {
            if (obj.name == name && obj.inScene) {
                return obj;
            }
        }
        return null;
    }

    /// <summary>The sounds played since the start, oldest first.</summary>
    public List<string> Sounds {
        get { return AudioSource.played; }
    }

    /// <summary>The text screen: state, visible canvases, the field and the sounds since the last screen.</summary>
    public string Screen() {
        StringBuilder screen = new StringBuilder();
        GameControl game = Get(Name.GAME_CONT).GetComponent<GameControl>();
        StatusControl status = Get(Name.STATUS_CONT).GetComponent<StatusControl>();
        string music = "none";
        foreach (AudioSource bgm in Get("BgmControl").GetComponents<AudioSource>()) {
            if (bgm.isPlaying) {
                music = bgm.clip.name;
            }
        }
        string[] scenes = { "", "home", "main", "status" };
        screen.AppendLine(string.Format(CultureInfo.InvariantCulture, "scene {0} | time {1:F1} s | money {2} | pending {3} | music {4} | muted {5}",
            scenes[game.GetScene()], Time.time, status.GetMoney(), status.GetMainSceneMoney(), music, game.IsMuteFlg() ? "yes" : "no"));
        foreach (GameObject obj in Engine.objects) {
            Canvas canvas = obj.GetComponent<Canvas>();
            if (canvas != null && canvas.enabled && obj.inScene && obj.activeInHierarchy && obj.GetComponent<LevelCanvasControl>() == null) {
                StringBuilder line = new StringBuilder(obj.name + ":");
                CanvasLine(obj, line);
                screen.AppendLine(line.ToString());
            }
        }
        screen.AppendLine("field: " + Field());
        screen.AppendLine("sounds: " + string.Join(", ", AudioSource.played.GetRange(soundsShown, AudioSource.played.Count - soundsShown)));
        soundsShown = AudioSource.played.Count;
        return screen.ToString();
    }

    private static void CanvasLine(GameObject obj, StringBuilder line) {
        foreach (Transform child in obj.transform) {
            GameObject item = child.gameObject;
            if (!item.activeInHierarchy || item.GetComponent<Canvas>() != null) {
                continue;
            }
            Text text = item.GetComponent<Text>();
            Image image = item.GetComponent<Image>();
            if (text != null && text.enabled) {
                line.Append(" " + item.name + "='" + text.text + "'");
            } else if (item.GetComponent<ButtonControl>() != null) {
                if (IsReached(item) && TakesClick(item)) {
                    line.Append(" [" + item.name + "]");
                }
            } else if (image != null && image.enabled) {
                line.Append(" <" + item.name + ">");
            }
            CanvasLine(item, line);
        }
    }

    private static string Field() {
        List<string> parts = new List<string>();
        GameObject table = Get(Name.HOME_GROUP).activeSelf ? Get("HomeRoundTable") : Get(Name.ROUND_TABLE + Name.CLONE);
        if (table != null) {
            parts.Add(string.Format(CultureInfo.InvariantCulture, "table {0:0.#}°", table.transform.localEulerAngles.y));
            foreach (Transform member in table.transform) {
                KnightControl knight = member.GetComponent<KnightControl>();
                DiedColliderControl died = null;
                foreach (Transform part in member) {
                    died = died ?? part.GetComponent<DiedColliderControl>();
                }
                if (knight != null) {
                    parts.Add(string.Format(CultureInfo.InvariantCulture, "{0} Lv{1} exp {2:0.##}/{3:0.##}{4}", member.name, knight.GetLevel(), knight.GetExp(), knight.GetLevelUpExp(), died.IsDiedFlg() ? " dead" : ""));
                } else if (died != null) {
                    parts.Add(member.name + (died.IsDiedFlg() ? " dead" : ""));
                }
            }
        }
        foreach (string tag in new[] { Tag.ENEMY_TAG, Tag.STONE_TAG }) {
            foreach (GameObject enemy in GameObject.FindGameObjectsWithTag(tag)) {
                Slider hp = null;
                foreach (Transform part in enemy.transform) {
                    hp = hp ?? part.GetComponent<Slider>();
                }
                Vector3 p = enemy.transform.position;
                parts.Add(string.Format(CultureInfo.InvariantCulture, "{0} ({1:0.0}, {2:0.0}) hp {3:0.##}", enemy.name.Replace(Name.CLONE, ""), p.x, p.z, hp.value));
            }
        }
        return string.Join(" | ", parts);
    }
}

public static class Program {

    public static void Main() {
        Host host = new Host();
        string line;
        while ((line = Console.ReadLine()) != null) {
            string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) {
                continue;
            }
            if (words[0] == "quit") {
                return;
            }
            try {
                Run(host, words);
            } catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
                Console.WriteLine("usage: wait S | click NAME | hold NAME S | key RightArrow|LeftArrow S | show | quit");
            }
        }
    }

    private static void Run(Host host, string[] words) {
        switch (words[0]) {
            case "wait":
                host.Wait(Seconds(words[1]));
                break;
            case "click":
                if (!host.Click(words[1])) {
                    Console.WriteLine(words[1] + " cannot be clicked");
                }
                break;
            case "hold":
                if (!host.Hold(words[1], Seconds(words[2]))) {
                    Console.WriteLine(words[1] + " cannot be clicked");
                }
                break;
            case "key":
                host.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1]), Seconds(words[2]));
                break;
            case "show":
                Console.Write(host.Screen());
                break;
            default:
                throw new ArgumentException(words[0]);
        }
    }

    private static float Seconds(string word) {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }
}
