/*
 * Runs the player in this process for each job and checks the scene it leaves. Play resets the
 * static state that a new process would start with, builds scene 0 and feeds commands. More feeds
 * further commands to the same scene, and each returns what those commands printed. Assertions
 * read objects found by name among the active ones and the items OnGUI drew in the last frame.
 * Player, input and loop all live in static fields, so tests in this assembly run one at a time.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job run from the player's scene 1, as shared/JOBS.md lists them.</summary>
public class JobTests
{
    /// <summary>From the splash: the overlay dismissed, the list opened and its second cell (Bear) tapped.</summary>
    const string SelectBear = "wait 2\ntap 100 100\ntap 980 400\nwait 1\ntap 740 80\nwait 2\n";

    /// <summary>A fresh player, as a new process would start, fed the commands; gives what it printed.</summary>
    static string Play(string commands, string data = null)
    {
        // These statics outlast a test in one process, so each run resets them. It also resets
        // quit, the frame count that Time.time comes from, and the default screen size.
        MainData.animalSelected = 0;
        animButton.open = true;
        PlayerLoop.quit = false;
        Time.frameCount = 0;
        Screen.width = 1024;
        Screen.height = 768;
        Application.dataPath = data ?? Player.FindAssets();
        Player.Start();
        return More(commands);
    }

    static string More(string commands)
    {
        var output = new StringWriter();
        // Each call installs a fresh writer, so the text returned holds only what these commands
        // printed.
        Console.SetOut(output);
        Player.Run(new StringReader(commands));
        return output.ToString();
    }

    /// <summary>
    /// Find returns active objects only, so this throws when the named object is inactive or gone.
    /// </summary>
    static T Get<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    /// <summary>Menus 0 and 2 are the list view, 1 and 3 the detail view: one view is shown whole.</summary>
    static void AssertView(bool detail)
    {
        // For the list view, ListGUI and List3D must be found and DetailGUI and Detail3D must not;
        // for the detail view it is the reverse.
        Assert.Equal(new[] { !detail, detail, !detail, detail }, new[] { "ListGUI", "DetailGUI", "List3D", "Detail3D" }.Select(n => GameObject.Find(n) != null));
    }

    /// <summary>
    /// Reached through MainData's first animal rather than Find, since Models sits under Detail3D
    /// and is not found while the list view is active.
    /// </summary>
    static Transform Models => Get<MainData>("MainData").Animals3D[0].transform.parent;

    [Fact]
    public void SplashLoadsSceneOneWhoseListShutsAfterOneSecond()
    {
        Play("wait 0.5");
        var list = Get<ARMenu>("ListGUI");
        Assert.Null(GameObject.Find("Splash"));
        Assert.True(list.open);
        More("wait 1.5");
        // After 2 s in all, the list has shut, with its scroll position between 460.8 and 464.64,
        // that is 0.6 to 0.605 of the 768-pixel height.
        Assert.False(list.open);
        Assert.Equal(0, list.ShowInstruction);
        Assert.InRange(list.posScrool, 768 * 0.6f, 768 * 0.605f);
    }

    [Fact]
    public void StripTabTogglesAndDragScrollsWithInertia()
    {
        Play(SelectBear + "tap 300 610\nwait 1");
        var strip = Get<animButton>("DetailGUI");
        Assert.InRange(strip.posScrool, 126, 126.72f);
        More("tap 300 740\nwait 1");
        Assert.InRange(strip.posScrool, 0, 1);
        // A drag of 50 pixels to the left on the strip sets scroolPos.x to 50; half a second
        // later, inertia has carried it past 100.
        More("touch began 300 100\ntouch moved 300 100\ntouch moved 250 100\ntouch ended 250 100");
        Assert.Equal(50, strip.scroolPos.x);
        More("wait 0.5");
        Assert.True(strip.scroolPos.x > 100);
    }

    [Fact]
    public void StripThumbnailSelectsThatAnimal()
    {
        // The a key turns the model first, so the zero angle and unit scale asserted below show
        // that picking an animal from the strip resets them.
        Play(SelectBear + "key a\ntap 330 700\nwait 0.1");
        Assert.Equal("Cheetah", Assert.Single(Models.children, c => c.gameObject.activeSelf).gameObject.name);
        Assert.Equal(0, Models.localEulerAngles.y);
        Assert.Equal(1, Models.localScale.x);
        Assert.Equal("Cheetah.octa", GameObject.Find("BigImage").renderer.material.mainTexture.name);
        Assert.Equal("Order: Carnivora", Get<MainData>("MainData").classAnimal[1]);
        Assert.Contains(GUI.items, i => i.content == "<size=15><b>Cheetah</b></size>");
    }

    [Fact]
    public void ListOverlayLinkTabAndTapsLeftOfThePanel()
    {
        var printed = Play("wait 2\ntap 520 440");
        var list = Get<ARMenu>("ListGUI");
        // The stub's Application.OpenURL prints the URL, so the link tap is checked in the printed
        // output.
        Assert.Contains("OpenURL http://www.app-portal.example/", printed);
        Assert.Equal(0, list.ShowInstruction);
        More("tap 100 100\ntap 980 400");
        Assert.Equal(1, list.ShowInstruction);
        Assert.True(list.open);
        More("wait 1\ntap 100 100");
        Assert.False(list.open);
        More("wait 1\ntap 980 400\nwait 1\ntap 300 700");
        Assert.False(list.open);
    }

    [Fact]
    public void ListDragScrollsCellsWithInertia()
    {
        Play("wait 2\ntap 100 100\ntap 980 400\nwait 1\ntouch began 800 400\ntouch moved 800 400\ntouch moved 800 460\ntouch ended 800 460");
        var list = Get<ARMenu>("ListGUI");
        var released = list.scroolPos.y;
        Assert.True(released >= 30);
        More("wait 0.5");
        Assert.True(list.scroolPos.y > released);
    }

    [Fact]
    public void ListCellSelectsAnimalThenDetailViewAfterOneSecond()
    {
        Play("wait 2\ntap 100 100\ntap 980 400\nwait 1\ntap 740 80\nwait 0.1");
        var bear = Get<MainData>("MainData").Animals3D[1];
        Assert.Equal(345, Models.localEulerAngles.y);
        Assert.True(bear.audio.isPlaying && bear.audio.loop);
        Assert.Single(Models.children, c => c.gameObject.activeSelf);
        Assert.Equal("Bear.octa", Get<MainData>("MainData").bigImage.renderer.material.mainTexture.name);
        Assert.Contains(GUI.items, i => i.kind == "Label" && i.content.Contains(">Bear<"));
        AssertView(detail: false);
        More("wait 1");
        AssertView(detail: true);
    }

    [Fact]
    public void InformationPanelShowsScrollsGoesBackAndOpensEncyclopedia()
    {
        Play(SelectBear + "tap 580 700\nwait 0.1");
        Assert.Contains(GUI.items, i => i.content == "<size=31><b>Elephant</b></size>");
        Assert.Contains(GUI.items, i => i.content == "<size=14>Order: Proboscidea</size>");
        Assert.Contains(GUI.items, i => i.kind == "Label" && i.content.Contains("herds led by the oldest female"));
        var panel = Get<Information>("DetailGUI");
        More("touch began 900 300\ntouch moved 900 300\ntouch moved 900 340\ntouch ended 900 340\nwait 0.2");
        Assert.True(panel.scroolPos.y > 20);
        Assert.Contains("OpenURL http://en.wikipedia.org/wiki/Elephant", More("tap 820 700"));
        More("tap 940 550");
        AssertView(detail: false);
    }

    [Fact]
    public void MissingFilesLeaveThePreviousPictureAndTexts()
    {
        // The folder lacks only the Cheetah files, so picking Cheetah finds nothing, and the Bear
        // picture and texts loaded earlier stay.
        var data = Path.Combine(Path.GetTempPath(), "animals-" + Guid.NewGuid());
        var pictures = Path.Combine(data, "StreamingAssets/Resources/BigAnimalImage");
        Directory.CreateDirectory(pictures);
        foreach (var file in Directory.GetFiles(Path.Combine(Player.FindAssets(), "StreamingAssets/Resources/BigAnimalImage")))
            if (!Path.GetFileName(file).StartsWith("Cheetah")) File.Copy(file, Path.Combine(pictures, Path.GetFileName(file)));
        Play(SelectBear + "tap 330 700\nwait 0.1", data);
        Assert.Equal("Bear.octa", GameObject.Find("BigImage").renderer.material.mainTexture.name);
        Assert.Equal("Class: Mammalia", Get<MainData>("MainData").classAnimal[0]);
        Assert.StartsWith("A heavy mammal", Get<MainData>("MainData").classAnimal[2]);
        Directory.Delete(data, true);
    }

    [Fact]
    public void ModelTurnsByDragInTheFreeAreaAndByKeys()
    {
        Play(SelectBear + "touch began 300 400\ntouch moved 300 400\ntouch moved 330 400\ntouch ended 330 400");
        // A 30-pixel drag to the right in the free area turns the model to -30; drags on the strip
        // and at x 900 leave it there.
        Assert.Equal(-30, Models.localEulerAngles.y);
        More("touch began 300 100\ntouch moved 300 100\ntouch moved 250 100\ntouch ended 250 100");
        More("touch began 900 400\ntouch moved 900 400\ntouch moved 950 400\ntouch ended 950 400");
        Assert.Equal(-30, Models.localEulerAngles.y);
        More("key d\nkey d\nkey a\nkey w\nkey s\nkey s");
        // Starting from -30, each d adds -10 to y and a adds 10, giving -40. The w key subtracts
        // 10 from x and each s adds 10, giving 10.
        Assert.Equal(new Vector3(10, -40, 0), Models.localEulerAngles);
    }

    [Fact]
    public void PinchScalesTheModelBetweenHalfAndTwo()
    {
        Play(SelectBear + "touch began 300 400 began 400 400\ntouch moved 250 400 moved 450 400");
        // Spreading two fingers from 100 to 200 pixels apart scales 1 to 1.5; wider spreads stop
        // at 2, and closing them stops at 0.5.
        Assert.Equal(new Vector3(1.5f, 1.5f, 1.5f), Models.localScale);
        More("touch moved 200 400 moved 500 400\ntouch moved 100 400 moved 600 400\ntouch moved 0 400 moved 700 400");
        Assert.Equal(new Vector3(2, 2, 2), Models.localScale);
        More("touch moved 300 400 moved 400 400\ntouch moved 340 400 moved 360 400\ntouch moved 349 400 moved 351 400");
        Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), Models.localScale);
        More("touch ended 349 400 ended 351 400\ntouch began 300 400\ntouch stationary 300 400 began 400 400\ntouch stationary 300 400 moved 410 400");
        // After the fingers lift, a new pinch with one finger held widens from 100 to 110 pixels
        // and scales 0.5 to 0.55. That is the same 0.005 per pixel as the first spread.
        Assert.Equal(0.55f, Models.localScale.x, 0.001f);
    }

    [Fact]
    public void ExitPromptClosesOnTapAndQuitsOnlyAfterOneSecond()
    {
        Play("wait 2\nkey escape\ntap 500 300");
        var prompt = Get<exitMenu>("MainData");
        Assert.False(prompt.openExitMenu);
        // Escape reopens the prompt that the tap closed. A second escape half a second later
        // leaves it open without quitting; one after a further second quits.
        More("key escape\nwait 0.5\nkey escape");
        Assert.True(prompt.openExitMenu);
        Assert.False(PlayerLoop.quit);
        Assert.Contains("Application.Quit", More("wait 1\nkey escape\nshow"));
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void InstructionOverlayGoesOnTheFirstTapInTheMainArea()
    {
        Play(SelectBear + "tap 900 100");
        Assert.NotNull(GameObject.Find("Instruction"));
        More("tap 300 300");
        Assert.Null(GameObject.Find("Instruction"));
    }

    [Fact]
    public void SwitchTogglesTwoAndThreeDimensionalViews()
    {
        Play(SelectBear + "mousedown Switch2D3D");
        Assert.Null(GameObject.Find("BigImage"));
        Assert.NotNull(GameObject.Find("Models"));
        Assert.NotNull(GameObject.Find("Shadow"));
        Assert.Equal(-0.23f, GameObject.Find("Knob").transform.localPosition.x);
        // The first press showed Models and Shadow, hid BigImage and moved the knob to -0.23; this
        // second press brings BigImage and the knob's position back and hides Models.
        More("mousedown Switch2D3D");
        Assert.NotNull(GameObject.Find("BigImage"));
        Assert.Null(GameObject.Find("Models"));
        Assert.Equal(0.2456869f, GameObject.Find("Knob").transform.localPosition.x);
    }

    [Fact]
    public void BackButtonShowsTheListView()
    {
        Play(SelectBear + "mouseup BackButton");
        AssertView(detail: false);
    }

    [Fact]
    public void PosTestFollowsTheScreenEveryFramePositionPlacesOnce()
    {
        Play(SelectBear);
        var toggle = GameObject.Find("Switch2D3D").transform;
        var back = GameObject.Find("BackButton").transform;
        Assert.Equal(-6.54f, toggle.localPosition.x, 0.01f);
        Assert.Equal(-3.62f, toggle.localPosition.y, 0.01f);
        Assert.Equal(4.62f, back.localPosition.y, 0.01f);
        // Only the toggle follows the new width; the back button reads -6.54, the x the toggle had
        // at 1024. The next Play resets the width.
        Screen.width = 800;
        More("wait 0.1");
        Assert.Equal(-4.86f, toggle.localPosition.x, 0.01f);
        Assert.Equal(-6.54f, back.localPosition.x, 0.01f);
    }
}
