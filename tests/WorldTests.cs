/*
 * Checks how level content reaches the world: picker images, level files under Resources, the
 * bundled world for each platform, the bonus win with its back button, and generators called by
 * name. LevelFile parses a file's first line the way the game is expected to, World pairs each
 * recorded cell with its type in order, and SaveWorld writes a level into the four preferences the
 * game rebuilds from.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
    /// <summary>The blocks a level file describes, as prefload reads its first line.</summary>
    static (Vector3, int)[] LevelFile(string name) =>
        File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", name + ".txt"))[0].Split(',')
            .Select(cell => cell.StartsWith(" ")
                ? (new Vector3(0, 1, 0), 6)
                : (new Vector3(cell[0] - '0', cell[2] - '0', cell[4] - '0'), cell[6] - '0'))
            .ToArray();

    /// <summary>
    /// Pairs cells and types by index, so comparisons also check the order cells were recorded in.
    /// </summary>
    static (Vector3, int)[] World() => add.playerInventory.Zip(add.types).ToArray();

    /// <summary>
    /// Entry n of all four lists together makes cell n, and each list starts with a comma.
    /// </summary>
    static void SaveWorld(string x, string y, string z, string types)
    {
        PlayerPrefs.SetString("coordX", x);
        PlayerPrefs.SetString("coordY", y);
        PlayerPrefs.SetString("coordZ", z);
        PlayerPrefs.SetString("types", types);
    }

    [Fact]
    public void PickerShowsNineImagesAndImageZeroBuildsANineByNineGround()
    {
        var play = new Play("frames 2");
        // One frame after GUIEnabled is set, the picker shows a CLOSE button and nine images in
        // rows of three.
        Assert.Contains("gui: button CLOSE; grid of 9 images, 3 a row", play.Screen("set GUIEnabled true", "frames 1", "show"));

        // Image 0 adds the 81 cells from -4 to 4 at y 0 and then (0, 1, 0), 82 on top of the 442
        // already present. It resets txta to 10 and the counter to 0 and closes the picker one
        // frame later.
        string screen = play.Screen("pick 0", "show");

        for (int x = -4; x <= 4; x++)
            for (int z = -4; z <= 4; z++)
                Assert.NotNull(Play.BlockAt(x, 0, z));
        Assert.Equal(442 + 82, add.playerInventory.Count);
        Assert.Equal(new Vector3(0, 1, 0), add.playerInventory.Last());
        Assert.Contains("text txta: \" - 10\"", screen);
        Assert.Contains("text CounterLabelB: \" - 0\"", screen);
        Assert.Contains("picker no", screen);
        Assert.Contains("gui: nothing", play.Screen("frames 1", "show"));
    }

    [Fact]
    public void ImagesOneToSevenLoadTheirLevelFilesOneBlockAFrame()
    {
        // The level file names for images 1 to 7, in that order.
        string[] files = { "484", "500", "472", "474", "501", "492", "477" };
        var play = new Play("frames 2");
        for (int image = 1; image <= 7; image++)
        {
            // Picking cuts the world to one cell at once, then adds one cell a frame; 20 more
            // frames are enough for each of these files.
            play.Do("set GUIEnabled true", "pick " + image);
            Assert.Single(add.playerInventory);
            play.Do("frames 1");
            Assert.Equal(2, add.playerInventory.Count);
            play.Do("frames 20");
            Assert.Equal(LevelFile(files[image - 1]), World());
            Assert.Equal(add.playerInventory.Count, GameObject.FindGameObjectsWithTag("clone").Length);
        }
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void CellWithALeadingSpaceIsACopyOfTheNamedObjectAtTheCentre()
    {
        var play = new Play("frames 2");
        // Image 2's level has a leading-space cell, which becomes type 6 at (0, 1, 0) and must
        // copy Sphere's scale of 3.
        GameObject.Find("Sphere").transform.localScale = new Vector3(3, 3, 3);

        play.Do("set GUIEnabled true", "pick 2", "frames 20");

        Assert.Equal((new Vector3(0, 1, 0), 6), World().Last());
        Assert.Equal(3, Play.BlockAt(0, 1, 0).transform.localScale.x);
    }

    [Fact]
    public void CloseAndImageEightWithNothingSavedLeaveTheWorld()
    {
        // With nothing saved, image 8 keeps the picker open and the 442 cells; CLOSE then only
        // turns the picker off.
        var play = new Play("frames 2", "set GUIEnabled true", "pick 8");
        Assert.True(play.controller.GUIEnabled);
        Assert.Equal(442, add.playerInventory.Count);

        play.Do("gui CLOSE");
        Assert.False(play.controller.GUIEnabled);
        Assert.Equal(442, add.playerInventory.Count);
    }

    [Fact]
    public void IntroOneLoadsTheBundledWorld()
    {
        // Without the usual two starting frames, intro 1 loads bundled level 1579 within 40 frames
        // on this machine's platform.
        new Play("set intro 1", "frames 40");
        Assert.Equal(LevelFile("1579"), World());
    }

    [Fact]
    public void BundledWorldOnWebGLIs1619()
    {
        var play = new Play("set intro 1");
        // Setting WebGL before the frames run switches the bundled level to 1619.
        Application.platform = RuntimePlatform.WebGLPlayer;
        play.Do("frames 40");
        Assert.Equal(LevelFile("1619"), World());
    }

    [Fact]
    public void TakingEveryBonusWinsAndTheBackButtonRebuildsTheSavedWorldOnce()
    {
        var play = new Play("frames 2");
        // Five cells along z 0, with type 162 at x 2 and x 4 one level up; image 8 rebuilds them,
        // and World is snapshotted before any are taken.
        SaveWorld(",0,1,2,3,4", ",0,0,1,0,1", ",0,0,0,0,0", ",6,6,162,6,162");
        play.Do("set GUIEnabled true", "pick 8", "frames 1");
        var saved = World();

        // The first type 162 cell gives "1 / 2" and the second gives the all-collected text, sets
        // winna to 1 and shows nazado.
        Assert.Contains("text CounterLabelB: \" - 1 / 2\"", play.Screen("move 2 1 0", "show"));
        Assert.Equal(0, play.controller.winna);
        Assert.Contains("text CounterLabelB: \" All CoLlEcTed! \"", play.Screen("move 4 1 0", "show"));
        Assert.Equal(1, play.controller.winna);
        Assert.True(play.controller.nazado.activeSelf);

        // Away from the level, the back button must rebuild the snapshot within 101 frames, copy
        // types and coordY to the r-prefixed keys and widen the view past 50.
        play.Do("move 9 1 9", "button nazado", "frames 101");

        Assert.Equal(saved, World());
        Assert.Equal(",6,6,162,6,162", PlayerPrefs.GetString("rtypes"));
        Assert.Equal(",0,0,1,0,1", PlayerPrefs.GetString("rcoordY"));
        Assert.True(Camera.main.fieldOfView > 50);
        var standing = GameObject.FindGameObjectsWithTag("clone");
        Assert.Equal(5, standing.Length);

        // 300 more frames must not rebuild again: LifeCount reaches 0 and the same five blocks
        // still stand.
        play.Do("frames 300");
        Assert.Equal(0, play.controller.LifeCount);
        Assert.Equal(saved, World());
        Assert.All(standing, block => Assert.True(block != null));
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void StartapBuildsMirroredHillsAndTrees()
    {
        // With RemainingBlocks 3000, the more than 12000 cells of types 6, 1, 2 and 7 each have a
        // mirror at (-x, y, -z), and types 8 and 5 also appear.
        new Play("frames 2", "set RemainingBlocks 3000", "call Startap");

        var cells = add.playerInventory.Select(v => (v.x, v.y, v.z)).ToHashSet();
        var hills = add.playerInventory.Where((v, n) => new[] { 6, 1, 2, 7 }.Contains(add.types[n])).ToList();
        Assert.True(hills.Count > 12000);
        Assert.All(hills, v => Assert.Contains((-v.x, v.y, -v.z), cells));
        Assert.Contains(8, add.types);
        Assert.Contains(5, add.types);
        Assert.Equal(add.playerInventory.Count, add.types.Count);
        Assert.Equal(add.playerInventory.Count, GameObject.FindGameObjectsWithTag("clone").Length);
    }

    [Fact]
    public void StartrapzLaysASquareAndNowAndThenASpiral()
    {
        // SegmentSize 4 and 81 blocks lay a 9 by 9 square from -4 to 4 right after the 442 start
        // cells. The spiral leaves at least 100 more standing blocks than the 524 recorded types.
        new Play("frames 2", "set SegmentSize 4", "set RemainingBlocks 81", "call Startrapz");

        var square = add.playerInventory.Skip(442).Take(81).ToList();
        Assert.Equal(81, square.Distinct().Count());
        Assert.All(square, v => Assert.True(v.y == 0 && Math.Abs(v.x) <= 4 && Math.Abs(v.z) <= 4));
        Assert.Equal(442 + 82, add.types.Count);
        Assert.True(GameObject.FindGameObjectsWithTag("clone").Length >= 442 + 82 + 100);
    }

    [Fact]
    public void BuildGridLays2450BlocksInZigzagLayers()
    {
        // Expects 2450 type 22 cells, all at x 0 and 98 of them at y -1, each with a standing
        // block.
        new Play("frames 2", "call BuildGrid");

        var grid = add.playerInventory.Skip(442).ToList();
        Assert.Equal(2450, grid.Count);
        Assert.All(add.types.Skip(442), t => Assert.Equal(22, t));
        Assert.All(grid, v => Assert.Equal(0, v.x));
        Assert.Equal(98, grid.Count(v => v.y == -1));
        Assert.Equal(442 + 2450, GameObject.FindGameObjectsWithTag("clone").Length);
    }

    [Fact]
    public void FillEmptySlotsFillsEveryEmptyCellOfItsFloor()
    {
        // Covers the floor at y 0 with no repeated cell: 99 * 101 + 1 = 10000 cells, of which 9559
        // beyond the 441 ground cells are type 33, reaching corners such as (-60, 0, -60).
        new Play("frames 2", "call FillEmptySlots");

        Assert.Equal(add.playerInventory.Count, add.playerInventory.Select(v => (v.x, v.y, v.z)).Distinct().Count());
        Assert.Equal(99 * 101 + 1, add.playerInventory.Count(v => v.y == 0));
        Assert.Equal(99 * 101 + 1 - 441, add.types.Count(t => t == 33));
        Assert.True(Play.Has(-60, 0, -60) && Play.Has(38, 0, 40) && Play.Has(39, 0, -60));
    }

    [Fact]
    public void StartraLaysA51By51Layer()
    {
        // 2601 = 51 * 51, so the layer spans -25 to 25 in x and z with no repeats.
        new Play("frames 2", "set RemainingBlocks 2601", "call Startra");

        var layer = add.playerInventory.Skip(442).Take(2601).ToList();
        Assert.Equal(2601, layer.Distinct().Count());
        Assert.All(layer, v => Assert.True(v.y == 0 && Math.Abs(v.x) <= 25 && Math.Abs(v.z) <= 25));
        Assert.Equal(add.playerInventory.Count, add.types.Count);
    }

    [Fact]
    public void StartrapLaysA12WideGridOfCube2()
    {
        // 144 = 12 * 12 type 3 cells over x 0 to 11 and z 1 to 12, and GUIEnabled is switched off.
        var play = new Play("frames 2", "set GUIEnabled true", "set RemainingBlocks 144", "call Startrap");

        var grid = add.playerInventory.Skip(442).ToList();
        Assert.Equal(144, grid.Distinct().Count());
        Assert.All(grid, v => Assert.True(v.y == 0 && v.x >= 0 && v.x <= 11 && v.z >= 1 && v.z <= 12));
        Assert.All(add.types.Skip(442), t => Assert.Equal(3, t));
        Assert.False(play.controller.GUIEnabled);
    }

    [Fact]
    public void DerevolGrowsATreeAtARandomSpot()
    {
        // Seed 7 fixes the spot: a trunk of 5 to 9 type 8 cells in one column with x from -400 to
        // 199, plus more than 442 type 6 cells.
        new Play("frames 2", "call derevol");

        var trunk = add.playerInventory.Where((v, n) => add.types[n] == 8).ToList();
        Assert.InRange(trunk.Count, 5, 9);
        Assert.Single(trunk.Select(v => (v.x, v.z)).Distinct());
        Assert.InRange(trunk[0].x, -400, 199);
        Assert.True(add.types.Count(t => t == 6) > 442);
        Assert.Equal(add.playerInventory.Count, GameObject.FindGameObjectsWithTag("clone").Length);
    }
}
