/*
 * Checks the rules under the jobs: star bands, locks, best scores, outfit rules, the OK check,
 * task text and Skip. Saved stars are set through NewScene, and outfits are mostly graded through
 * Grade, which switches exactly the named garments on and reads the new star count by reflection
 * without clicking any icons. The outfit and OK rules are driven by the same clicks a player
 * makes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: star bands, locks, the best score, the outfit rules, the OK check,
/// the task text and the monologue's Skip.
/// </summary>
public class RuleTests : Play
{
    /// <summary>
    /// Each chapter's wanted items in this order are named after it (w1000N_Slot) as far as its
    /// three-star count goes.
    /// </summary>
    [Theory]
    [InlineData(1, 1, 2, 4)]
    [InlineData(2, 2, 3, 5)]
    [InlineData(3, 2, 3, 5)]
    [InlineData(4, 2, 3, 5)]
    [InlineData(5, 3, 4, 6)]
    [InlineData(6, 3, 5, 7)]
    [InlineData(7, 4, 5, 7)]
    [InlineData(8, 4, 6, 8)]
    [InlineData(9, 5, 7, 9)]
    public void StarsChangeAtEachChaptersBandCounts(int chapter, int oneStar, int twoStars, int threeStars)
    {
        // Three stars in chapters 1 to 8 unlock every chapter, including 9.
        NewScene(3, 3, 3, 3, 3, 3, 3, 3);
        OpenChapter(chapter);
        // Wanted names are built per chapter, so chapter 3 gives w10003_Handheld, w10003_Bang and
        // so on, and Take keeps this order.
        string[] wanted = "Handheld Bang Bottoms Shirt Shoes Socks Hat Coat FaceWings".Split(' ').Select(slot => "w1000" + chapter + "_" + slot).ToArray();
        int[] counts = { oneStar, twoStars, threeStars };
        for (int stars = 0; stars < 3; stars++)
        {
            // For each band, one item below its count gives the lower star and its count gives the
            // next. Chapter 1 (1, 2, 4): Take(0) gives 0 and Take(1) gives 1; Take(1) gives 1 and
            // Take(2) gives 2; Take(3) gives 2 and Take(4) gives 3.
            Assert.Equal(stars, Grade(chapter, wanted.Take(counts[stars] - 1)));
            Assert.Equal(stars + 1, Grade(chapter, wanted.Take(counts[stars])));
        }
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void StarsInAChapterShowAndLiftTheNextChaptersLock(int stars)
    {
        // Stars are saved in chapters 1 to 7 only. Chapters 2 to 8 open, but 9 stays locked
        // because chapter 8 holds none.
        NewScene(Enumerable.Repeat(stars, 7).ToArray());
        Assert.All(Enumerable.Range(1, 7), chapter => Assert.Equal(stars, StarsShown(chapter)));
        Assert.All(Enumerable.Range(2, 7), chapter => Assert.False(Locked(chapter)));
        Assert.True(Locked(9));
    }

    [Theory]
    [InlineData(new[] { 3, 3, 3, 3, 3, 3, 3, 3 }, false)]
    [InlineData(new[] { 3, 3, 3, 3, 3, 3, 3, 2 }, true)]
    [InlineData(new[] { 3, 3, 3, 3, 3, 3, 3, 1 }, true)]
    [InlineData(new[] { 2, 3, 3, 3, 3, 3, 3, 3 }, true)]
    [InlineData(new[] { 3, 3, 3, 3, 3, 3, 2, 3 }, true)]
    public void ChapterNineStaysLockedUntilChaptersOneToEightAllHoldThree(int[] saved, bool locked)
    {
        // Chapter 9 opens only when all eight earlier chapters hold 3; any chapter below 3 keeps
        // it locked.
        NewScene(saved);
        Assert.Equal(locked, Locked(9));
    }

    [Fact]
    public void ThreeStarsInChapterEightUnlockChapterNineWhenTheOthersHoldThree()
    {
        NewScene(3, 3, 3, 3, 3, 3, 3, 2);
        OpenChapter(8);
        // Eight wanted items reach chapter 8's three-star count of 8, which completes the eight
        // threes and lifts chapter 9's lock at once.
        Grade(8, "Bang Bottoms Coat Hat Shirt Shoes Socks Handheld".Split(' ').Select(slot => "w10008_" + slot));
        Assert.False(Locked(9));
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    public void ALockedChapterIgnoresAClick(int chapter)
    {
        // With no saved stars the chapter is locked, so the chapter select stays at full scale and
        // the title Text is never set and stays null.
        NewScene();
        OpenChapter(chapter);
        Assert.True(On("Ui002"));
        Assert.Equal(1f, Program.Find(root, "Ui002").transform.localScale.x);
        Assert.Null(Text("Ui003/Title/Text"));
    }

    [Fact]
    public void AWorseReplayKeepsTheBestStarsAndANewSceneReadsThemBack()
    {
        NewScene();
        OpenChapter(1);
        // Four chapter 1 items give 3 stars and one item gives 1, yet the saved and shown best
        // stay 3, and a restart reads them back into the stars and the total.
        Assert.Equal(3, Grade(1, new[] { "w10001_Shirt", "w10001_Bottoms", "w10001_Coat", "w10001_Shoes" }));
        Assert.Equal(1, Grade(1, new[] { "w10001_Shirt" }));
        Assert.Equal(3, StarsShown(1));
        Assert.Equal(3, PlayerPrefs.GetInt("chapter1StarCount"));
        Restart();
        Assert.Equal(3, StarsShown(1));
        Assert.Equal("3", Text("Ui002/Image1/Image1/starnum"));
    }

    [Theory]
    [InlineData("Coat", "Bottoms")]
    [InlineData("Shirt", "Coat")]
    [InlineData("Bottoms", "Shirt")]
    public void CoatShirtOrBottomsSwapThePajamasForUnderwearUntilNoneIsWorn(string kind, string other)
    {
        NewScene();
        // Underwear replaces the pajamas while any of the coat, shirt or bottoms is worn. Taking
        // off kind leaves other on, and only taking other off too brings the pajamas back.
        Wear(kind, 1);
        Assert.True(WearsUnderwear());
        Wear(other, 1);
        Wear(kind, 1);
        Assert.True(WearsUnderwear());
        Wear(other, 1);
        Assert.False(WearsUnderwear());
    }

    [Fact]
    public void AHandheldItemHidesTheBareHand()
    {
        NewScene();
        // Switching from handheld item 1 to item 2 keeps the hand hidden; taking item 2 off shows
        // it again.
        Wear("Handheld", 1);
        Assert.False(On("Woman/ToyLayer_1/Ontology/Hand"));
        Wear("Handheld", 2);
        Assert.False(On("Woman/ToyLayer_1/Ontology/Hand"));
        Wear("Handheld", 2);
        Assert.True(On("Woman/ToyLayer_1/Ontology/Hand"));
    }

    [Fact]
    public void AHairstyleSwitchesBangFrontAndBackHairTogether()
    {
        NewScene();
        // A hairstyle replaces the default hair as one set of three pieces, and clicking the worn
        // style again leaves no garment on.
        Wear("Hair", 1);
        Assert.Equal(new[] { "w10001_Bang", "w10001_HairBefore", "w10001_HairBehind" }, Worn());
        Wear("Hair", 2);
        Assert.Equal(new[] { "w10002_Bang", "w10002_HairBefore", "w10002_HairBehind" }, Worn());
        Wear("Hair", 2);
        Assert.Empty(Worn());
    }

    [Theory]
    [InlineData(false, "Bottoms")]
    [InlineData(false, "Coat")]
    [InlineData(true, "Coat", "Bottoms")]
    public void OkNeedsAShirtOrCoatTogetherWithBottoms(bool graded, params string[] kinds)
    {
        NewScene();
        OpenChapter(1);
        Run("click LayerMonolog/ButtonSkip");
        foreach (string kind in kinds)
        {
            Wear(kind, 1);
        }
        Run("click Ui003/Button");
        Run("wait 0.3");
        // Bottoms alone or a coat alone pops up the tip and keeps the panel open; coat with
        // bottoms passes to grading and hides the panel.
        Assert.Equal(!graded, On("LayerDialog/DialogTip"));
        Assert.Equal(!graded, On("Ui003"));
    }

    [Theory]
    [InlineData(2)]
    [InlineData(3)]
    [InlineData(4)]
    [InlineData(5)]
    [InlineData(6)]
    [InlineData(7)]
    [InlineData(8)]
    [InlineData(9)]
    public void TheTaskShowsTheOpenChaptersLines(int chapter)
    {
        // Three stars in chapters 1 to 8 let every tested chapter open.
        NewScene(3, 3, 3, 3, 3, 3, 3, 3);
        OpenChapter(chapter);
        Run("click Ui003/Task");
        Assert.Equal(string.Join("\n\n", Lines(chapter)), Text("LayerDialog/DialogTask/Image/Text"));
    }

    [Fact]
    public void SkipEndsTheMonologueAndTheNextOpeningAdvancesFromItsSecondLine()
    {
        NewScene();
        OpenChapter(1);
        // Two clicks complete the first line and start the next, then Skip hides the monologue.
        // After Exit and reopening, three clicks leave the second line shown whole.
        Run("click LayerMonolog");
        Run("click LayerMonolog");
        Run("click LayerMonolog/ButtonSkip");
        Assert.False(On("LayerMonolog"));
        Assert.False(On("BgMonolog"));
        Run("click Ui003/Exit");
        OpenChapter(1);
        Run("click LayerMonolog");
        Run("click LayerMonolog");
        Run("click LayerMonolog");
        Assert.Equal(Lines(1)[1], Text("LayerMonolog/Image/Text"));
    }
}
