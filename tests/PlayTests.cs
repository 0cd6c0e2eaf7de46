/*
 * Plays the start scene through Play commands and checks what happens for clicks, right clicks,
 * keys, buttons, pickups and spawned objects that walk or flow. It checks the recorded cells in
 * add.playerInventory and add.types, the standing clone blocks, the placement markers and the
 * printed screen. Record marks cells as taken with no block standing there, Around gives a cell's
 * four side neighbours, and Walker finds a spawned object by its clone name. A marker counts as
 * hidden when it sits at the parked position.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests
{
    /// <summary>
    /// The position every placement marker is expected at while no markers are shown.
    /// </summary>
    static readonly Vector3 parked = new Vector3(-1000, -1000, -1000);
    /// <summary>
    /// The six marker names checked together: Ao goes above the selected block and One to Four go
    /// on its sides.
    /// </summary>
    static readonly string[] placing = { "One", "Two", "Three", "Four", "Upper", "Ao" };

    /// <summary>
    /// Writes to both lists in step, each cell with type 162, so their lengths stay equal while
    /// BlockAt still finds no block at those cells.
    /// </summary>
    static void Record(params Vector3[] cells)
    {
        foreach (var cell in cells)
        {
            add.playerInventory.Add(cell);
            add.types.Add(162);
        }
    }

    /// <summary>
    /// Around(3, 1, 3) gives (4, 1, 3), (2, 1, 3), (3, 1, 4) and (3, 1, 2), without the cell itself
    /// or the cells above and below it.
    /// </summary>
    static Vector3[] Around(float x, float y, float z) =>
        new[] { new Vector3(x + 1, y, z), new Vector3(x - 1, y, z), new Vector3(x, y, z + 1), new Vector3(x, y, z - 1) };

    /// <summary>
    /// Spawned objects carry the "(Clone)" suffix, so this returns null once the object is gone.
    /// </summary>
    static GameObject Walker(string name) => Engine.scene.FirstOrDefault(o => o.name == name + "(Clone)");

    [Fact]
    public void ClickOnABlockSelectsItAndShowsMarkersOnItsFreeNeighbours()
    {
        var play = new Play("frames 2");
        string screen = play.Screen("click 0 1 0", "show");

        // With (0, 1, 0) selected, Ao goes one above it and One to Four go on the sides at +x, -z,
        // -x and +z, while Upper follows BB.
        Assert.Equal(new Vector3(0, 1, 0), play.controller.ViewObject.transform.position);
        Assert.Equal(new Vector3(0, 2, 0), play.At("Ao"));
        Assert.Equal(new Vector3(1, 1, 0), play.At("One"));
        Assert.Equal(new Vector3(0, 1, -1), play.At("Two"));
        Assert.Equal(new Vector3(-1, 1, 0), play.At("Three"));
        Assert.Equal(new Vector3(0, 1, 1), play.At("Four"));
        Assert.Equal(play.At("BB"), play.At("Upper"));
        Assert.Contains("markers: One (1, 1, 0), Two (0, 1, -1)", screen);
    }

    [Fact]
    public void NoMarkersForADoorAnotherSlowFactorOrABlockBesideThePlayer()
    {
        // Three cases must each leave every marker parked: a door click, SlowFactor 3, and, at
        // SlowFactor 4, the block at (3, 0, 4) right beside the player at (3, 0.5, 4).
        var play = new Play("frames 2", "click door");
        Assert.Equal("door", play.controller.ViewObject.name);
        Assert.All(placing, name => Assert.Equal(parked, play.At(name)));

        play.Do("set SlowFactor 3", "click 0 1 0");
        Assert.All(placing, name => Assert.Equal(parked, play.At(name)));

        play.Do("set SlowFactor 4", "move 3 0.5 4", "click 3 0 4");
        // The block is still selected even though no markers appear.
        Assert.Equal(new Vector3(3, 0, 4), play.controller.ViewObject.transform.position);
        Assert.All(placing, name => Assert.Equal(parked, play.At(name)));
    }

    [Fact]
    public void EOverAMarkerPlacesTheChosenBlockThere()
    {
        var play = new Play("frames 2", "click 3 0 4", "set TypeBox 6");
        // With TypeBox 6 the placed block is expected to copy Cube3's scale of 4.
        GameObject.Find("Cube3").transform.localScale = new Vector3(4, 4, 4);
        int schet = play.controller.schet;

        // Ao sits above (3, 0, 4), so E places the block at (3, 1, 4), raises schet by one and
        // sends Ao back to BB's position.
        play.Do("hover Ao", "key E");

        Assert.Equal(new Vector3(3, 1, 4), add.playerInventory.Last());
        Assert.Equal(6, add.types.Last());
        Assert.Equal(4, Play.BlockAt(3, 1, 4).transform.localScale.x);
        Assert.Equal(schet + 1, play.controller.schet);
        Assert.Equal(play.At("BB"), play.At("Ao"));
    }

    [Fact]
    public void EOverAMarkerOnARecordedCellPlacesNothing()
    {
        var play = new Play("frames 2", "click 3 0 4");
        // The cell is already recorded, so E must add nothing, leave schet unchanged and leave Ao
        // at (3, 1, 4).
        Record(new Vector3(3, 1, 4));
        int count = add.playerInventory.Count, schet = play.controller.schet;

        play.Do("hover Ao", "key E");

        Assert.Equal(count, add.playerInventory.Count);
        Assert.Null(Play.BlockAt(3, 1, 4));
        Assert.Equal(schet, play.controller.schet);
        Assert.Equal(new Vector3(3, 1, 4), play.At("Ao"));
    }

    [Fact]
    public void RightClickRemovesABlockButNotTheFirst()
    {
        // The removal takes both the cell and its type out of the lists (441 left of 442) and
        // moves Explode to 0.9 below the removed block.
        var play = new Play("frames 2", "click 3 0 4", "rclick 3 0 4");

        Assert.False(Play.Has(3, 0, 4));
        Assert.Null(Play.BlockAt(3, 0, 4));
        Assert.Equal(441, add.types.Count);
        Assert.Equal(new Vector3(3, -0.9f, 4), play.At("Explode"));
        Assert.All(placing, name => Assert.Equal(parked, play.At(name)));

        // The block at (-10, 0, -10) must survive a right click, so the type count stays at 441.
        play.Do("rclick -10 0 -10");
        Assert.True(Play.Has(-10, 0, -10));
        Assert.NotNull(Play.BlockAt(-10, 0, -10));
        Assert.Equal(441, add.types.Count);
    }

    [Fact]
    public void DeleteButtonRemovesTheSelectedBlockOnlyWhileNoFlagIsZero()
    {
        // While NoFlag is 1 the delete button does nothing; it removes the selected block only
        // after NoFlag is set to 0.
        var play = new Play("frames 2", "click 3 0 4", "set NoFlag 1", "button delete");
        Assert.True(Play.Has(3, 0, 4));

        play.Do("set NoFlag 0", "button delete");
        Assert.False(Play.Has(3, 0, 4));
        Assert.Null(Play.BlockAt(3, 0, 4));
        Assert.Equal(441, add.types.Count);
        Assert.All(placing, name => Assert.Equal(parked, play.At(name)));
    }

    [Fact]
    public void HealthPickupGivesOneLifeOnce()
    {
        var play = new Play("frames 2", "spawn health 2 1 2");
        // The pickup raises klop to 11, and the sound may be either heal or heal2.
        string screen = play.Screen("move 2 1 2", "show");

        Assert.Equal(11, play.controller.klop);
        Assert.Contains("text txta: \" - 11\"", screen);
        Assert.Matches("sound: heal2?\n", screen);
        Assert.Null(Walker("health"));

        // The pickup object is gone, so walking away and back adds no second life.
        play.Do("move 5 1 5", "move 2 1 2");
        Assert.Equal(11, play.controller.klop);
    }

    [Fact]
    public void MoshinkaWaitsThenWalksFreeCellsAndFallsOffTheEdge()
    {
        // The car must not move during the first 160 frames, and it must be walking at y 1 by
        // frame 200.
        var play = new Play("frames 2", "spawn moshinka 3 1 3", "frames 160");
        var car = Walker("moshinka");
        Assert.Equal(new Vector3(3, 1, 3), car.transform.position);

        play.Do("frames 40");
        Assert.NotEqual(new Vector3(3, 1, 3), car.transform.position);
        Assert.Equal(1, car.transform.position.y);

        var walk = car.GetComponent<moshinka>();
        // After the click the car is expected at (3, 1, 3) with pasa there and nasa one cell away,
        // compared to three decimals.
        play.Do("click moshinka(Clone)");
        Assert.Equal(new Vector3(3, 1, 3), car.transform.position);
        Assert.Equal(new Vector3(3, 1, 3), walk.pasa);
        Assert.Equal(1, Vector3.Distance(walk.pasa, walk.nasa), 3);

        // In 3000 more frames the car must walk off the edge and be destroyed without logging
        // errors.
        play.Do("frames 3000");
        Assert.True(car == null);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void WalkersFallWhereNothingIsBelowAndOnlyMishatalkPassesBonusCells()
    {
        var play = new Play("frames 2");
        // All four sides of (3, 1, 3) are recorded, so the moshinka there cannot move. The
        // mishatalk at (3, 1, 3) must still leave it, and the one at (15, 1, 15), past the
        // ground's edge, must fall and be gone.
        Record(Around(3, 1, 3));
        play.Do("spawn moshinka 3 1 3", "spawn mishatalk 3 1 3", "spawn mishatalk 15 1 15", "frames 200");

        Assert.Equal(new Vector3(3, 1, 3), Walker("moshinka").transform.position);
        var bear = Engine.scene.Where(o => o.name == "mishatalk(Clone)").ToList();
        Assert.Single(bear);
        Assert.NotEqual(new Vector3(3, 1, 3), bear[0].transform.position);
    }

    [Fact]
    public void ZombieWalksWithoutFallingAndStandsAngryWhenEnclosed()
    {
        var play = new Play("frames 2");
        // The enclosed zombie at (3, 1, 3) stays put and is angry, while the one past the edge
        // keeps y 1 and walks in state zombe; this relies on the scene keeping spawn order.
        Record(Around(3, 1, 3));
        play.Do("spawn zombie 3 1 3", "spawn zombie 15 1 15", "frames 500");

        var zombies = Engine.scene.Where(o => o.name == "zombie(Clone)").ToList();
        Assert.Equal(2, zombies.Count);
        Assert.Equal(new Vector3(3, 1, 3), zombies[0].transform.position);
        Assert.Equal("angry", zombies[0].GetComponent<Animator>().state);
        Assert.NotEqual(new Vector3(15, 1, 15), zombies[1].transform.position);
        Assert.Equal(1, zombies[1].transform.position.y);
        Assert.Equal("zombe", zombies[1].GetComponent<Animator>().state);
    }

    [Fact]
    public void WaterFlowsLeavingWaterBlocksAndFallsLeavingFalls()
    {
        // One voda starts on the ground and one past the edge. The first must spread at least five
        // type 57 cells at y 1, including its start. The second must leave cells at y 1 and y 0,
        // with type 54 below.
        var play = new Play("frames 2", "spawn voda 3 1 3", "spawn voda 15 1 15", "frames 200");

        var water = add.playerInventory.Where((v, n) => add.types[n] == 57).ToList();
        Assert.True(water.Count >= 5);
        Assert.All(water, v => Assert.Equal(1, v.y));
        Assert.Contains(new Vector3(3, 1, 3), water);
        Assert.True(Play.Has(15, 1, 15) && Play.Has(15, 0, 15));
        Assert.Equal(54, add.types[add.playerInventory.IndexOf(new Vector3(15, 0, 15))]);
        // Flowing must keep both lists and the standing blocks equal in count.
        Assert.Equal(add.playerInventory.Count, add.types.Count);
        Assert.Equal(add.playerInventory.Count, GameObject.FindGameObjectsWithTag("clone").Length);
    }

    [Fact]
    public void WaterWithNoFreeCellLeavesOneBlockAndGoes()
    {
        var play = new Play("frames 2");
        // With no free side cell, within two frames the water must leave one type 57 block on its
        // own cell and be destroyed.
        Record(Around(3, 1, 3));
        play.Do("spawn voda 3 1 3", "frames 2");

        Assert.Equal(57, add.types.Last());
        Assert.NotNull(Play.BlockAt(3, 1, 3));
        Assert.Null(Walker("voda"));
    }

    [Fact]
    public void DoorClicksToggleItsOpenAndClosedParts()
    {
        var play = new Play("frames 2");
        // The first click closes the door with door-closed active; after the second,
        // GameObject.Find, which skips inactive objects, returns null for it.
        Assert.Contains("door: closed", play.Screen("click door", "show"));
        Assert.True(GameObject.Find("door-closed").activeSelf);
        Assert.Contains("door: open", play.Screen("click door", "show"));
        Assert.Null(GameObject.Find("door-closed"));
    }

    [Fact]
    public void BlocksFartherThan100FromThePlayerAreHidden()
    {
        // At x 105, a block's renderer is on exactly when the block lies within 100 of the player,
        // so (-10, 0, 0), about 115 away, is hidden; 31 frames give the check time to run.
        var play = new Play("frames 2", "move 105 1 0", "frames 31");

        Assert.All(GameObject.FindGameObjectsWithTag("clone"), block =>
            Assert.Equal(Vector3.Distance(block.transform.position, new Vector3(105, 1, 0)) <= 100, block.GetComponent<Renderer>().enabled));
        Assert.False(Play.BlockAt(-10, 0, 0).GetComponent<Renderer>().enabled);

        play.Do("move 0 1 0", "frames 31");
        Assert.All(GameObject.FindGameObjectsWithTag("clone"), block => Assert.True(block.GetComponent<Renderer>().enabled));
    }

    [Fact]
    public void HomeBringsThePlayerBackAndHoldsThere200Frames()
    {
        // Home moves the player to (0, 1, -15) and selects the home object.
        var play = new Play("frames 2", "move 50 1 -30", "click home");
        var home = GameObject.Find("home");

        Assert.Equal(new Vector3(0, 1, -15), play.session.scene.player.transform.position);
        Assert.Same(home, play.controller.ViewObject);
        // For the next 200 frames home is pulled back to (0, 1, -15) each frame; after that it
        // stays where it is put.
        home.transform.position = new Vector3(7, 7, 7);
        play.Do("frames 1");
        Assert.Equal(new Vector3(0, 1, -15), home.transform.position);

        play.Do("frames 200");
        home.transform.position = new Vector3(7, 7, 7);
        play.Do("frames 1");
        Assert.Equal(new Vector3(7, 7, 7), home.transform.position);
    }

    [Fact]
    public void PlusRaisesKaloToAtMost99()
    {
        var play = new Play("frames 2");
        // One press shows 6. Starting from 98, two presses stop at 99, and the kalo text shows the
        // same.
        Assert.Contains("text kalo: \"6\"", play.Screen("button plus", "show"));

        play.Do("set kalo 98", "button plus", "button plus");
        Assert.Equal(99, play.controller.kalo);
        Assert.Equal("99", GameObject.Find("kalo").GetComponent<UnityEngine.UI.Text>().text);
    }

    [Fact]
    public void DownloadShowsItsMessageAndHandsItsLinkToTheBrowser()
    {
        // The download message must mention Windows, and its link goes through
        // Application.ExternalEval, whose scripts show prints.
        string screen = new Play("frames 2").Screen("button download", "show");

        Assert.Contains("Windows", screen);
        Assert.Contains("external eval: window.open(\"https://downloads.arcadehub.example/app\")", screen);
    }

    [Fact]
    public void RayLookupAndCountdownScriptsRun()
    {
        var play = new Play("frames 2");
        // tmp of 3 must count down to 0 within five frames, and the coreanl click must run its ray
        // lookup without logging errors.
        GameObject.Find("grjachooo").GetComponent<grjachooo>().tmp = 3;

        play.Do("click coreanl", "frames 5");

        Assert.Equal(0, GameObject.Find("grjachooo").GetComponent<grjachooo>().tmp);
        Assert.Empty(Engine.errors);
    }
}
