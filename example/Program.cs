/*
 * Hosts the game in a console. BuildScene makes the GameObject tree that the game's scripts look
 * up, and one frame is stepped so active behaviours run Start. After that, each line from standard
 * input goes to Execute and its text is printed. Execute resolves paths with Find, prints subtrees
 * with Show or clicks through Engine.Click, then advances frames of frameTime. The loop ends at
 * end of input, at a "quit" line, or after Application.quitting fires during a command.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using LitJson;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does Unity's part for the game: builds its scene in code, runs the frames and takes typed
/// commands for clicks, one a line: click PATH, wait SECONDS, show [PATH], quit.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame advances game time by exactly this step, so "wait 1" runs 30 frames and every
    /// Update sees deltaTime = 1/30.
    /// </summary>
    public const float frameTime = 1f / 30f;

    static readonly string[] kinds = { "Hair", "Makeup", "Coat", "Shirt", "Bottoms", "Socks", "Shoes", "Hat", "Necklace", "Handheld" };

    public static void Main()
    {
        bool quit = false;
        // Application.Quit only raises this event here, so the flag is what ends the loop; it is
        // checked after the quitting command's output has been printed.
        Application.quitting += () => quit = true;
        GameObject root = BuildScene();
        // This frame runs Start on every active behaviour, where ControllerQuit, for one, adds its
        // button listeners; a click before it would reach no listener.
        Engine.Step(frameTime);
        string line;
        while (!quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            Console.Write(Execute(root, line));
        }
    }

    /// <summary>
    /// Runs one command, then frames (one, or as many as a wait takes); returns what it prints.
    /// </summary>
    public static string Execute(GameObject root, string line)
    {
        // Only the first space splits, so later spaces stay in the argument; a blank line leaves
        // words[0] empty, prints nothing and still steps one frame.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        string output = "";
        int frames = 1;
        if (words[0] == "wait")
        {
            float seconds;
            if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
            {
                // Worked case: 0.05 seconds gives 1.5, rounded up to 2 frames; the 0.001 taken off
                // keeps a quotient that float rounding lifts just past a whole number from adding
                // a frame; 0 or a negative number gives no frames.
                frames = (int)Math.Ceiling(seconds / frameTime - 0.001f);
            }
            else
            {
                output = "wait needs a number of seconds\n";
            }
        }
        else if (words[0] == "click" || words[0] == "show")
        {
            // An empty argument resolves to the root, so a bare "show" prints the whole active
            // tree.
            GameObject target = Find(root, argument);
            if (target == null)
            {
                output = "no object at " + argument + "\n";
            }
            else if (!target.activeInHierarchy)
            {
                output = argument + " is not active\n";
            }
            else if (words[0] == "show")
            {
                output = Show(target.transform, "");
            }
            else if (!Engine.Click(target))
            {
                output = argument + " has no Button or Toggle\n";
            }
        }
        else if (words[0] != "")
        {
            output = "unknown command " + words[0] + " (click PATH, wait SECONDS, show [PATH], quit)\n";
        }
        // Every command, including a failed or unknown one, steps its frames after its output was
        // fixed, so "show" reports the state left by earlier commands.
        for (int i = 0; i < frames; i++)
        {
            Engine.Step(frameTime);
        }
        return output;
    }

    /// <summary>
    /// Finds an object by a slash-separated path from the root; "Name#N" picks the N-th child of
    /// that name. Null when absent.
    /// </summary>
    public static GameObject Find(GameObject root, string path)
    {
        Transform found = root.transform;
        foreach (string part in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] nameAndIndex = part.Split('#');
            int index;
            // Without a readable number after #, the first child of that name is taken. Icon#2
            // counts 2 down to 1 and then 0 over the children named Icon and picks the second;
            // Icon#0 or a negative index never reaches 0, so the path is absent.
            if (nameAndIndex.Length < 2 || !int.TryParse(nameAndIndex[1], out index))
            {
                index = 1;
            }
            Transform next = null;
            for (int i = 0; i < found.childCount && next == null; i++)
            {
                if (found.GetChild(i).name == nameAndIndex[0] && --index == 0)
                {
                    next = found.GetChild(i);
                }
            }
            if (next == null)
            {
                return null;
            }
            found = next;
        }
        return found.gameObject;
    }

    /// <summary>
    /// Prints one line per object active in itself, indented two spaces per level, then recurses;
    /// an inactive object hides its whole subtree. A line adds the Text in quotes with line breaks
    /// as \n, the sprite name in brackets, the Toggle state and the x scale when x or y differs
    /// from 1.
    /// </summary>
    static string Show(Transform transform, string indent)
    {
        if (!transform.gameObject.activeSelf)
        {
            return "";
        }
        string line = indent + transform.name;
        Text text = transform.GetComponent<Text>();
        Image image = transform.GetComponent<Image>();
        Toggle toggle = transform.GetComponent<Toggle>();
        if (text != null)
        {
            line += " \"" + (text.text ?? "").Replace("\n", "\\n") + "\"";
        }
        if (image != null && image.sprite != null)
        {
            line += " [" + image.sprite.name + "]";
        }
        if (toggle != null)
        {
            line += toggle.isOn ? " (on)" : " (off)";
        }
        if (transform.localScale.x != 1f || transform.localScale.y != 1f)
        {
            line += " scale " + transform.localScale.x.ToString("0.##", CultureInfo.InvariantCulture);
        }
        line += "\n";
        for (int i = 0; i < transform.childCount; i++)
        {
            line += Show(transform.GetChild(i), indent + "  ");
        }
        return line;
    }

    /// <summary>
    /// Builds the scene the scripts look up (shared/scene.md), with the values Unity's Inspector
    /// would give; the garment objects are named from MatchTable.
    /// </summary>
    public static GameObject BuildScene()
    {
        GameObject root = new GameObject("Canvas");
        root.AddComponent<ControllerQuit>();

        GameObject woman = Add(root, "Woman");
        ManagerPlayer player = woman.AddComponent<ManagerPlayer>();
        foreach (string part in new[] { "Hand", "Pajamas", "Bra", "Underwear" })
        {
            Add(woman, "ToyLayer_1/Ontology/" + part, part == "Hand" || part == "Pajamas");
        }
        // Keys are MatchTable column names for Hair rows and Sort values for the others. The
        // values are the player's own list fields, so each Add below fills ManagerPlayer directly.
        // A Sort missing here throws KeyNotFoundException.
        Dictionary<string, List<GameObject>> lists = new Dictionary<string, List<GameObject>>
        {
            { "Bang", player.bangList }, { "HairBefore", player.hairBeforeList }, { "HairBehind", player.hairBehindList },
            { "FaceWings", player.makeupList }, { "Coat", player.coatList }, { "Shirt", player.shirtList },
            { "Bottoms", player.bottomsList }, { "Socks", player.socksList }, { "Shoes", player.shoesList },
            { "Hat", player.hatList }, { "Necklace", player.necklaceList }, { "Handheld", player.handheldList }
        };
        foreach (JsonData row in JsonMapper.ToObject(Resources.Load("MatchTable").ToString()))
        {
            string sort = row["Sort"].ToString();
            foreach (string column in sort == "Hair" ? new[] { "Bang", "HairBefore", "HairBehind" } : new[] { "Resource" })
            {
                string garment = row[column].ToString();
                // A Hair row adds three objects, one per column, and only hair whose name starts
                // with w10008_ starts shown. Add reuses a child of the same name, so a name listed
                // twice becomes one object that sits in the lists twice and keeps the activity of
                // its last row.
                lists[sort == "Hair" ? column : sort].Add(Add(woman, garment, sort == "Hair" && garment.StartsWith("w10008_")));
            }
        }

        GameObject ui004 = Add(root, "Ui004");
        ui004.AddComponent<ControllerGrade>();
        Add(ui004, "Button/Start").AddComponent<SkeletonGraphic>();
        Add(ui004, "Button/Button_no", false).AddComponent<Button>();
        Add(ui004, "Button/Button_ok", false).AddComponent<Button>();
        Add(ui004, "ImageMap").AddComponent<Image>();

        GameObject ui003 = Add(root, "Ui003");
        ui003.AddComponent<ManagerMatch>();
        Add(ui003, "Title/Text").AddComponent<Text>();
        foreach (string name in new[] { "Exit", "Task", "Button" })
        {
            Add(ui003, name).AddComponent<Button>();
        }
        GameObject tips = Add(ui003, "Border/Tips");
        ToggleGroup tabGroup = tips.AddComponent<ToggleGroup>();
        tips.AddComponent<ManagerToggleGroup>();
        // Each kind gets a tab Toggle in the shared tabGroup and a hidden ScrollRect that the
        // tab's onValueChanged switches. Inside it sits one hidden Icon, in a group that lets
        // every icon be off.
        foreach (string kind in kinds)
        {
            GameObject tab = Add(tips, kind);
            Toggle tabToggle = tab.AddComponent<Toggle>();
            tabToggle.group = tabGroup;
            ManagerScroll scroll = tab.AddComponent<ManagerScroll>();
            scroll.scrollRect = Add(tab, "ScrollRect", false);
            tabToggle.onValueChanged.AddListener(scroll.isDisplayScroll);
            GameObject container = Add(scroll.scrollRect, "IconContainer");
            ToggleGroup iconGroup = container.AddComponent<ToggleGroup>();
            iconGroup.allowSwitchOff = true;
            GameObject icon = Add(container, "Icon", false);
            icon.AddComponent<Image>();
            icon.AddComponent<Toggle>().group = iconGroup;
            // The icon script is found by name, kind plus "Icon", in ManagerPlayer's assembly;
            // with no such class, GetType gives null and AddComponent throws. The next line needs
            // a field named managerPlayer on that class.
            Component iconScript = icon.AddComponent(typeof(ManagerPlayer).Assembly.GetType(kind + "Icon"));
            iconScript.GetType().GetField("managerPlayer").SetValue(iconScript, player);
            Add(icon, "Text").AddComponent<Text>();
            Add(icon, "Image", false);
        }

        Add(root, "BgMonolog");
        GameObject layerMonolog = Add(root, "LayerMonolog");
        layerMonolog.AddComponent<Button>();
        layerMonolog.AddComponent<ControllerMonologue>();
        Add(layerMonolog, "ButtonSkip").AddComponent<Button>();
        GameObject monologueText = Add(layerMonolog, "Image/Text");
        monologueText.AddComponent<Text>();
        monologueText.AddComponent<TypewriterEffect>();

        // DialogTask is made hidden here, and the later paths through it reuse it without changing
        // its activity. Its text and close button are active inside a hidden dialog, as are
        // DialogQuit's buttons below.
        Add(root, "LayerDialog/DialogTask", false).AddComponent<Button>();
        Add(root, "LayerDialog/DialogTask/Image/Text").AddComponent<Text>();
        Add(root, "LayerDialog/DialogTask/Image/ButtonClose").AddComponent<Button>();
        Add(root, "LayerDialog/DialogTip", false).AddComponent<Button>();
        Add(root, "LayerDialog/DialogTip/Image/Button").AddComponent<Button>();

        GameObject ui002 = Add(root, "Ui002");
        ui002.AddComponent<ManagerMonologue>();
        ui002.AddComponent<Image>();
        for (int chapter = 1; chapter <= 9; chapter++)
        {
            string button = "Panel/Button" + chapter;
            Add(ui002, button).AddComponent<Button>();
            for (int star = 1; star <= 3; star++)
            {
                Add(ui002, button + "/star/star" + star, false);
            }
            if (chapter > 1)
            {
                Add(ui002, button + "/reverse");
            }
        }
        Add(ui002, "Photo").AddComponent<Button>();
        Add(ui002, "Exit").AddComponent<Button>();
        Add(ui002, "Button", false).AddComponent<Button>();
        Add(ui002, "Image1/Image1/starnum").AddComponent<Text>();

        Add(root, "Photo", false);
        Add(root, "DialogQuit", false);
        Add(root, "DialogQuit/Image/ButtonOk").AddComponent<Button>();
        Add(root, "DialogQuit/Image/ButtonClose").AddComponent<Button>();
        return root;
    }

    /// <summary>
    /// The object at path under parent, made where missing; the last one is set active or not.
    /// </summary>
    static GameObject Add(GameObject parent, string path, bool active = true)
    {
        // Walks the path one name at a time, creating each missing object. Objects already there
        // keep their activity, and only the last is set, so the same path twice returns the same
        // object.
        Transform transform = parent.transform;
        foreach (string name in path.Split('/'))
        {
            Transform child = transform.Find(name);
            if (child == null)
            {
                child = new GameObject(name).transform;
                child.SetParent(transform);
            }
            transform = child;
        }
        transform.gameObject.SetActive(active);
        return transform.gameObject;
    }
}
