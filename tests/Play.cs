using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

// The game keeps its catalogs in static lists, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as a player does: through the scene that example/ builds, its typed commands,
/// and the stand-in's frames.
/// </summary>
public abstract class Play
{
    protected const string tips = "Ui003/Border/Tips/";
    protected GameObject root;

    /// <summary>
    /// A new scene on fresh PlayerPrefs that hold the given best stars of chapters 1, 2, ...
    /// </summary>
    protected void NewScene(params int[] savedStars)
    {
        PlayerPrefs.DeleteAll();
        for (int i = 0; i < savedStars.Length; i++)
        {
            PlayerPrefs.SetInt("chapter" + (i + 1) + "StarCount", savedStars[i]);
        }
        Restart();
    }

    /// <summary>
    /// A new scene on the PlayerPrefs as they are, as a second load in the same session.
    /// </summary>
    protected void Restart()
    {
        Engine.NewScene();
        root = Program.BuildScene();
        Engine.Step(Program.frameTime);
    }

    protected void Run(string line)
    {
        Assert.Equal("", Program.Execute(root, line));
    }

    protected bool On(string path)
    {
        return Program.Find(root, path).activeSelf;
    }

    protected string Text(string path)
    {
        return Program.Find(root, path).GetComponent<UnityEngine.UI.Text>().text;
    }

    protected static string Icon(string kind, int number)
    {
        return tips + kind + "/ScrollRect/IconContainer/Icon(Clone)#" + number;
    }

    /// <summary>
    /// Opens the category's tab and clicks its icon, which wears the item or takes it off.
    /// </summary>
    protected void Wear(string kind, int number)
    {
        Run("click " + tips + kind);
        Run("click " + Icon(kind, number));
    }

    protected void OpenChapter(int chapter)
    {
        Run("click Ui002/Panel/Button" + chapter);
        Run("wait 0.5");
    }

    protected int StarsShown(int chapter)
    {
        return Enumerable.Range(1, 3).Count(star => On("Ui002/Panel/Button" + chapter + "/star/star" + star));
    }

    protected bool Locked(int chapter)
    {
        return On("Ui002/Panel/Button" + chapter + "/reverse");
    }

    protected bool WearsUnderwear()
    {
        bool underwear = On("Woman/ToyLayer_1/Ontology/Bra");
        Assert.Equal(underwear, On("Woman/ToyLayer_1/Ontology/Underwear"));
        Assert.NotEqual(underwear, On("Woman/ToyLayer_1/Ontology/Pajamas"));
        return underwear;
    }

    /// <summary>
    /// The garment objects on Woman, in scene order.
    /// </summary>
    IEnumerable<GameObject> Garments()
    {
        Transform woman = Program.Find(root, "Woman").transform;
        return Enumerable.Range(0, woman.childCount).Select(i => woman.GetChild(i).gameObject).Where(garment => garment.name != "ToyLayer_1");
    }

    /// <summary>
    /// The garments on Woman that are worn now.
    /// </summary>
    protected string[] Worn()
    {
        return Garments().Where(garment => garment.activeSelf).Select(garment => garment.name).ToArray();
    }

    /// <summary>
    /// Puts on exactly the named garments, grades them in the open chapter and gives its stars.
    /// </summary>
    protected int Grade(int chapter, IEnumerable<string> garments)
    {
        foreach (GameObject garment in Garments())
        {
            garment.SetActive(garments.Contains(garment.name));
        }
        Program.Find(root, "Woman").GetComponent<ManagerPlayer>().StartGrade();
        ManagerMonologue managerMonologue = Program.Find(root, "Ui002").GetComponent<ManagerMonologue>();
        return (int)typeof(ManagerMonologue).GetField("chapter" + chapter + "StarCountNew").GetValue(managerMonologue);
    }

    protected static List<string> Lines(int chapter)
    {
        List<string> lines = new List<string>();
        foreach (JsonData line in JsonMapper.ToObject(Resources.Load("Monologue0" + chapter).ToString()))
        {
            lines.Add(line["Content"].ToString());
        }
        return lines;
    }
}
