/*
 * Drives each player-facing job through typed click and wait commands on the built scene, then
 * reads back what a player would see: active objects, texts, sprites, scales and the saved star
 * keys in PlayerPrefs. Every test starts with NewScene, which clears PlayerPrefs and rebuilds the
 * scene, so no saved state passes from one test to the next. The inherited helpers turn chapter
 * numbers, category names and icon numbers into scene paths. Most clicks are followed by a wait of
 * 0.3 seconds or more, so that pop-up and shrink animations finish before scale or activity is
 * read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// One short test for each job of shared/jobs.md, played through the scene of example/.
/// </summary>
public class JobTests : Play
{
    /// <summary>
    /// The typewriter writes its monologue text into this Text.
    /// </summary>
    const string monolog = "LayerMonolog/Image/Text";
    const string starnum = "Ui002/Image1/Image1/starnum";
    /// <summary>
    /// These are the garments a fresh scene wears, in scene order, which is the order Worn returns
    /// them in.
    /// </summary>
    static readonly string[] defaultLook = { "w10008_Bang", "w10008_HairBefore", "w10008_HairBehind" };

    /// <summary>
    /// After Continue or Exit, the look is back to the default: no underwear, so the pajamas show,
    /// the bare hand shows, and no toggle anywhere under Ui003 stays on.
    /// </summary>
    void AssertDefaultLookAndNoChoice()
    {
        Assert.Equal(defaultLook, Worn());
        Assert.False(WearsUnderwear());
        Assert.True(On("Woman/ToyLayer_1/Ontology/Hand"));
        Assert.DoesNotContain(Toggles(Program.Find(root, "Ui003").transform), toggle => toggle.isOn);
    }

    /// <summary>
    /// Walks depth first and yields the descendants' toggles before the node's own; the null filter
    /// skips nodes that have no Toggle.
    /// </summary>
    static IEnumerable<Toggle> Toggles(Transform transform)
    {
        return Enumerable.Range(0, transform.childCount).SelectMany(i => Toggles(transform.GetChild(i)))
            .Concat(new[] { transform.GetComponent<Toggle>() }.Where(toggle => toggle != null));
    }

    [Fact]
    public void StartShowsSavedStarsTheirTotalAndTheLocks()
    {
        NewScene();
        // On fresh prefs the total reads "0", no chapter shows stars and chapters 2 to 9 (Range(2,
        // 8)) are locked.
        Assert.Equal("0", Text(starnum));
        Assert.All(Enumerable.Range(1, 9), chapter => Assert.Equal(0, StarsShown(chapter)));
        Assert.All(Enumerable.Range(2, 8), chapter => Assert.True(Locked(chapter)));
        // The start writes a star key for every chapter, even though NewScene had just deleted
        // them all.
        Assert.All(Enumerable.Range(1, 9), chapter => Assert.True(PlayerPrefs.HasKey("chapter" + chapter + "StarCount")));

        // Saved stars of 3 and 1 give the total "4". Chapter 3 opens because chapter 2 holds a
        // star, and chapter 4 stays locked because chapter 3 holds none.
        PlayerPrefs.SetInt("chapter1StarCount", 3);
        PlayerPrefs.SetInt("chapter2StarCount", 1);
        Restart();
        Assert.Equal("4", Text(starnum));
        Assert.Equal(3, StarsShown(1));
        Assert.Equal(1, StarsShown(2));
        Assert.False(Locked(3));
        Assert.True(Locked(4));
    }

    [Fact]
    public void OpeningAChapterSetsItUpAndTypesItsFirstLine()
    {
        NewScene();
        // Button_ok is switched on first, so the test can see the chapter opening switch it off.
        Program.Find(root, "Ui004/Button/Button_ok").SetActive(true);
        Run("click Ui002/Panel/Button1");
        Assert.Equal("开学祭", Text("Ui003/Title/Text"));
        Assert.Equal("map_1001_1", Program.Find(root, "Ui004/ImageMap").GetComponent<Image>().sprite.name);
        Assert.False(On("Ui004/Button/Button_ok"));
        // After the shrink the chapter select is hidden, and its scale is back at 1 for its next
        // showing.
        Run("wait 0.3");
        Assert.False(On("Ui002"));
        Assert.Equal(1f, Program.Find(root, "Ui002").transform.localScale.x);
        // A moment after opening, the shown text is a strictly shorter prefix of the first line; 3
        // seconds later it is the whole line.
        string first = Lines(1)[0];
        Assert.StartsWith(Text(monolog), first);
        Assert.True(Text(monolog).Length < first.Length);
        Run("wait 3");
        Assert.Equal(first, Text(monolog));
    }

    [Fact]
    public void LockedChapterNinePopsUpATipThatAClickShrinksAndHides()
    {
        NewScene();
        // Chapter 9 is locked on fresh prefs, so the click pops up the tip at full scale, and
        // clicking the tip hides it again while the chapter select stays shown.
        Run("click Ui002/Panel/Button9");
        Run("wait 0.3");
        Assert.True(On("Ui002/Button"));
        Assert.Equal(1f, Program.Find(root, "Ui002/Button").transform.localScale.x);
        Run("click Ui002/Button");
        Run("wait 0.3");
        Assert.False(On("Ui002/Button"));
        Assert.True(On("Ui002"));
    }

    [Fact]
    public void TypewriterTypesALineOverFramesAndOnFinishShowsItWhole()
    {
        NewScene();
        TypewriterEffect typewriter = Program.Find(root, monolog).GetComponent<TypewriterEffect>();
        // Setting textValue and isActive starts typing without opening a chapter.
        typewriter.textValue = "一二三四五六";
        typewriter.isActive = true;
        Run("wait 0.1");
        string early = Text(monolog);
        Run("wait 0.1");
        Assert.NotEmpty(early);
        Assert.True(Text(monolog).Length > early.Length);
        // Each reading is a prefix of the line, and it grows between the two waits.
        Assert.StartsWith(Text(monolog), "一二三四五六");

        // OnFinish shows the whole line and sets isFinish. A new line then types again from its
        // first character, so 0.05 seconds in only one character shows.
        typewriter.OnFinish();
        Assert.Equal("一二三四五六", Text(monolog));
        Assert.True(typewriter.isFinish);
        typewriter.textValue = "七八九";
        typewriter.isActive = true;
        Run("wait 0.05");
        Assert.Equal("七", Text(monolog));
    }

    [Fact]
    public void AClickCompletesALineTheNextTypesTheNextAndTheLastShowsTheDressUpPanel()
    {
        NewScene();
        OpenChapter(1);
        // For each line, the first click completes it and the second moves on. The last second
        // click hides the monologue and its background and shows the dress-up panel.
        foreach (string line in Lines(1))
        {
            Assert.NotEqual(line, Text(monolog));
            Run("click LayerMonolog");
            Assert.Equal(line, Text(monolog));
            Run("click LayerMonolog");
        }
        Assert.False(On("LayerMonolog"));
        Assert.False(On("BgMonolog"));
        Assert.True(On("Ui003"));
    }

    [Theory]
    [InlineData("Hair", "Hair")]
    [InlineData("Makeup", "FaceWings")]
    [InlineData("Coat", "Coat")]
    [InlineData("Shirt", "Shirt")]
    [InlineData("Bottoms", "Bottoms")]
    [InlineData("Socks", "Socks")]
    [InlineData("Shoes", "Shoes")]
    [InlineData("Hat", "Hat")]
    [InlineData("Necklace", "Necklace")]
    [InlineData("Handheld", "Handheld")]
    public void ACategoryTabShowsItsIconsFromMatchTableAndHidesTheOthers(string kind, string sort)
    {
        NewScene();
        // Another tab is opened first, so the test can see its ScrollRect hidden when the tested
        // tab opens. Hat is used when the tested tab is Hair.
        string other = kind == "Hair" ? "Hat" : "Hair";
        Run("click " + tips + other);
        Run("click " + tips + kind);
        Assert.False(On(tips + other + "/ScrollRect"));
        Assert.True(On(tips + kind + "/ScrollRect"));
        // number counts the MatchTable rows whose Sort matches, in table order, and Icon(kind,
        // number) must show that row's name and icon. Makeup's rows carry the sort FaceWings.
        int number = 0;
        foreach (JsonData row in JsonMapper.ToObject(Resources.Load("MatchTable").ToString()))
        {
            if (row["Sort"].ToString() == sort)
            {
                number++;
                Assert.Equal(row["Name"].ToString(), Text(Icon(kind, number) + "/Text"));
                Assert.Equal(row["Icon"].ToString(), Program.Find(root, Icon(kind, number)).GetComponent<Image>().sprite.name);
                Assert.True(On(Icon(kind, number)));
            }
        }
        // The count must be above zero so the loop can't pass empty, and no icon may exist past
        // the last row, so icons and rows match one to one.
        Assert.True(number > 0);
        Assert.Null(Program.Find(root, Icon(kind, number + 1)));
    }

    [Theory]
    [InlineData("Hair", "bangList")]
    [InlineData("Makeup", "makeupList")]
    [InlineData("Coat", "coatList")]
    [InlineData("Shirt", "shirtList")]
    [InlineData("Bottoms", "bottomsList")]
    [InlineData("Socks", "socksList")]
    [InlineData("Shoes", "shoesList")]
    [InlineData("Hat", "hatList")]
    [InlineData("Necklace", "necklaceList")]
    [InlineData("Handheld", "handheldList")]
    public void AnIconWearsItsItemAloneAndCarriesTheOnlyMark(string kind, string list)
    {
        NewScene();
        ManagerPlayer player = Program.Find(root, "Woman").GetComponent<ManagerPlayer>();
        // The list field is read by reflection under the name given in the data. items[0] and
        // items[1] belong to icons 1 and 2.
        List<GameObject> items = (List<GameObject>)typeof(ManagerPlayer).GetField(list).GetValue(player);
        Wear(kind, 1);
        Assert.True(items[0].activeSelf);
        Assert.True(On(Icon(kind, 1) + "/Image"));
        // Icon 2 swaps items and moves the mark; clicking it again takes everything off and clears
        // the mark.
        Wear(kind, 2);
        Assert.False(items[0].activeSelf);
        Assert.True(items[1].activeSelf);
        Assert.False(On(Icon(kind, 1) + "/Image"));
        Assert.True(On(Icon(kind, 2) + "/Image"));
        Wear(kind, 2);
        Assert.DoesNotContain(items, item => item.activeSelf);
        Assert.False(On(Icon(kind, 2) + "/Image"));
    }

    [Fact]
    public void TaskShowsTheChapterLinesAndClosesByItsButtonOrBackground()
    {
        NewScene();
        OpenChapter(1);
        Run("click Ui003/Task");
        Run("wait 0.3");
        Assert.True(On("LayerDialog/DialogTask"));
        // The task text is the chapter's lines joined by blank lines. The dialog closes both from
        // ButtonClose and from a click on the dialog itself.
        Assert.Equal(string.Join("\n\n", Lines(1)), Text("LayerDialog/DialogTask/Image/Text"));
        Run("click LayerDialog/DialogTask/Image/ButtonClose");
        Run("wait 0.3");
        Assert.False(On("LayerDialog/DialogTask"));
        Run("click Ui003/Task");
        Run("wait 0.3");
        Run("click LayerDialog/DialogTask");
        Run("wait 0.3");
        Assert.False(On("LayerDialog/DialogTask"));
    }

    [Fact]
    public void OkWithoutBottomsPopsUpTheTipAndWithThemGradesTheOutfit()
    {
        NewScene();
        OpenChapter(1);
        // Skip ends the monologue so the dress-up panel takes clicks. A shirt alone fails the OK
        // check, and closing the tip leaves the panel open.
        Run("click LayerMonolog/ButtonSkip");
        Wear("Shirt", 1);
        Run("click Ui003/Button");
        Run("wait 0.3");
        Assert.True(On("LayerDialog/DialogTip"));
        Run("click LayerDialog/DialogTip/Image/Button");
        Run("wait 0.3");
        Assert.False(On("LayerDialog/DialogTip"));
        Assert.True(On("Ui003"));

        // Shirt and bottoms pass, and as two wanted items they reach chapter 1's two-star count of
        // 2, so 2 stars are saved.
        Wear("Bottoms", 1);
        Run("click Ui003/Button");
        Run("wait 0.3");
        Assert.False(On("Ui003"));
        Assert.Equal(1f, Program.Find(root, "Ui003").transform.localScale.x);
        Assert.Equal(2, PlayerPrefs.GetInt("chapter1StarCount"));
    }

    [Fact]
    public void GradeCountsTheWantedItemsAndPopsInContinueAtTheStopEvent()
    {
        NewScene();
        OpenChapter(1);
        Run("click LayerMonolog/ButtonSkip");
        // Four wanted items reach chapter 1's three-star count of 4. The continue button appears
        // between 0.5 and 1.5 seconds after OK, the retry button stays hidden, and chapter 2
        // unlocks.
        foreach (string kind in new[] { "Shirt", "Bottoms", "Coat", "Handheld" })
        {
            Wear(kind, 1);
        }
        Run("click Ui003/Button");
        Run("wait 0.5");
        Assert.False(On("Ui004/Button/Button_ok"));
        Run("wait 1");
        Assert.True(On("Ui004/Button/Button_ok"));
        Assert.False(On("Ui004/Button/Button_no"));
        Assert.Equal(3, StarsShown(1));
        Assert.Equal(3, PlayerPrefs.GetInt("chapter1StarCount"));
        Assert.False(Locked(2));
    }

    [Fact]
    public void ContinueReturnsToTheChapterSelectWithChoicesClearedAndTheDefaultLook()
    {
        NewScene();
        OpenChapter(1);
        Run("click LayerMonolog/ButtonSkip");
        // Four chapter 1 items give 3 stars, so Button_ok is there to click once 1.5 seconds have
        // passed.
        foreach (string kind in new[] { "Hair", "Shirt", "Bottoms", "Handheld" })
        {
            Wear(kind, 1);
        }
        Run("click Ui003/Button");
        Run("wait 1.5");
        Run("click Ui004/Button/Button_ok");
        Assert.True(On("Ui002"));
        AssertDefaultLookAndNoChoice();
    }

    [Fact]
    public void RetryAfterNoStarsReplaysTheMonologueWithTheOutfitKept()
    {
        NewScene();
        OpenChapter(1);
        Run("click LayerMonolog/ButtonSkip");
        // Item 2 garments are named w10002 and count for nothing in chapter 1, so no stars are
        // given and only Button_no is offered. Retry replays the first line and leaves these
        // garments on.
        Wear("Shirt", 2);
        Wear("Bottoms", 2);
        Run("click Ui003/Button");
        Run("wait 1.5");
        Assert.False(On("Ui004/Button/Button_ok"));
        Run("click Ui004/Button/Button_no");
        Assert.True(On("LayerMonolog"));
        Run("wait 3");
        Assert.Equal(Lines(1)[0], Text(monolog));
        Assert.Contains("w10002_Shirt", Worn());
        Assert.Contains("w10002_Bottoms", Worn());
    }

    [Fact]
    public void ExitLeavesTheDressUpPanelWithChoicesClearedAndTheOutfitReset()
    {
        NewScene();
        OpenChapter(1);
        Run("click LayerMonolog/ButtonSkip");
        // Item 2 of three categories is worn before leaving, so the reset has something to undo.
        foreach (string kind in new[] { "Hair", "Coat", "Handheld" })
        {
            Wear(kind, 2);
        }
        Run("click Ui003/Exit");
        Assert.True(On("Ui002"));
        AssertDefaultLookAndNoChoice();
    }

    [Fact]
    public void PhotoShowsTheAlbum()
    {
        NewScene();
        Run("click Ui002/Photo");
        Assert.True(On("Photo"));
        Assert.False(On("Ui002"));
    }

    [Fact]
    public void ExitPopsUpTheQuitDialogThatClosesOrQuits()
    {
        NewScene();
        // Application.quitting tells the test whether the quit ran. The handler is removed in
        // finally so later tests don't see it. ButtonClose hides the dialog without quitting.
        bool quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        try
        {
            Run("click Ui002/Exit");
            Run("wait 0.3");
            Assert.True(On("DialogQuit"));
            Assert.Equal(1f, Program.Find(root, "DialogQuit").transform.localScale.x);
            Run("click DialogQuit/Image/ButtonClose");
            Run("wait 0.3");
            Assert.False(On("DialogQuit"));
            Assert.False(quit);
            Run("click Ui002/Exit");
            Run("click DialogQuit/Image/ButtonOk");
            Assert.True(quit);
        }
        finally
        {
            Application.quitting -= onQuit;
        }
    }
}
