/*
 * Handles button clicks, menu choices and the game's start, pause and end for a game played in
 * window 1, with windows 2, 3 and 4 shown and hidden as secondary dialogs. Since the
 * GraphicsWindow calls act on the window chosen by LDWindows.CurrentID, each handler switches the
 * ID to the target window, acts, and switches back to 1. The handlers share module-level state:
 * gamerunning, pause and keypressedwait, the stats timer, the game stopwatch, and the leveldata
 * grid. endgame and the help and about items call pausegame, which calls refreshstats to redraw
 * the stats shapes and the window title.
 */
using System;
internal sealed partial class _SmallBasicProgram
{
  /// <summary>
  /// Tests the clicked button against each known button in turn; only the matching branch does
  /// anything.
  /// </summary>
  internal static void btnclick() {
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == hidehelp)) {
      LitDev.LDWindows.CurrentID = 3;
      Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
      LitDev.LDWindows.CurrentID = 1;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == closeabout)) {
      LitDev.LDWindows.CurrentID = 2;
      Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
      LitDev.LDWindows.CurrentID = 1;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == gamemodeokbtn)) {
      // Combo box index 1 picks the internal levels and index 2 picks an external file.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.ComboBoxGetSelected(gamemodeselbox) == 1)) {
        gamemode = "InternalLevels";
        for (y = 1; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(y<=((playfieldheight*maxlevel)-1)); y = y+1) {
          for (x = 1; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(x<=playfieldwidth); x = x+1) {
            leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("",Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata,x),y),leveldata,x);
          }
        }
        maxlevel = internalmaxlevel;
        // Loads after maxlevel is set, and the dialog is hidden only once loading has run.
        loadleveldata();
        LitDev.LDWindows.CurrentID = 4;
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        LitDev.LDWindows.CurrentID = 1;
      } else {
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.ComboBoxGetSelected(gamemodeselbox) == 2)) {
          // With no file chosen, shows an error and leaves the mode dialog open and gamemode
          // unchanged.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(filepath == "")) {
            FC.FCDialogs.T_InformationDialogTitle = version;
            FC.FCDialogs.ShowMessageAsError("Keine externe Leveldatei ausgewählt!");
          } else {
            // Runs the same clearing as the internal branch, but only once a file path exists.
            for (y = 1; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(y<=((playfieldheight*maxlevel)-1)); y = y+1) {
              for (x = 1; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(x<=playfieldwidth); x = x+1) {
                leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue("",Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata,x),y),leveldata,x);
              }
            }
            gamemode = "ExternalLevels";
            loadcustomleveldata();
            LitDev.LDWindows.CurrentID = 4;
            Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
            LitDev.LDWindows.CurrentID = 1;
          }
        }
      }
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == gamemodeabortbtn)) {
      // Closes the mode dialog without changing gamemode or the level data.
      LitDev.LDWindows.CurrentID = 4;
      Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
      LitDev.LDWindows.CurrentID = 1;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == fileselectbtn)) {
      // A cancelled dialog yields an empty path. The check below keeps the previously chosen file
      // and text box contents in that case.
      openedfilepath = LitDev.LDDialogs.OpenFile("Leveldateien|*.lev|Alle Dateien|*.*","");
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(openedfilepath != "")) {
        filepath = openedfilepath;
        Microsoft.SmallBasic.Library.Controls.SetTextBoxText(customlevelpathbox,filepath);
      }
    }
  }
  internal static void menuclick() {
    // Reset first, so GraphicsWindow calls made by the handlers act on the main window.
    LitDev.LDWindows.CurrentID = 1;
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == "Modus...")) {
      // The mode can only be changed while no game runs, because the level data is reloaded on OK.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == 1)) {
        FC.FCDialogs.T_InformationDialogTitle = version;
        FC.FCDialogs.ShowMessageAsInformation("Zuerst das laufende Spiel beenden, um den Modus zu wechseln!");
      } else {
        LitDev.LDWindows.CurrentID = 4;
        Microsoft.SmallBasic.Library.GraphicsWindow.Show();
        // Brings the shown mode dialog to the front.
        LitDev.LDWindows.Active = 4;
      }
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == "Neues Spiel")) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == 1)) {
        FC.FCDialogs.T_InformationDialogTitle = version;
        FC.FCDialogs.ShowMessageAsInformation("Zuerst das laufende Spiel beenden, um ein Neues zu starten!");
      } else {
        // Shows the stats overlay, which endgame hides. The game then starts at level 1 and input
        // is released with keypressedwait 0.
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statsbackground);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statscoloredtext);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statscurrentleveltext);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statsgametime);
        level = 1;
        drawlevel();
        startlevel();
        gamerunning = 1;
        keypressedwait = 0;
      }
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == "Spiel beenden")) {
      endgame();
    }
    // The match is against the full menu text, padding spaces and the P shortcut label included,
    // so the label and this string must change together.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == "Pause                             P")) {
      pausegame();
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == "Beenden")) {
      Microsoft.SmallBasic.Library.Program.End();
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == "Hilfe anzeigen...")) {
      // Forcing pause to 0 before the toggle means a running game always ends up paused, never
      // resumed, when help opens. With no game running, pausegame does not toggle and just keeps
      // the pause overlay hidden.
      pause = 0;
      pausegame();
      LitDev.LDWindows.CurrentID = 3;
      Microsoft.SmallBasic.Library.GraphicsWindow.Show();
      LitDev.LDWindows.CurrentID = 1;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == "Über...")) {
      // Same forced pause as for the help window.
      pause = 0;
      pausegame();
      LitDev.LDWindows.CurrentID = 2;
      Microsoft.SmallBasic.Library.GraphicsWindow.Show();
      LitDev.LDWindows.CurrentID = 1;
    }
  }
  internal static void endgame() {
    // Blocks key input and marks the game stopped before pausegame. With gamerunning 0 and pause
    // 0, pausegame only hides the pause overlay, and its refreshstats call does nothing.
    keypressedwait = 1;
    gamerunning = 0;
    pause = 0;
    pausegame();
    // Stops and zeroes the game clock so the next game's time starts from 0.
    LitDev.LDTimer.Pause(statsrefreshtimer);
    LitDev.LDStopwatch.Stop(gametimetimer);
    LitDev.LDStopwatch.Reset(gametimetimer);
    Microsoft.SmallBasic.Library.Shapes.HideShape(statsbackground);
    Microsoft.SmallBasic.Library.Shapes.HideShape(statscoloredtext);
    Microsoft.SmallBasic.Library.Shapes.HideShape(statscurrentleveltext);
    Microsoft.SmallBasic.Library.Shapes.HideShape(statsgametime);
    Microsoft.SmallBasic.Library.Shapes.HideShape(levelshadow);
    Microsoft.SmallBasic.Library.Shapes.HideShape(playercircle);
    Microsoft.SmallBasic.Library.Shapes.HideShape(playercircleunderground);
    // Clears every cube's colour for the level that was on screen, using that level's row count
    // and levellength.
    for (y = 1; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(y<=Microsoft.SmallBasic.Library.Array.GetItemCount(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata,level))); y = y+1) {
      for (x = 1; Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(x<=levellength); x = x+1) {
        LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube,x),y),"Transparent");
      }
    }
    // Drops the game mode suffix that refreshstats adds to the title.
    Microsoft.SmallBasic.Library.GraphicsWindow.Title = version;
  }
  internal static void pausegame() {
    LitDev.LDWindows.CurrentID = 1;
    // Toggles pause only while a game runs. The stats timer and the stopwatch pause and resume
    // together, so the shown time excludes paused spans.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning != 0)) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pause == 1)) {
        pause = 0;
        LitDev.LDTimer.Resume(statsrefreshtimer);
        LitDev.LDStopwatch.Start(gametimetimer);
        keypressedwait = 0;
      } else {
        pause = 1;
        LitDev.LDTimer.Pause(statsrefreshtimer);
        LitDev.LDStopwatch.Stop(gametimetimer);
        keypressedwait = 1;
      }
    }
    // Brings the overlay into line with pause whether or not the toggle above ran.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pause == 0)) {
      Microsoft.SmallBasic.Library.Shapes.HideShape(pausebackground);
      Microsoft.SmallBasic.Library.Shapes.HideShape(pausetext);
      Microsoft.SmallBasic.Library.Shapes.HideShape(pausecontinuetext);
    } else {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pause == 1)) {
        Microsoft.SmallBasic.Library.Shapes.ShowShape(pausebackground);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(pausetext);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(pausecontinuetext);
      }
    }
    // Redraws the stats so the shown time matches the moment the clock stopped or restarted.
    refreshstats();
  }
  internal static void refreshstats() {
    LitDev.LDWindows.CurrentID = 1;
    // Nothing is updated while no game runs, so the title set by endgame stays.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning != 0)) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamemode == "InternalLevels")) {
        gamemodetitle = "Interne Level";
      } else {
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamemode == "ExternalLevels")) {
          gamemodetitle = "Externe Level";
        }
      }
      Microsoft.SmallBasic.Library.GraphicsWindow.Title = version+" - ["+gamemodetitle+"]";
      // Turns milliseconds into seconds with two decimals. For example, 83450 ms gives 83.45.
      gametime = LitDev.LDStopwatch.ElapsedMilliseconds(gametimetimer)/1000;
      gametime = LitDev.LDMath.FixDecimal(gametime,2);
      // With 83.45 s, the minutes are Floor(83.45/60) = 1, later padded to "01".
      timeminutes = Microsoft.SmallBasic.Library.Math.Floor(gametime/60);
      // The remainder 23.45 is split on a comma decimal separator into "23" for seconds and "45"
      // for hundredths. This split works only where the number text uses a comma.
      timeseconds = LitDev.LDText.Split(LitDev.LDMath.FixDecimal(Microsoft.SmallBasic.Library.Math.Remainder(gametime,60),2),",");
      timeseconds = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(timeseconds,1);
      timemiliseconds = LitDev.LDText.Split(LitDev.LDMath.FixDecimal(Microsoft.SmallBasic.Library.Math.Remainder(gametime,60),2),",");
      timemiliseconds = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(timemiliseconds,2);
      // Adds a leading zero to one-digit minutes and seconds, so 1 minute shows as "01".
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timeminutes) == 1)) {
        timeminutes = Microsoft.SmallBasic.Library.Text.Append("0",timeminutes);
      }
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timeseconds) == 1)) {
        timeseconds = Microsoft.SmallBasic.Library.Text.Append("0",timeseconds);
      }
      // One decimal digit, as in 23,5, means tenths, so the zero goes after it to give "50". A
      // whole number has no part after the comma and becomes "00".
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds) == 1)) {
        timemiliseconds = Microsoft.SmallBasic.Library.Text.Append(timemiliseconds,"0");
      }
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds) == 0)) {
        timemiliseconds = Microsoft.SmallBasic.Library.Text.Append("00",timemiliseconds);
      }
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds)>2)) {
        LitDev.LDMath.FixDecimal(timemiliseconds,2);
      }
      // The finished display for the example is "Zeit: 01:23.45".
      Microsoft.SmallBasic.Library.Shapes.SetText(statscoloredtext,"Gefärbt: "+colorareacubesgotten+"/"+colorareacubestotal);
      Microsoft.SmallBasic.Library.Shapes.SetText(statscurrentleveltext,"Level: "+level);
      Microsoft.SmallBasic.Library.Shapes.SetText(statsgametime,"Zeit: "+timeminutes+":"+timeseconds+"."+timemiliseconds);
      // In debug mode the title is overwritten with position, delay and key values, replacing the
      // mode title set above.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(debugvalues == 1)) {
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = version+" - ["+gamemodetitle+"] - X: "+cubeposx+" | Y: "+cubeposy+" | Delay: "+delay+" ms"+" | CurrentKey: "+currentkey+" | NextKey: "+nextkey;
      }
    }
  }
}
