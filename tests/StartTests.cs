/*
 * Checks the world the start builds. With nothing saved it is the 21 by 21 ground at y 0 from -10
 * to 10, plus a block at (0, 1, 0), 442 cells in all. With a level saved in the preferences,
 * picker image 8 replaces the world with exactly those cells and types.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void NewWorldIsA21By21GroundWithABlockOnItsCentre()
    {
        var play = new Play();
        string screen = play.Screen("frames 2", "show");

        Assert.Contains("blocks: 442 recorded, 442 standing", screen);
        Assert.Contains("camera rig: (0, 50, 0)", screen);
        Assert.Equal(441, add.playerInventory.Count(v => v.y == 0 && v.x >= -10 && v.x <= 10 && v.z >= -10 && v.z <= 10));
        Assert.True(Play.Has(0, 1, 0));
        Assert.Equal(add.playerInventory.Count, add.types.Count);
        Assert.Empty(Engine.errors);
    }

    [Fact]
    public void SavedLevelIsRebuiltFromThePreferencesAndNoLevelFileIsLoaded()
    {
        var play = new Play("frames 2", "set GUIEnabled true");
        // Each preference is a comma-led list, and the entries at the same position make one cell:
        // here (1, 0, 3) of type 6 and (2, 0, 3) of type 22.
        PlayerPrefs.SetString("coordX", ",1,2");
        PlayerPrefs.SetString("coordY", ",0,0");
        PlayerPrefs.SetString("coordZ", ",3,3");
        PlayerPrefs.SetString("types", ",6,22");
        // Type 22 blocks are expected to copy cbe-22's scale of 2, while the type 6 block keeps
        // scale 1.
        GameObject.Find("cbe-22").transform.localScale = new Vector3(2, 2, 2);

        play.Do("pick 8", "frames 5");

        Assert.Equal(new[] { new Vector3(1, 0, 3), new Vector3(2, 0, 3) }, add.playerInventory);
        Assert.Equal(new[] { 6, 22 }, add.types);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("clone").Length);
        Assert.Equal(1, Play.BlockAt(1, 0, 3).transform.localScale.x);
        Assert.Equal(2, Play.BlockAt(2, 0, 3).transform.localScale.x);
        Assert.Equal(3, play.controller.schet);
        Assert.Empty(Engine.errors);
    }
}
