// The host's part: plays the scenes from Loading on, clicks what a player clicks and prints what
// the scripts did. Start: dotnet run --project example -- SCENE [key=value ...]
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        // Each argument after the scene name is split at its first '=' only, so a value may itself
        // contain '='. For example, "careerLevelID=3" becomes the int 3 and "exit=pause" becomes a
        // string.
        foreach (string[] pair in args.Skip(1).Select(a => a.Split('=', 2)))
        {
            // Values that parse as an int are stored as ints and anything else as a string, so
            // "1.5" is stored as the string "1.5", never as a float.
            if (int.TryParse(pair[1], out int number)) PlayerPrefs.SetInt(pair[0], number);
            else PlayerPrefs.SetString(pair[0], pair[1]);
        }
        // The screen size can come from the screenWidth and screenHeight keys given on the command
        // line; with no such key, the current size is kept.
        Screen.width = PlayerPrefs.GetInt("screenWidth", Screen.width);
        Screen.height = PlayerPrefs.GetInt("screenHeight", Screen.height);
        // With no arguments the run stops after Loading. Otherwise the first argument names the
        // scene to reach.
        Run(args.Length > 0 ? args[0] : "Loading", true);
    }

    /// <summary>Starts at Loading like the game, opens the scene and does a player's clicks there.</summary>
    public static void Run(string scene, bool print = false)
    {
        // Every run begins at Loading, whatever the target scene is, because the later scenes are
        // reached from what Loading starts.
        Host.Play("Loading");
        if (print) Show("Loading played");
        // Frames are stepped while the host's scene-load count is still one, so the loop ends once
        // Loading has started the next scene. The cap of 2000 frames ends the wait if that never
        // happens.
        while (Host.SceneLoads == 1 && Host.Frame < 2000)
        {
            Host.Step();
            GameObject mask = GameObject.Find("Mask");
            // The mask's x is printed on every 25th frame only, so the loading bar's progress
            // shows without a line per frame.
            if (print && mask != null && Host.Frame % 25 == 0) Console.WriteLine($"frame {Host.Frame}: mask x {mask.transform.localPosition.x:0.##}");
        }
        if (print) Console.WriteLine($"frame {Host.Frame}: {(GameObject.Find("Mask") is GameObject last ? $"mask x {last.transform.localPosition.x:0.##}, " : "")}then {Host.ActiveScene} loads");
        Host.Step();
        if (print) Show("Menu-c# opened");
        // The menu is left through its own Play click. Any other scene except Loading is loaded
        // directly and then followed until it has opened.
        if (scene == "Menu-c#") Menu(print);
        else if (scene != "Loading")
        {
            UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
            Follow(print);
        }
        // Book and Game run after the scene was opened above. Book can go on into Game itself,
        // through the lock page.
        if (scene == "Book") Book(print);
        if (scene == "Game-c#") Game(print);
    }

    /// <summary>Follows the scene change that a click started.</summary>
    static void Follow(bool print)
    {
        // Waits for the pending load, then 30 more frames so the new scene's scripts have run
        // before anything is printed.
        Host.StepUntilLoad();
        Host.Step(30);
        if (print) Show(Host.ActiveScene + " opened");
    }

    static void Menu(bool print)
    {
        Host.Step(60);
        if (print) Show("a second of the menu");
        // These three calls do what ticking the matching inspector boxes would do. The private
        // field and method are found by name, so a rename makes GetField or GetMethod return null
        // and the call then throws.
        Object.FindObjectOfType<Scaler>().update = true;
        typeof(GlobalVariables).GetField("_updateSymbolicLinks", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Object.FindObjectOfType<GlobalVariables>(), true);
        typeof(CFX_InspectorHelp).GetMethod("Unlock", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Object.FindObjectOfType<CFX_InspectorHelp>(), null);
        // SetTexture comes before the step and before BuyThis, so the item is priced and shown
        // before it is bought.
        Object.FindObjectOfType<ShopItemProperties>().SetTexture();
        Host.Step(2);
        if (print) Show("inspector ticks: Scaler update, shop path refresh, help unlock; shop item priced");
        Object.FindObjectOfType<ShopItemProperties>().BuyThis();
        Object.FindObjectOfType<click>().Click("LevelSelection-c#");
        Host.Step();
        if (print) Show("shop item bought; Play clicked: Click(\"LevelSelection-c#\")");
        Follow(print);
    }

    static void Book(bool print)
    {
        var book = GameObject.FindGameObjectWithTag("book").GetComponent<Book>();
        Transform arrows = GameObject.Find("Arrows").transform;
        // Child 0 is LeftButton and child 1 is RightButton, in the order Scenes.BookScene creates
        // them.
        GameObject left = arrows.GetChild(0).gameObject, right = arrows.GetChild(1).gameObject;
        // Each pass presses right once after two frames' worth of time (2/60 s), then again while
        // the arrows are still blocked, then waits two seconds. The loop ends when currentPage
        // reaches maxPage.
        while (book.currentPage < book.maxPage)
        {
            Press(right, 2f / 60, "RightButton clicked", print);
            Press(right, 2f, "RightButton clicked again while blocked, then two seconds", print);
        }
        Press(left, 2f, "LeftButton clicked", print);
        Press(right, 2f, "RightButton clicked", print);
        LockPageClick lockPage = Object.FindObjectOfType<LockPageClick>();
        // A book with no lock page ends the run here. Otherwise its button leads into the game
        // scene.
        if (lockPage == null) return;
        lockPage.TaskOnClick();
        Host.Step();
        if (print) Show("LockPage button clicked");
        Follow(print);
        Game(print);
    }

    static void Press(GameObject button, float seconds, string step, bool print)
    {
        Host.Click(button);
        Host.StepSeconds(seconds);
        if (print) Show(step);
    }

    static void Game(bool print)
    {
        var orders = Object.FindObjectOfType<GenerateProduct>();
        orders.createOrder();
        // makeOrder runs only when the stored tutorial flag is 1; the level ID is read from
        // careerLevelID.
        if (PlayerPrefs.GetInt("carrerIsTutorial") == 1) orders.makeOrder(PlayerPrefs.GetInt("careerLevelID"));
        orders.drinkLoad();
        var bubble = Object.FindObjectOfType<bubbleController>();
        // The bubble is pinned to Customer-0, and its angry level is set before ChangeState so
        // that the state change reads it.
        bubble.customer = GameObject.Find("Customer-0").transform;
        bubble.angryLevel = 2;
        bubble.ChangeState();
        Object.FindObjectOfType<TextMeshController>().start();
        Host.Step();
        if (print) Show("createOrder, makeOrder on a tutorial level, drinkLoad; bubble angry; money text started");
        Host.StepSeconds(2.5f);
        if (print) Show("two and a half seconds later");
        Host.Click(GameObject.Find("Outside"));
        Host.Click(GameObject.Find("Close"));
        Host.Step();
        if (print) Show("pause table's outside clicked; recipe popup closed");
        // NextLevel gets a LevelData built afresh from the level settings by Scenes.Levels.
        GameObject.Find("EndGame").GetComponent<click>().NextLevel(Scenes.Levels());
        Host.Step();
        if (print) Show("NextLevel clicked");
        Follow(print);
        // Only a run still in Game-c# goes on to open the book. With the key exit set to "pause"
        // the pause table's BookBtn is clicked, otherwise the win screen's OpenBook.
        if (Host.ActiveScene != "Game-c#") return;
        Host.Click(GameObject.Find(PlayerPrefs.GetString("exit") == "pause" ? "BookBtn" : "OpenBook"));
        Follow(print);
    }

    /// <summary>Prints the object tree, the PlayerPrefs and what was drawn.</summary>
    public static void Show(string step)
    {
        Console.WriteLine($"== {step} (scene {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}, frame {Host.Frame}) ==");
        foreach (GameObject root in Host.Roots()) Print(root.transform, 1);
        Console.WriteLine("  PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.OrderBy(p => p.Key).Select(p => p.Key + "=" + p.Value)));
        // targetFrameRate is printed only when it differs from -1, so it shows up only once a
        // script has set it.
        if (Application.targetFrameRate != -1) Console.WriteLine("  targetFrameRate " + Application.targetFrameRate);
        foreach (var label in GUI.drawn) Console.WriteLine($"  GUI.Label \"{label.text}\" size {label.style.fontSize} color {label.style.normal.textColor}");
    }

    static void Print(Transform t, int depth)
    {
        GameObject g = t.gameObject;
        // Indentation is two spaces per depth level; roots are printed at depth 1.
        var line = new System.Text.StringBuilder(new string(' ', depth * 2) + g.name);
        if (!g.activeSelf) line.Append(" (inactive)");
        if (g.tag != "Untagged") line.Append(" tag=" + g.tag);
        if (t.localPosition.x != 0 || t.localPosition.y != 0 || t.localPosition.z != 0) line.Append(" at " + t.localPosition);
        // Only x and y are compared with 1 here, so a change to z scale alone is not printed.
        if (t.localScale.x != 1 || t.localScale.y != 1) line.Append(" scale " + t.localScale);
        if (t.eulerAngles.x != 0 || t.eulerAngles.y != 0 || t.eulerAngles.z != 0) line.Append(" rotated " + t.eulerAngles);
        // Skip(1) drops the first component, the Transform, whose values are already printed
        // above.
        foreach (Component c in g.GetComponents<Component>().Skip(1)) line.Append(" | " + Describe(c));
        Console.WriteLine(line);
        foreach (Transform child in t) Print(child, depth + 1);
    }

    static string Describe(Component c)
    {
        // The arms are tried in order, so SpriteRenderer must come before Renderer, which would
        // otherwise match it. Components with no arm fall through to their public fields.
        string text = c switch
        {
            SpriteRenderer s => $"sprite={Name(s.sprite)}{Order(s)}" + (s.color.r != 1 ? " color " + s.color : ""),
            Renderer r => (r.material == null ? "" : $"mat={r.material.name}{{{string.Join(", ", r.material.TextureNames)}}}{Scale(r.material)}") + Order(r),
            Image i => "sprite=" + Name(i.sprite),
            RawImage i => "texture=" + Name(i.texture),
            Text x => Quote(x.text),
            TextMeshProUGUI x => Quote(x.text),
            TextMesh x => Quote(x.text) + (x.color.g != 1 ? " color " + x.color : ""),
            TextMeshPro x => Quote(x.text) + $" face {x.faceColor} outline {x.outlineColor}",
            Collider x => x.enabled ? "" : "off",
            Camera x => "orthographicSize " + x.orthographicSize.ToString("0.##"),
            AudioSource a => a.isPlaying ? "playing " + a.clip.name : "",
            Transform or Button => "",
            _ => Fields(c),
        };
        // A disabled Behaviour or Renderer gets " off" after its type name. For example, a
        // disabled HeartBeatAnimationEffect prints as "HeartBeatAnimationEffect off speed=6
        // size=0.1".
        bool off = c is Behaviour b && !b.enabled || c is Renderer { enabled: false };
        return c.GetType().Name + (off ? " off" : "") + (text == "" ? "" : " " + text);
    }

    /// <summary>
    /// Appends each scale entry's value, then each offset entry's value.
    /// </summary>
    static string Scale(Material m) => string.Concat(m.scales.Select(s => $" scale {s.Value}").Concat(m.offsets.Select(o => $" offset {o.Value}")));
    /// <summary>
    /// Carriage returns are dropped and line feeds become a literal \n, so multiline text stays on
    /// one output line.
    /// </summary>
    static string Quote(string text) => "\"" + text.Replace("\r", "").Replace("\n", "\\n") + "\"";
    static string Order(Renderer r) => r.sortingOrder == 0 ? "" : " order " + r.sortingOrder;
    static string Name(UnityEngine.Object o) => o == null ? "null" : o.name;

    /// <summary>A script's public values, its materials and textures by name.</summary>
    static string Fields(object c) => string.Join(" ", c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
        .Select(f => (f.Name, Value: Format(f.GetValue(c)))).Where(f => f.Value != null).Select(f => f.Name + "=" + f.Value));

    /// <summary>
    /// A null result means the field is left out of the line. GameObject and Transform fields are
    /// dropped, but GameObjects inside a list are named. Any other class value is expanded
    /// recursively into its public fields inside braces.
    /// </summary>
    static string Format(object value) => value switch
    {
        null or GameObject or Transform => null,
        string s => s == "" ? null : s,
        Material m => m.name != "" ? m.name : Name(m.mainTexture),
        UnityEngine.Object o => o.name,
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(e => e is GameObject o ? o.name : Format(e) ?? "null")) + "]",
        _ when value.GetType().IsClass => "{" + Fields(value) + "}",
        _ => value.ToString(),
    };
}
