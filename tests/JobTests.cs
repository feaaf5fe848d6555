/*
 * Drives the maze program through its windows, one job per test. Each test hands its steps to
 * Game.Run, which starts the program from a fresh state, runs the steps once the window loop is
 * going, then ends the program and rethrows any failure. Steps click menu items by their exact
 * German text, press keys into the game window, and read back shape texts, the ball's cell and
 * program fields. Window 0 is the loading screen, 1 the game, 2 the about box, 3 the help and 4
 * the mode dialog. Positions are checked right after Press, so each slide is expected to be over
 * by the time Press returns; Wait covers the delayed start of a level.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using File = System.IO.File;
using Xunit;

/// <summary>Each job of the game, started as Main starts it and used through its windows.</summary>
public class JobTests
{
    // Level 1:  XXXXX / XOOOX / XOOXX / XXOX  /  XOXX /  XOSX /  XXXX  (S at 4,6; 9 floor tiles)
    private static readonly string Folder = AppDomain.CurrentDomain.BaseDirectory;

    /// <summary>
    /// Reads the text of the shape whose name the program keeps in that field; the level, colour
    /// count and time lines are all read this way.
    /// </summary>
    private static string Stat(string field) => Game.Shape(field).Text;

    [Fact]
    public void Start_LoadsBehindTheStartScreenThenShowsTheGameWindow() => Game.Run(() =>
    {
        // By the time the steps run, loading is over: the start screen is hidden again and its
        // progress bar has reached 100.
        Assert.False(Game.Window(0).Visible);
        Assert.True(Game.Shape("progressbar").Value >= 100);
        Window game = Game.Window(1);
        Assert.True(game.Visible);
        Assert.Equal(new Size(800, 600), game.ClientSize);
        Assert.Equal("SB-Maze 1.0", game.Text);
        Assert.Equal(new[] { "Spiel", "Hilfe" }, game.Controls.OfType<MenuStrip>().Single().Items.Cast<ToolStripItem>().Select(item => item.Text));
        // GetItemCount gives a Primitive, so it is compared as text; 50 is the number of built-in
        // levels.
        Assert.Equal("50", Microsoft.SmallBasic.Library.Array.GetItemCount(Game.Field("leveldata")).ToString());
        // Range(2, 4) covers windows 2 to 5, none of which is open at start.
        Assert.DoesNotContain(Enumerable.Range(2, 4), id => Game.Window(id).Visible);
    });

    [Fact]
    public void NewGame_DrawsLevelOneWithTheBallOnStartAndRefusesASecondStart() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        // The level appears only after a short delay, so the ball is read after waiting.
        Game.Wait(300);
        // The ball starts on S of level 1, cell 4,6, and only that cell counts as coloured, giving
        // 1 of 9.
        Assert.Equal("4,6", Game.Ball);
        // Cell 1,1 is a wall of level 1, drawn with an image as its fill.
        Assert.NotNull(Game.Tile(1, 1).Fill.Image);
        Assert.Equal("Gefärbt: 1/9", Stat("statscoloredtext"));
        Assert.Equal("Level: 1", Stat("statscurrentleveltext"));
        Assert.Matches(@"^Zeit: 00:00\.\d\d$", Stat("statsgametime"));
        Assert.Equal("SB-Maze 1.0 - [Interne Level]", Game.Title);
        // While a game runs, a second Neues Spiel only brings up a message box, which Answer
        // closes with OK and reports as its title and text.
        Assert.Equal("SB-Maze 1.0: Zuerst das laufende Spiel beenden, um ein Neues zu starten!", Game.Answer(() => Game.Click("Neues Spiel")));
    });

    [Fact]
    public void Play_SlidesToTheWallColoursEachTileOnceAndKeepsAKeyPressedDuringASlide() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        // This 10 ms timer fires while the Left slide is still under way, so Up is pressed
        // mid-slide; the program must keep that key and play it after Left ends.
        var during = new Timer { Interval = 10 };
        during.Tick += (sender, e) =>
        {
            during.Dispose();
            Game.Press("Up");
        };
        during.Start();
        Game.Press("Left");
        // Left stops at 3,6 against the wall at 2,6, then Up runs from 3,5 to 3,2; with the start
        // cell, that colours 6 of the 9 tiles.
        Assert.Equal("3,2", Game.Ball);
        Assert.Equal("Gefärbt: 6/9", Stat("statscoloredtext"));
        Assert.Equal(Game.Field("levelrandomcolor").ToString(), Game.Tile(3, 4).BrushText);
        Game.Press("Down");
        Assert.Equal("3,6", Game.Ball);
        // Sliding back down over tiles that are already coloured leaves the count at 6, since each
        // tile counts once.
        Assert.Equal("Gefärbt: 6/9", Stat("statscoloredtext"));
        Assert.Matches(@"^Zeit: 00:0\d\.\d\d$", Stat("statsgametime"));
    });

    [Fact]
    public void LevelDone_DrawsTheNextLevelAndTheLastLevelEndsTheGame() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        // The five slides end at 3,6, 3,2, 4,2, 2,2 and 2,3 and between them colour all 9 floor
        // tiles, which finishes level 1.
        Game.Press("Left", "Up", "Right", "Left", "Down");
        Game.Wait(300);
        Assert.Equal("Level 1 fertig!", Stat("levelfinishedtext"));
        Assert.Equal("Level: 2", Stat("statscurrentleveltext"));
        Assert.Equal("Gefärbt: 1/8", Stat("statscoloredtext"));
        Assert.Equal("2,2", Game.Ball);
        // Cell 5,2 was a wall of level 1, and its image must not be left there once level 2 is
        // drawn.
        Assert.Null(Game.Tile(5, 2).Fill.Image);
        // With maxlevel set to 3, the four slides that finish level 2 also end the game with the
        // closing message.
        Game.SetField("maxlevel", 3);
        string message = Game.Answer(() => Game.Press("Right", "Down", "Left", "Up"));
        Assert.Matches(@"^SB-Maze 1\.0: Gratulation, du hast das gesamte Spiel durchgespielt!\s+Danke für's Spielen! ;\)\s+Zeit: 00:0\d\.\d\d$", message);
        // Once the game has ended, the title loses its level-set suffix.
        Assert.Equal("SB-Maze 1.0", Game.Title);
    });

    [Fact]
    public void Pause_StopsTheTimeAndTheKeysUntilChosenAgain() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        Game.Wait(100);
        // P pauses: the pause text shows, the clock stops, and arrow keys are ignored until pause
        // is chosen again.
        Game.Press("P");
        Assert.True(Game.Shape("pausetext").Visible);
        string time = Stat("statsgametime");
        Game.Press("Left");
        Game.Wait(100);
        Assert.Equal("4,6", Game.Ball);
        Assert.Equal(time, Stat("statsgametime"));
        // The menu item's text is padded with spaces before its P shortcut, and Click matches the
        // whole text exactly.
        Game.Click("Pause                             P");
        Assert.False(Game.Shape("pausetext").Visible);
        Game.Press("Left");
        Game.Wait(100);
        Assert.Equal("3,6", Game.Ball);
        Assert.NotEqual(time, Stat("statsgametime"));
    });

    [Fact]
    public void EndGame_HidesTheBoardAndResetsTheTime() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        Game.Press("Left");
        Game.Click("Spiel beenden");
        Assert.DoesNotContain(new[] { "playercircle", "statsbackground", "statsgametime", "levelshadow" }, field => Game.Shape(field).Visible);
        // The single Left coloured the tile at 3,6; ending the game must set it back to
        // Transparent.
        Assert.Equal("Transparent", Game.Tile(3, 6).BrushText);
        Assert.Equal("SB-Maze 1.0", Game.Title);
        // The game time comes from a LitDev stopwatch whose name the program keeps in
        // gametimetimer, and that stopwatch reads 0 after the reset.
        Assert.Equal("0", LitDev.LDStopwatch.ElapsedMilliseconds(Game.Field("gametimetimer")).ToString());
    });

    [Fact]
    public void Mode_AnExternalFileIsChosenLoadedAndPlayed() => Game.Run(() =>
    {
        string file = Path.Combine(Folder, "Mode.lev");
        // Two external levels: in level 1, S has two floor cells to its right, so one Right slide
        // finishes it; level 2 is a 2 by 2 square of floor.
        File.WriteAllLines(file, new[]
        {
            "LevelData[1][1] = \"XXXXX\"", "LevelData[1][2] = \"XSOOX\"", "LevelData[1][3] = \"XXXXX\"",
            "LevelData[2][1] = \"XXXX\"", "LevelData[2][2] = \"XSOX\"", "LevelData[2][3] = \"XOOX\"", "LevelData[2][4] = \"XXXX\"",
        });
        Game.Click("Modus...");
        Assert.True(Game.Window(4).Visible);
        ((ComboBox)Game.Shape("gamemodeselbox").Control).SelectedIndex = 1;
        Assert.True(Game.Shape("fileselectbtn").Visible && Game.Shape("customlevelpathbox").Visible);
        Assert.False(Game.Shape("intleveltext").Visible);
        // OK in external mode with no file chosen is refused with a message, and the dialog stays
        // as it was.
        Assert.Equal("SB-Maze 1.0: Keine externe Leveldatei ausgewählt!", Game.Answer(() => Game.ClickButton("gamemodeokbtn")));
        // ChooseFile answers the open-file dialog that the button brings up by typing the path and
        // clicking Open.
        Game.ChooseFile(file, () => Game.ClickButton("fileselectbtn"));
        Assert.Equal(file, Game.Shape("customlevelpathbox").Control.Text);
        Game.ClickButton("gamemodeokbtn");
        // OK loads the chosen file at once, and the loading text and 100 % show that both levels
        // were read.
        Assert.Equal("Lade Level: 2/2", Stat("loadsavetext"));
        Assert.Equal("100 %", Stat("percentdonetext"));
        Assert.False(Game.Window(4).Visible || Game.Window(5).Visible);
        Game.Click("Neues Spiel");
        Game.Wait(300);
        Assert.Equal("SB-Maze 1.0 - [Externe Level]", Game.Title);
        // A slide step longer than the 50 ms wait before a level starts: level 2 starts while the
        // last slide of level 1 still waits, and its key must not move the ball in level 2.
        Game.SetField("movementdelay", 200);
        Game.Press("Right");
        Game.Wait(300);
        Assert.Equal("2,2", Game.Ball);
        Assert.Equal("Level: 2", Stat("statscurrentleveltext"));
        // Level 1 was wider: its wall in column 5 is gone from the narrower level 2.
        Assert.Equal("", Game.Field("cubetype")[5][2].ToString());
        // Right, Down and Left colour the remaining tiles of level 2, the last level in the file.
        Assert.Matches(@"^SB-Maze 1\.0: Gratulation, du hast die Externen Level durchgespielt!", Game.Answer(() => Game.Press("Right", "Down", "Left")));
    });

    [Fact]
    public void Mode_IsRefusedDuringAGameLoadsTheInternalLevelsAndCancels() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        Assert.Equal("SB-Maze 1.0: Zuerst das laufende Spiel beenden, um den Modus zu wechseln!", Game.Answer(() => Game.Click("Modus...")));
        Assert.False(Game.Window(4).Visible);
        Game.Click("Spiel beenden");
        // Clearing leveldata makes the next OK in internal mode load the built-in levels again, as
        // the count of 50 below proves.
        Game.SetField("leveldata", "");
        Game.Click("Modus...");
        // The mode box is left on its first entry, internal levels, so OK needs no file here.
        Game.ClickButton("gamemodeokbtn");
        Assert.False(Game.Window(4).Visible);
        Assert.Equal("50", Microsoft.SmallBasic.Library.Array.GetItemCount(Game.Field("leveldata")).ToString());
        Game.Click("Modus...");
        // Abort closes the mode dialog just as OK does.
        Game.ClickButton("gamemodeabortbtn");
        Assert.False(Game.Window(4).Visible);
    });

    [Fact]
    public void TestRun_PlaysTheCustomLevelsFromTheGivenLevelAtOnce()
    {
        // Level 2 of these custom levels has S at 2,2 with a wall at 4,2, so a single Right stops
        // at 3,2.
        File.WriteAllLines(Path.Combine(Folder, "CustomLevels.lev"), new[]
        {
            "LevelData[1][1] = \"XXXX\"", "LevelData[1][2] = \"XSOX\"", "LevelData[1][3] = \"XXXX\"",
            "LevelData[2][1] = \"XXXX\"", "LevelData[2][2] = \"XSOX\"", "LevelData[2][3] = \"XXOX\"", "LevelData[2][4] = \"XXXX\"",
        });
        // This file names the level to start with; the program reads it and then deletes it, as
        // checked below.
        File.WriteAllText(Path.Combine(Folder, "CustomLevelStartWith.txt"), "2");
        // The argument LoadCustomLevels makes the program load CustomLevels.lev and start playing
        // at the given level with no menu click.
        Game.Run(() =>
        {
            Game.Wait(300);
            Assert.False(File.Exists(Path.Combine(Folder, "CustomLevelStartWith.txt")));
            Assert.Equal("Level: 2", Stat("statscurrentleveltext"));
            Assert.Equal("SB-Maze 1.0 - [Externe Level]", Game.Title);
            Game.Press("Right");
            Assert.Equal("3,2", Game.Ball);
        }, "LoadCustomLevels");
    }

    [Fact]
    public void Help_PausesTheGameAndShowsTheHelpText() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        Game.Click("Hilfe anzeigen...");
        Assert.True(Game.Shape("pausetext").Visible);
        Assert.True(Game.Window(3).Visible);
        Assert.Contains("Pfeiltasten", Game.Shape("helpbox").Control.Text);
        Game.ClickButton("hidehelp");
        Assert.False(Game.Window(3).Visible);
    });

    [Fact]
    public void About_PausesTheGameShowsTheHistoryAndAnimatesOnE() => Game.Run(() =>
    {
        Game.Click("Neues Spiel");
        Game.Click("Über...");
        Assert.True(Game.Shape("pausetext").Visible);
        Assert.True(Game.Window(2).Visible);
        Assert.Contains("- Version 1.0 -", Game.Shape("historybox").Control.Text);
        // E goes to the about window, not to the game window, hence PressIn with window 2.
        Game.PressIn(2, "E");
        Assert.Equal("YOU ARE AMAZE-ING!", Stat("programshape"));
        Game.ClickButton("closeabout");
        Assert.False(Game.Window(2).Visible);
    });

    [Fact]
    public void Quit_EndsTheProgram() => Game.Run(() =>
    {
        // Only the game window being gone is checked; Game.Run still calls Program.End after the
        // steps.
        Game.Click("Beenden");
        Assert.False(Game.Window(1).Visible);
    });
}
