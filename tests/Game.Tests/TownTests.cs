/*
 * Tests the town reached after the opening windows: the camera gliding to window views, touch
 * panning, zooming and the minimap jump, the target marker, frame-rate driven graphics levels
 * stored as prefs, the town sounds and the swarm's turn rate. Most tests enter the game through
 * InGame and compare vectors with Near's per-axis tolerance.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

/// <summary>The town under the windows: the touch camera, the town sounds, the graphics levels.</summary>
public class TownTests
{
    /// <summary>
    /// Defaults to 30 fps and English; it picks single player and the short game, closes the start
    /// window and waits 7 seconds. The caller disposes the result.
    /// </summary>
    static Player InGame(int fps = 30, string prefs = "{\"lang\":\"2\"}")
    {
        Player p = new Player(prefs, 1, fps);
        p.Start();
        p.Do("UI.btnSingle", "UI.btnShort", "UI.btnStartGameNext", "UI.btnClose", "wait 7");
        return p;
    }

    static void Near(float[] expected, float[] actual)
    {
        // Only the first three components are checked, each within 1.5 inclusive: against 258,
        // 259.4 passes and 259.6 fails.
        for (int i = 0; i < 3; i++) Assert.InRange(actual[i], expected[i] - 1.5f, expected[i] + 1.5f);
    }

    [Fact]
    public void OpeningAWindowGlidesTheCameraToItsViewAndClosingItBack()
    {
        using Player p = InGame();
        Near(new[] { 258f, 29f, 236f }, p.Vector("Cam2", "position"));
        string shown = p.Do("UI.btnPrice");
        Player.Shows("camera: ", shown);
        p.Do("wait 3.5");
        Near(p.Vector("camz01", "position"), p.Vector("Cam2", "position"));
        Near(p.Vector("camz01", "eulerAngles"), p.Vector("Cam2", "eulerAngles"));
        p.Do("UI.btnPriceSend", "wait 3.5");
        Near(new[] { 258f, 29f, 236f }, p.Vector("Cam2", "position"));
    }

    [Fact]
    public void TouchesPanZoomAndJumpThroughTheMinimap()
    {
        using Player p = InGame();
        // A tap near the upper left followed by a bare touch step puts the camera at a fixed
        // point.
        Player.Shows("camera: (250.0, 29.0, 225.0)", p.Do("touch 128 72 began", "touch"));
        p.Do("touch 640 300 began");
        // Each drag step of 60 by 50 pixels moves the camera 0.1 on x and z.
        Player.Shows("camera: (250.1, 29.0, 225.1)", p.Do("touch 700 350 moved"));
        Player.Shows("camera: (250.2, 29.0, 225.2)", p.Do("touch 760 400 moved"));
        p.Do("touch 600 300 began 700 300 began");
        float y = p.Vector("Cam2", "position")[1];
        // Both fingers move by the same amount and stay 100 pixels apart, so the camera must not
        // move.
        Assert.DoesNotContain("camera: ", p.Do("touch 650 350 moved 750 350 moved"));
        p.Do("touch 500 300 moved 800 300 moved", "touch");
        // Spreading the fingers from 100 to 300 pixels apart lowers the camera.
        Assert.True(p.Vector("Cam2", "position")[1] < y);
    }

    [Fact]
    public void AHeldFingerAimsTheTargetMarkerDownItsRay()
    {
        using Player p = InGame();
        p.Do("touch 640 500 began", "wait 0.5", "touch");
        float[] target = p.Vector("target", "position");
        Assert.InRange(target[1], 0f, 15f);
        Assert.True(target[2] < 236f);
        p.Do("wait 2");
        // Two seconds after release the marker has sunk to ground level or below.
        Assert.True(p.Vector("target", "position")[1] <= 0f);
        // Gliding back from the price view, the camera looks up at the top of the screen for a while.
        p.Do("UI.btnPrice", "wait 3.5", "UI.btnPriceSend");
        // The run gets a 30 second limit on a worker task, so a hang fails the test instead of
        // blocking the run.
        Assert.True(Task.Run(() => p.Do("touch 640 715 began", "wait 3", "touch")).Wait(TimeSpan.FromSeconds(30)), "aiming upward froze the game");
    }

    [Fact]
    public void FastFramesRaiseTheGraphicsLevelsWhichTheNextStartPlaces()
    {
        using Player p = new Player("{\"lang\":\"2\"}", 1, 60);
        p.Start();
        Assert.False(p.Has("4(Clone)"));
        p.Do("wait 11");
        // At 60 fps, 11 seconds is enough to set all four Graf levels and isgraf0 to "1".
        Assert.Equal(new[] { "1", "1", "1", "1", "1" }, new[] { "Graf1", "Graf2", "Graf3", "Graf4", "isgraf0" }.Select(p.Pref));
        Assert.True(p.Has("2(Clone)") && p.Has("3(Clone)") && p.Has("8(Clone)") && p.Has("4(Clone)"));
        Assert.True((bool)Player.Get(p.Component("Cam2", "SSAOEffect"), "enabled"));
        string prefs = System.IO.File.ReadAllText(p.Prefs);
        using Player next = new Player(prefs);
        next.Start();
        // A new player started from the saved prefs file places the effect clones at once, with
        // 6(Clone) checked here in place of 4(Clone).
        Assert.True(next.Has("2(Clone)") && next.Has("3(Clone)") && next.Has("8(Clone)") && next.Has("6(Clone)"));
        Assert.True((bool)Player.Get(next.Component("Cam2", "SSAOEffect"), "enabled"));
    }

    [Fact]
    public void SlowFramesDropEveryEffect()
    {
        using Player p = new Player("{\"lang\":\"2\",\"Graf1\":\"1\",\"Graf4\":\"1\"}", 1, 5);
        p.Start();
        Assert.True(p.Has("2(Clone)") && p.Has("5(Clone)"));
        p.Do("wait 11");
        Assert.False(p.Has("2(Clone)") || p.Has("5(Clone)"));
        Assert.Equal("0", p.Pref("Graf4"));
        Assert.False((bool)Player.Get(p.Component("Cam2", "SSAOEffect"), "enabled"));
    }

    [Fact]
    public void TheTownSoundsPlayOnlyWithSoundOn()
    {
        // D2 padding gives town_sound01 through town_sound14.
        string[] sources = Enumerable.Range(1, 14).Select(i => "town_sound" + i.ToString("D2")).ToArray();
        using (Player on = new Player("{\"lang\":\"2\"}"))
        {
            on.Start();
            // With default prefs exactly one town sound plays.
            Assert.Single(sources.Where(on.Playing));
        }
        using Player off = new Player("{\"lang\":\"2\",\"Snd\":\"1\"}");
        off.Start();
        // With Snd set to "1", no town sound may start at any check, every 3 seconds over 30
        // seconds.
        for (int i = 0; i < 10; i++)
        {
            off.Do("wait 3");
            Assert.DoesNotContain(sources, off.Playing);
        }
    }

    [Fact]
    public void TheSwarmTurnsAtItsSpeed()
    {
        using Player p = Player.English();
        float before = p.Vector("SwarmCenter", "eulerAngles")[1];
        p.Do("wait 2");
        // Adding 360 before the modulo handles the wrap: 350 before and 11 after gives (11 - 350 +
        // 360) % 360 = 21.
        float turned = (p.Vector("SwarmCenter", "eulerAngles")[1] - before + 360) % 360;
        // Over 2 seconds that is about 10.25 to 10.5 degrees per second.
        Assert.InRange(turned, 20.5f, 21f);
    }
}
