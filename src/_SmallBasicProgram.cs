/*
 * Builds the start screen and main window of a Small Basic maze game using the LitDev and SayPlus
 * extensions, with all game state kept in static Primitive fields that every subroutine shares.
 * _Main first sets the configuration values, then runs the initialization subroutines in a fixed
 * order. initialize_startscreen draws a splash window (ID 0) with a progress bar, and
 * initialize_maingamewindow advances that bar as it builds the 800x600 game window (ID 1). The
 * game window gets its menu, timers, event handlers and hidden stats bar. After the remaining
 * setup calls, _Main hides the splash window and shows the game window.
 */
using Microsoft.SmallBasic.Library;
using System;

/// <summary>
/// Represents the _SmallBasicProgram
/// </summary>
internal sealed partial class _SmallBasicProgram
{
	/// <summary>
	/// Used as the game window's title and set in _Main before any window is built.
	/// </summary>
	private static Primitive version;
	private static Primitive debugvalues;
	private static Primitive maxlevel;
	private static Primitive internalmaxlevel;
	private static Primitive gamemode;
	private static Primitive gamerunning;
	private static Primitive pause;
	private static Primitive playfieldwidth;
	private static Primitive playfieldheight;
	private static Primitive cubesize;
	private static Primitive playercirclecolor;
	private static Primitive wallcolor;
	private static Primitive colorareacolor;
	private static Primitive emptycubecolor;
	private static Primitive movementdelay;
	private static Primitive statsspace;
	private static Primitive keypressedwait;
	private static Primitive backbrush;
	private static Primitive backbrush2;
	private static Primitive starttitle;
	private static Primitive progressbar;
	private static Primitive starttext;
	private static Primitive currentkey;
	/// <summary>
	/// Menu tree for LDControls.AddMenu: each key is an item label and its value is the parent
	/// label, with "Main" marking top-level entries.
	/// </summary>
	private static Primitive menu;
	/// <summary>
	/// Icon file paths keyed by menu label; a key must match its menu label character for
	/// character, padding included, to be paired with that item.
	/// </summary>
	private static Primitive icon;
	private static Primitive menuctl;
	private static Primitive gametime;
	/// <summary>
	/// LDTimer that calls refreshstats every 40 ms (25 times a second); it is created paused.
	/// </summary>
	private static Primitive statsrefreshtimer;
	private static Primitive gamemodetitle;
	/// <summary>
	/// LDStopwatch created in initialize_maingamewindow.
	/// </summary>
	private static Primitive gametimetimer;
	private static Primitive openedfilepath;
	/// <summary>
	/// LDTimer bound by name to the "NextLevelWaitStartLevel" subroutine, with a 50 ms interval,
	/// created paused.
	/// </summary>
	private static Primitive nextlevelwait;
	private static Primitive statsbackground;
	private static Primitive statscoloredtext;
	private static Primitive statscurrentleveltext;
	private static Primitive statsgametime;
	private static Primitive programshape;
	private static Primitive ldversion;
	private static Primitive historybox;
	private static Primitive nl;
	private static Primitive txt;
	private static Primitive closeabout;
	private static Primitive helpbox;
	private static Primitive hidehelp;
	private static Primitive gamemodearray;
	private static Primitive gamemodeselbox;
	private static Primitive gamemodeokbtn;
	private static Primitive gamemodeabortbtn;
	private static Primitive intleveltext;
	private static Primitive extleveltext;
	private static Primitive customlevelpathbox;
	private static Primitive fileselectbtn;
	private static Primitive loadsavetext;
	private static Primitive loadsaveprogressbar;
	private static Primitive percentdonetext;
	private static Primitive levelnr;
	private static Primitive level;
	private static Primitive filepath;
	private static Primitive leveldata;
	private static Primitive lastline;
	private static Primitive rowstring;
	private static Primitive i;
	private static Primitive j;
	private static Primitive currentrow;
	private static Primitive rowsfound;
	private static Primitive firstrowfound;
	private static Primitive secondrowfound;
	private static Primitive allrowsfound;
	private static Primitive firstrow;
	private static Primitive secondrow;
	private static Primitive levelnrtest;
	private static Primitive lastrow;
	private static Primitive levelrows;
	private static Primitive leveldatarow;
	private static Primitive playercircle;
	private static Primitive playerbrush;
	private static Primitive playercircleunderground;
	private static Primitive shapescreated;
	private static Primitive x;
	private static Primitive y;
	private static Primitive cube;
	private static Primitive walltex;
	private static Primitive floortex;
	private static Primitive emptytex;
	private static Primitive pausebackground;
	private static Primitive pausetext;
	private static Primitive pausecontinuetext;
	private static Primitive levelshadow;
	private static Primitive levelfinishedbackground;
	private static Primitive levelfinishedtext;
	private static Primitive colorareacubestotal;
	private static Primitive cubetype;
	private static Primitive levellength;
	private static Primitive levelblock;
	private static Primitive cubeposx;
	private static Primitive cubeposy;
	private static Primitive levelshadowwidth;
	private static Primitive levelshadowheight;
	private static Primitive colorareacubesgotten;
	private static Primitive levelrandomcolor;
	private static Primitive randomlightness;
	private static Primitive randomsaturation;
	private static Primitive timeminutes;
	private static Primitive timeseconds;
	private static Primitive timemiliseconds;
	private static Primitive nextkey;
	private static Primitive wallhit;
	private static Primitive starttime;
	private static Primitive delay;
	/// <summary>
	/// The entry point of the program, where the program control starts and ends.
	/// </summary>
	[STAThread]
	internal static void _Main()
	{
		// BeginProgram comes before any library call and EndProgram after the last one, so every
		// setup step runs between them.
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.BeginProgram();
		version = "SB-Maze 1.0";
		debugvalues = 0;
		maxlevel = 51;
		// internalmaxlevel starts as a copy of maxlevel, so both hold 51 here.
		internalmaxlevel = maxlevel;
		gamemode = "InternalLevels";
		gamerunning = 0;
		pause = 0;
		playfieldwidth = 30;
		playfieldheight = 30;
		cubesize = 20;
		playercirclecolor = "CornflowerBlue";
		wallcolor = "#3e3e3e";
		colorareacolor = "LightGray";
		emptycubecolor = "LightGray";
		movementdelay = 40;
		statsspace = 46;
		keypressedwait = 1;
		// ForceInvoke stays at 1 while the splash screen is built, and initialize_maingamewindow
		// sets it back to 0.
		LitDev.LDUtilities.ForceInvoke = 1;
		// The order matters: initialize_startscreen creates progressbar on window 0, and
		// initialize_maingamewindow then creates window 1 and updates that bar from 3 to 6.
		initialize_startscreen();
		initialize_maingamewindow();
		initialize_about();
		initialize_help();
		initialize_gamemodeselector();
		initialize_progessbarwindow();
		initializecube();
		createalllevelshapes();
		loadexternallevelsfortesting();
		// GraphicsWindow calls act on the window chosen by LDWindows.CurrentID, so the ID is
		// switched to 0 to hide the splash and then to 1 to show the game window.
		LitDev.LDWindows.CurrentID = 0;
		Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
		LitDev.LDWindows.CurrentID = 1;
		Microsoft.SmallBasic.Library.GraphicsWindow.Show();
		// Waits only if a text window was opened during the run.
		Microsoft.SmallBasic.Library.TextWindow.PauseIfVisible();
		Microsoft.SmallBasic.Library.Internal.SmallBasicApplication.EndProgram();
	}
	/// <summary>
	/// Plain entry point that hands control to _Main.
	/// </summary>
	[STAThread]
	static void Main()
	{
		_Main();
	}

