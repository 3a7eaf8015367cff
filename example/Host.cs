// The start: does Unity's part for the game's scripts and no more. It builds the start scene in
// code, as the scene file would hold it, runs frames and presses the buttons typed on its input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host
{
    public static MediationADS ads;
    static readonly Dictionary<string, UIButton> buttons = new Dictionary<string, UIButton>();
    static readonly FieldInfo[] uiFields = typeof(UIManager).GetFields(BindingFlags.Public | BindingFlags.Instance);

    static void Main()
    {
        Start();
        Console.WriteLine(View());
        for (string line; !Engine.quitting && (line = Console.ReadLine()) != null;)
        {
            Run(line);
            Console.WriteLine(View());
        }
    }

    // Gives the build list, loads the start scene and wakes it.
    public static void Start()
    {
        Engine.scenes = Enumerable.Range(0, 31).Select(n => n == 0 ? "StartScene" : "Level" + n).ToList();
        Engine.onLoad = index => { if (index == 0) Build(); };
        Application.LoadLevel(0);
        Engine.Frame();
    }

    // Drops the old objects and builds the start scene; it wakes on the next frame.
    static void Build()
    {
        Engine.Clear();
        buttons.Clear();

        var ui = new GameObject("UI Root").AddComponent<UIManager>();
        ui.Levels = Enumerable.Range(1, 30).Select(n =>
        {
            var level = Button("Level" + n);
            Child(level, "Number");
            level.AddComponent<LevelEditor>().levelLock = Child(level, "Lock");
            return level;
        }).ToArray();
        ui.minScore = Enumerable.Range(0, 30).Select(i => 400 + 100 * i).ToArray();
        ui.coinsPerLevel = Enumerable.Range(0, 30).Select(i => 10 + 5 * i).ToArray();
        ui.Bikes = Enumerable.Range(0, 3).Select(i => new GameObject("Bike" + (i + 1)).transform).ToList();
        for (int i = 0; i < 3; i++) ui.Bikes[i].localPosition = new Vector3(-1000 * i, 0, 0);
        ui.newBikePos = new Vector3(0, 2, 0);
        Fill(ui);

        Tween(ui.homePanel, Vector3.zero, new Vector3(-1500, 0, 0), 0);
        Tween(ui.levelPanel, new Vector3(1500, 0, 0), Vector3.zero, 0);
        Tween(ui.play, new Vector3(-1000, 100, 0), new Vector3(0, 100, 0), 1);
        Tween(ui.settings, new Vector3(-1000, 0, 0), Vector3.zero, 1);
        Tween(ui.upgrades, new Vector3(-1000, -100, 0), new Vector3(0, -100, 0), 1);
        ui.levelScrollView.gameObject.AddComponent<SpringPanel>();
        Child(ui.instructionPanel.gameObject, "Controls");
        Child(ui.instructionPanel.gameObject, "Help").SetActive(false);
        Button("ON");
        Button("OFF");
        foreach (var panel in new[] { ui.levelPanel, ui.loadingpanel, ui.inGamePlayPanel, ui.pausePanel, ui.gameOverPanel, ui.fadepanel, ui.bikeSelectionPanel, ui.instructionPanel })
            panel.gameObject.SetActive(false);
        ui.setting.SetActive(false);
        ui.levelCompletePanel.alpha = 0;
        ui.fadepanel.alpha = 0;

        var complete = ui.levelCompletePanel.gameObject.AddComponent<LevelComplete>();
        complete.stars = Enumerable.Range(1, 3).Select(n =>
        {
            var star = new GameObject("Star" + n);
            var shine = Child(star, "Shine");
            shine.SetActive(false);
            shine.transform.localScale = Vector3.zero;
            var grow = shine.AddComponent<TweenScale>();
            grow.to = Vector3.one;
            grow.duration = 0.5f;
            return star;
        }).ToArray();
        Fill(complete);
        Fill(new GameObject("Sound").AddComponent<SoundManger>());
        var bike = new GameObject("Bike").AddComponent<BikeController>();
        bike.transform.localPosition = new Vector3(250, 0, 0);
        Fill(bike);
        new GameObject("GameManager").AddComponent<GameManager>();
        ads = new GameObject("Ads").AddComponent<MediationADS>();
    }

    static GameObject Button(string name)
    {
        var button = new GameObject(name);
        buttons[name] = button.AddComponent<UIButton>();
        return button;
    }

    static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    static void Tween(Component target, Vector3 from, Vector3 to, float factor)
    {
        var tween = target.gameObject.AddComponent<TweenPosition>();
        tween.from = from;
        tween.to = to;
        tween.tweenFactor = factor;
        target.transform.localPosition = Vector3.Lerp(from, to, factor);
    }

    // Gives each empty object field a new object named after the field, as the scene's inspector would.
    static void Fill(Component owner)
    {
        foreach (var field in owner.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(owner) != null) continue;
            if (field.FieldType == typeof(GameObject)) field.SetValue(owner, new GameObject(field.Name));
            else if (field.FieldType == typeof(Transform)) field.SetValue(owner, new GameObject(field.Name).transform);
            else if (field.FieldType.IsSubclassOf(typeof(Component))) field.SetValue(owner, new GameObject(field.Name).AddComponent(field.FieldType));
        }
    }

    // One command, then a frame: a public method of UIManager or MediationADS, with the pressed
    // button's name where it reads UIButton.current; "Escape"; "wait S"; "score N".
    public static void Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        int frames = 1;
        switch (words.FirstOrDefault())
        {
            case null: break;
            case "Escape": Engine.keyDown = KeyCode.Escape; break;
            case "wait": frames = (int)(float.Parse(words[1], CultureInfo.InvariantCulture) * 60); break;
            case "score": BikeController.score = int.Parse(words[1]); break;
            default: Press(words); break;
        }
        for (int i = 0; i < frames && !Engine.quitting; i++) Engine.Frame();
    }

    static void Press(string[] words)
    {
        const BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
        var method = typeof(UIManager).GetMethod(words[0], declared) ?? typeof(MediationADS).GetMethod(words[0], declared);
        if (method == null)
            Console.WriteLine("No such command: " + words[0]);
        else if (words.Length > 1 && !buttons.TryGetValue(words[1], out UIButton.current))
            Console.WriteLine("No button named " + words[1]);
        else
            method.Invoke(method.DeclaringType == typeof(UIManager) ? UIManager.instance : ads, null);
    }

    // What a player would see: the panels shown, what is hidden, the labels, the open levels, the stars.
    public static string View()
    {
        var ui = UIManager.instance;
        string Names(Func<object, bool> pick) => string.Join(" ", uiFields.Where(f => pick(f.GetValue(ui))).Select(f => f.Name));
        string X(Transform t) => t.localPosition.x.ToString("0", CultureInfo.InvariantCulture);
        var shine = LevelComplete.instance.stars.Select(s => s.transform.GetChild(0));
        return "panels: " + Names(v => v is UIPanel p && p.gameObject.activeSelf && p.alpha > 0)
            + "\nhidden: " + Names(v => v is GameObject g && !g.activeSelf || v is Transform t && !t.gameObject.activeSelf)
            + "\nlabels: " + string.Join(" ", uiFields.Where(f => f.FieldType == typeof(UILabel)).Select(f => f.Name + "=\"" + ((UILabel)f.GetValue(ui)).text + "\""))
            + " levelCompleteScore=\"" + LevelComplete.instance.score.text + "\""
            + "\nopen: " + string.Join(" ", ui.Levels.Where(l => !l.GetComponent<LevelEditor>().levelLock.activeSelf).Select(l => l.name))
            + "\nstars: " + shine.Count(s => s.gameObject.activeSelf && s.localScale.x > 0)
            + "  sound: " + PlayerPrefs.GetString("SOUND") + "  time scale: " + Time.timeScale
            + "\nx: " + string.Join(" ", new[] { "homePanel", "levelPanel", "play", "settings", "upgrades", "levelScrollView" }
                .Select(n => n + "=" + X(((Component)typeof(UIManager).GetField(n).GetValue(ui)).transform)))
            + " bikes=" + string.Join(",", ui.Bikes.Select(X));
    }
}
