using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the scripts in src/: builds each scene that they load with the objects
/// and fields they use, calls Awake, Start and Update, and hands on clicks and collisions.
/// Usage: SCENE [EVENT...], where an event is a button's method or Barrel, WoodRod, Trees, Water00
/// or Target for what the horse runs into.
/// </summary>
public static class Example
{
    static readonly Material[] mHorseMaterials = { new Material { name = "Horse1" }, new Material { name = "Horse2" } };

    public static void Main(string[] args)
    {
        Application.LoadLevel(args[0]);
        GameObject script = Load();
        foreach (string e in args.Skip(1))
        {
            if (script == null)
                return;
            Send(script, e);
            // A script that loads a scene hands on to it, as Unity would.
            if (GameObject.Find("Main Camera") == null)
                script = Load();
            if (script == null)
                return;
            script.SendMessage("Update");
            Print();
        }
    }

    // Builds and starts the loaded scene; returns the object that its script sits on, or null for a
    // scene that holds no script of this project.
    public static GameObject Load()
    {
        string scene = Application.loadedLevelName;
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<AudioSource>();
        AudioScript audio = camera.AddComponent<AudioScript>();
        audio.Music = new AudioClip { name = scene + " music" };
        audio.ButtonClick = new AudioClip { name = "Click" };
        audio.Effects = Enumerable.Range(0, 17).Select(i => new AudioClip { name = "Effect" + i }).ToArray();
        GameObject script = Build(scene);
        if (script == null)
        {
            Console.WriteLine(scene + " holds no script of this project; the run ends");
            return null;
        }
        // Awake runs on every script of the scene before any Start, as in Unity.
        camera.SendMessage("Awake");
        script.SendMessage("Awake");
        camera.SendMessage("Start");
        script.SendMessage("Start");
        // The splash loads the menu from its Start.
        if (GameObject.Find("Main Camera") == null)
            return Load();
        Print();
        return script;
    }

    static GameObject Build(string scene)
    {
        switch (scene)
        {
            case "LoadingScene":
                return new GameObject("Splash").AddComponent<LoadingScene>().gameObject;
            case "MainMenuScene":
                return new GameObject("Menu").AddComponent<ButtonsHandling>().gameObject;
            case "LevelSelection":
                LevelSelection selection = new GameObject("LevelSelection").AddComponent<LevelSelection>();
                selection.LevelButtons = Enumerable.Range(1, StaticVariables.MaxLevels).Select(i => new GameObject("Level" + i).AddComponent<Button>().gameObject).ToArray();
                selection.Locks = Enumerable.Range(1, StaticVariables.MaxLevels).Select(i => new GameObject("Lock" + i)).ToArray();
                selection.loadingIMG = Panel("Loading", false);
                return selection.gameObject;
            case "Levels":
                HorseDistruction horse = Horse().AddComponent<HorseDistruction>();
                horse.HorseMaterial = mHorseMaterials;
                horse.ObjSuccess = Panel("Success", false);
                horse.objFail = Panel("Fail", false);
                horse.pauseScreen = Panel("Pause", false);
                horse.Controls = Panel("Controls", true);
                horse.healthbar = new GameObject("HealthBar").AddComponent<Image>();
                new GameObject("StartAppCaller").AddComponent<StartAppShowScript>();
                return horse.gameObject;
            case "FreeMode":
                FreeModeScene ride = Horse().AddComponent<FreeModeScene>();
                ride.HorseMaterial = mHorseMaterials;
                ride.objfail = Panel("Fail", false);
                ride.pauseScreen = Panel("Pause", false);
                ride.Controls = Panel("Controls", true);
                return ride.gameObject;
            default:
                return null;
        }
    }

    static GameObject Horse()
    {
        GameObject horse = new GameObject("Horse");
        new GameObject("Body").AddComponent<Renderer>().transform.SetParent(horse.transform);
        return horse;
    }

    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }

    static void Send(GameObject script, string e)
    {
        switch (e)
        {
            case "Barrel":
            case "WoodRod":
            case "Trees":
            case "Water00":
                GameObject obstacle = new GameObject(e) { tag = e };
                obstacle.AddComponent<Rigidbody>().isKinematic = true;
                script.SendMessage("OnCollisionEnter", new Collision { gameObject = obstacle });
                break;
            case "Target":
                script.SendMessage("OnTriggerEnter", new GameObject(e) { tag = e }.AddComponent<Collider>());
                break;
            default:
                script.SendMessage(e);
                break;
        }
    }

    // One line of what the scripts changed; Find sees only the objects that show.
    static void Print()
    {
        string[] panels = { "Controls", "Pause", "Fail", "Success", "Loading" };
        string line = $"{Application.loadedLevelName}: timeScale {Time.timeScale}, shows [{Shown(panels)}]";
        Image bar = GameObject.Find("HealthBar")?.GetComponent<Image>();
        if (bar != null)
            line += $", health {bar.fillAmount:0.0}, Count {StaticVariables.Count}, GameFail {StaticVariables.GameFail}, TargetPoint {StaticVariables.TargetPoint}";
        GameObject horse = GameObject.Find("Horse");
        if (horse != null)
            line += ", material " + horse.transform.GetChild(0).GetComponent<Renderer>().material.name;
        if (GameObject.Find("Level1") != null)
        {
            var levels = Enumerable.Range(1, StaticVariables.MaxLevels);
            line += $", UnlockedLevels {PlayerPrefs.GetInt("UnlockedLevels")}, SelectedLevel {PlayerPrefs.GetInt("SelectedLevel")}"
                + $", buttons enabled [{string.Join(" ", levels.Where(i => GameObject.Find("Level" + i).GetComponent<Button>().enabled))}]"
                + $", locks shown [{string.Join(" ", levels.Where(i => GameObject.Find("Lock" + i) != null))}]";
        }
        Console.WriteLine(line);
    }

    static string Shown(string[] names) => string.Join(" ", names.Where(n => GameObject.Find(n) != null));
}