	/// <summary>
	/// Represents the initialize_startscreen subroutine in SmallBasic
	/// </summary>
	internal static void initialize_startscreen()
	{
		// ID 0 selects the default window, which becomes the splash screen.
		LitDev.LDWindows.CurrentID = 0;
		Microsoft.SmallBasic.Library.GraphicsWindow.Width = 320;
		Microsoft.SmallBasic.Library.GraphicsWindow.Height = 220;
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 30;
		Microsoft.SmallBasic.Library.GraphicsWindow.Title = "Start";
		Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = 0;
		LitDev.LDGraphicsWindow.Style = 0;
		LitDev.LDGraphicsWindow.TopMost = "True";
		// These three settings turn off LitDev's error reporting for general, missing-shape and
		// file errors.
		LitDev.LDUtilities.ShowErrors = "False";
		LitDev.LDUtilities.ShowNoShapeErrors = "False";
		LitDev.LDUtilities.ShowFileErrors = "False";
		SayPlus.SPResolution.CenterGraphicsWindow();
		LitDev.LDGraphicsWindow.Icon = Microsoft.SmallBasic.Library.Program.Directory + "\\Icon.ico";
		Microsoft.SmallBasic.Library.GraphicsWindow.FontName = "Segoe UI";
		// Two vertical gradients: backbrush fills the window background and backbrush2 fills the
		// rectangle drawn inside it at an offset of 5 pixels.
		backbrush = LitDev.LDShapes.BrushGradient("1=#0080FF;2=White", "V");
		backbrush2 = LitDev.LDShapes.BrushGradient("1=#0080FF;2=LightBlue", "V");
		LitDev.LDGraphicsWindow.BackgroundBrush(backbrush);
		Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = "False";
		Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "Blue";
		LitDev.LDShapes.BrushRectangle(backbrush2, 5, 5, 317, 237);
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "DarkBlue";
		// Shows the wait cursor while the rest of the setup runs.
		LitDev.LDCursors.Wait();
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 40;
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawImage(Microsoft.SmallBasic.Library.Program.Directory + "\\Logo.ico", 150, 20);
		// AddText uses the font size in effect when it is called, so the title is drawn at size
		// 40, set just above.
		starttitle = Microsoft.SmallBasic.Library.Shapes.AddText("SB-Maze");
		Microsoft.SmallBasic.Library.Shapes.Move(starttitle, 80, 60);
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 24;
		Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(95, 130, "Version 1.0");
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "DodgerBlue";
		// The 305 pixel bar placed at x=10 spans from 10 to 315 in the 320 pixel window; it is set
		// to 3 here and advanced to 6 at the end of initialize_maingamewindow.
		progressbar = LitDev.LDControls.AddProgressBar(305, 25, "H");
		Microsoft.SmallBasic.Library.Controls.Move(progressbar, 10, 180);
		Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 12;
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "Black";
		starttext = Microsoft.SmallBasic.Library.Shapes.AddText("Spiel startet...");
		// Placed at y=204, below the progress bar, so this text sits at the very bottom edge of
		// the 220 pixel high start screen.
		Microsoft.SmallBasic.Library.Shapes.Move(starttext, 10, 204);
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "#0080FF";
		LitDev.LDControls.ProgressBarValue(progressbar, 3);
	}
	internal static void initialize_maingamewindow()
	{
		// The window made by Create is addressed as ID 1 here, the same ID that _Main later shows.
		LitDev.LDWindows.Create();
		LitDev.LDWindows.CurrentID = 1;
		Microsoft.SmallBasic.Library.GraphicsWindow.Width = 800;
		Microsoft.SmallBasic.Library.GraphicsWindow.Height = 600;
		Microsoft.SmallBasic.Library.GraphicsWindow.Title = version;
		SayPlus.SPResolution.CenterGraphicsWindow();
		LitDev.LDGraphicsWindow.Icon = Microsoft.SmallBasic.Library.Program.Directory + "\\Logo.ico";
		Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = "LightGray";
		LitDev.LDGraphicsWindow.BackgroundImage(Microsoft.SmallBasic.Library.Program.Directory + "\\BG.png");
		LitDev.LDGraphicsWindow.Resize = 0;
		// Kept hidden until _Main shows it after all setup calls have run.
		Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
		// Key presses in this window are handled by keypressed.
		Microsoft.SmallBasic.Library.GraphicsWindow.KeyDown += new SmallBasicCallback(keypressed);
		// A pen width of 0 means shapes added later in this window are drawn without an outline.
		Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 0;
		LitDev.LDUtilities.ForceInvoke = 0;
		Microsoft.SmallBasic.Library.GraphicsWindow.FontName = "Segoe UI";
		Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "False";
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "Black";
		Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "Black";
		// Each separator needs its own key ("-", "--", "---") because array keys are unique;
		// repeating "-" would overwrite the earlier separator instead of adding a second one.
		menu = Primitive.SetArrayValue("Main", menu, "Spiel");
		menu = Primitive.SetArrayValue("Spiel", menu, "Modus...");
		menu = Primitive.SetArrayValue("Spiel", menu, "-");
		menu = Primitive.SetArrayValue("Spiel", menu, "Neues Spiel");
		menu = Primitive.SetArrayValue("Spiel", menu, "Spiel beenden");
		// The spaces push the "P" hint toward the right edge of the menu item, and the icon entry
		// below repeats the same padded string as its key.
		menu = Primitive.SetArrayValue("Spiel", menu, "Pause                             P");
		menu = Primitive.SetArrayValue("Spiel", menu, "--");
		menu = Primitive.SetArrayValue("Spiel", menu, "Beenden");
		menu = Primitive.SetArrayValue("Main", menu, "Hilfe");
		menu = Primitive.SetArrayValue("Hilfe", menu, "Hilfe anzeigen...");
		menu = Primitive.SetArrayValue("Hilfe", menu, "---");
		menu = Primitive.SetArrayValue("Hilfe", menu, "Über...");
		icon = Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Program.Directory + "\\Mode.ico", icon, "Modus...");
		icon = Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Program.Directory + "\\Play.ico", icon, "Neues Spiel");
		icon = Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Program.Directory + "\\Stop.ico", icon, "Spiel beenden");
		icon = Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Program.Directory + "\\Pause.ico", icon, "Pause                             P");
		icon = Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Program.Directory + "\\Exit.ico", icon, "Beenden");
		icon = Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Program.Directory + "\\Help.ico", icon, "Hilfe anzeigen...");
		icon = Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Program.Directory + "\\Info.ico", icon, "Über...");
		// The menu is as wide as the 800 pixel window and 21 pixels high.
		menuctl = LitDev.LDControls.AddMenu(Microsoft.SmallBasic.Library.GraphicsWindow.Width, 21, menu, icon, "");
		LitDev.LDShapes.BrushColour(menuctl, "WhiteSmoke");
		// Z-index 3 keeps the menu drawn above the stats bar, which starts at y=20 and so overlaps
		// the menu's bottom row by one pixel.
		LitDev.LDShapes.ZIndex(menuctl, 3);
		// Menu selections are routed to menuclick and button clicks to btnclick, registered a few
		// lines below.
		LitDev.LDControls.MenuClicked += new SmallBasicCallback(menuclick);
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "DodgerBlue";
		statsrefreshtimer = LitDev.LDTimer.Add();
		LitDev.LDTimer.Interval(statsrefreshtimer, 40);
		LitDev.LDTimer.Tick += new SmallBasicCallback(refreshstats);
		LitDev.LDTimer.Pause(statsrefreshtimer);
		gametimetimer = LitDev.LDStopwatch.Add();
		Microsoft.SmallBasic.Library.Controls.ButtonClicked += new SmallBasicCallback(btnclick);
		nextlevelwait = LitDev.LDTimer.AddTick("NextLevelWaitStartLevel");
		LitDev.LDTimer.Interval(nextlevelwait, 50);
		LitDev.LDTimer.Pause(nextlevelwait);
		Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "Black";
		Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "True";
		// A full-width bar 24 pixels high at y=20, just under the menu; its texts sit at y=23 and
		// use the bold black font set just above.
		statsbackground = Microsoft.SmallBasic.Library.Shapes.AddRectangle(Microsoft.SmallBasic.Library.GraphicsWindow.Width, 24);
		Microsoft.SmallBasic.Library.Shapes.Move(statsbackground, 0, 20);
		LitDev.LDShapes.BrushColour(statsbackground, "LightGray");
		statscoloredtext = Microsoft.SmallBasic.Library.Shapes.AddText("Gefärbt:");
		Microsoft.SmallBasic.Library.Shapes.Move(statscoloredtext, 10, 23);
		statscurrentleveltext = Microsoft.SmallBasic.Library.Shapes.AddText("Level:");
		// The level label is centred from half the window width (400) minus the width of "Level:
		// " in the current font; for example, a measured width of 50 puts it at x=350.
		Microsoft.SmallBasic.Library.Shapes.Move(statscurrentleveltext, Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2 - LitDev.LDText.GetWidth("Level:  "), 23);
		statsgametime = Microsoft.SmallBasic.Library.Shapes.AddText("Zeit: ");
		// Placed at x=710, which leaves 90 pixels before the right edge for the time text.
		Microsoft.SmallBasic.Library.Shapes.Move(statsgametime, 710, 23);
		// The stats bar and its three texts are created and then hidden straight away.
		Microsoft.SmallBasic.Library.Shapes.HideShape(statsbackground);
		Microsoft.SmallBasic.Library.Shapes.HideShape(statscoloredtext);
		Microsoft.SmallBasic.Library.Shapes.HideShape(statscurrentleveltext);
		Microsoft.SmallBasic.Library.Shapes.HideShape(statsgametime);
		LitDev.LDControls.ProgressBarValue(progressbar, 6);
	}
}
