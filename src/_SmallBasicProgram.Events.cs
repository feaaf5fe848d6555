using System;
internal sealed partial class _SmallBasicProgram
{
  internal static void btnclick() {
    // Window IDs used here: 1 is the main game window, 2 the about window, 3 the help window and 4
    // the mode dialog. Each block sets CurrentID, acts on that window, then sets it back to 1 so
    // later GraphicsWindow and Shapes calls reach the main window again.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == hidehelp)) {
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)3d;
      Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == closeabout)) {
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)2d;
      Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == gamemodeokbtn)) {
      // Entry 1 in the mode box selects the built-in levels and entry 2 selects an external file.
      // Any other value does nothing and leaves the dialog open.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.ComboBoxGetSelected(gamemodeselbox) == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        gamemode = (Microsoft.SmallBasic.Library.Primitive)"InternalLevels";
        y = (Microsoft.SmallBasic.Library.Primitive)1d;
        while (true) {
          // This clears leveldata[x][y] to "" before new data is loaded, so no cells from the
          // previous level set are left behind. The bound uses maxlevel as it stands now, which is
          // the level count of the set loaded before. maxlevel is only reassigned afterwards.
          if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y<=((playfieldheight*maxlevel)-(Microsoft.SmallBasic.Library.Primitive)1d)))) {
            break;
          }
          x = (Microsoft.SmallBasic.Library.Primitive)1d;
          while (true) {
            if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x<=playfieldwidth))) {
              break;
            }
            leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Primitive)"",Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata,x),y),leveldata,x);
            x = x+(Microsoft.SmallBasic.Library.Primitive)1d;
          }
          y = y+(Microsoft.SmallBasic.Library.Primitive)1d;
        }
        // maxlevel has to be set before loadleveldata runs, and only after the old grid has been
        // cleared with the old count.
        maxlevel = internalmaxlevel;
        loadleveldata();
        LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)4d;
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
      } else {
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.ComboBoxGetSelected(gamemodeselbox) == (Microsoft.SmallBasic.Library.Primitive)2d)) {
          // An empty filepath means no file has been chosen yet. The mode dialog then stays open
          // and the current level data is not touched.
          if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(filepath == (Microsoft.SmallBasic.Library.Primitive)"")) {
            FC.FCDialogs.T_InformationDialogTitle = version;
            FC.FCDialogs.ShowMessageAsError((Microsoft.SmallBasic.Library.Primitive)"Keine externe Leveldatei ausgewählt!");
          } else {
            // This does the same clearing as in the built-in branch. Here the new maxlevel is left
            // for loadcustomleveldata to set.
            y = (Microsoft.SmallBasic.Library.Primitive)1d;
            while (true) {
              if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y<=((playfieldheight*maxlevel)-(Microsoft.SmallBasic.Library.Primitive)1d)))) {
                break;
              }
              x = (Microsoft.SmallBasic.Library.Primitive)1d;
              while (true) {
                if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x<=playfieldwidth))) {
                  break;
                }
                leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue((Microsoft.SmallBasic.Library.Primitive)"",Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata,x),y),leveldata,x);
                x = x+(Microsoft.SmallBasic.Library.Primitive)1d;
              }
              y = y+(Microsoft.SmallBasic.Library.Primitive)1d;
            }
            gamemode = (Microsoft.SmallBasic.Library.Primitive)"ExternalLevels";
            loadcustomleveldata();
            LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)4d;
            Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
            LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
          }
        }
      }
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == gamemodeabortbtn)) {
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)4d;
      Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Controls.LastClickedButton == fileselectbtn)) {
      openedfilepath = LitDev.LDDialogs.OpenFile((Microsoft.SmallBasic.Library.Primitive)"Leveldateien|*.lev|Alle Dateien|*.*",(Microsoft.SmallBasic.Library.Primitive)"");
      // OpenFile returns "" when the dialog is cancelled. In that case the path chosen earlier and
      // the text box are kept.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(openedfilepath != (Microsoft.SmallBasic.Library.Primitive)"")) {
        filepath = openedfilepath;
        Microsoft.SmallBasic.Library.Controls.SetTextBoxText(customlevelpathbox,filepath);
      }
    }
  }
  internal static void menuclick() {
    LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    // Menu items are matched by their exact caption, so these strings must stay identical to the
    // menu definitions. The Pause caption includes its padding spaces and the "P" shortcut hint.
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == (Microsoft.SmallBasic.Library.Primitive)"Modus...")) {
      // The mode cannot change while a game is running, because changing it reloads leveldata,
      // which the running level still reads.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        FC.FCDialogs.T_InformationDialogTitle = version;
        FC.FCDialogs.ShowMessageAsInformation((Microsoft.SmallBasic.Library.Primitive)"Zuerst das laufende Spiel beenden, um den Modus zu wechseln!");
      } else {
        LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)4d;
        Microsoft.SmallBasic.Library.GraphicsWindow.Show();
        LitDev.LDWindows.Active = (Microsoft.SmallBasic.Library.Primitive)4d;
      }
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == (Microsoft.SmallBasic.Library.Primitive)"Neues Spiel")) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        FC.FCDialogs.T_InformationDialogTitle = version;
        FC.FCDialogs.ShowMessageAsInformation((Microsoft.SmallBasic.Library.Primitive)"Zuerst das laufende Spiel beenden, um ein Neues zu starten!");
      } else {
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statsbackground);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statscoloredtext);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statscurrentleveltext);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(statsgametime);
        // level must be set to 1 before drawlevel and startlevel, which read it. gamerunning is
        // set only afterwards, and keypressedwait is cleared so key input is accepted.
        level = (Microsoft.SmallBasic.Library.Primitive)1d;
        drawlevel();
        startlevel();
        gamerunning = (Microsoft.SmallBasic.Library.Primitive)1d;
        keypressedwait = (Microsoft.SmallBasic.Library.Primitive)0d;
      }
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == (Microsoft.SmallBasic.Library.Primitive)"Spiel beenden")) {
      endgame();
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == (Microsoft.SmallBasic.Library.Primitive)"Pause                             P")) {
      pausegame();
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == (Microsoft.SmallBasic.Library.Primitive)"Beenden")) {
      Microsoft.SmallBasic.Library.Program.End();
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == (Microsoft.SmallBasic.Library.Primitive)"Hilfe anzeigen...")) {
      // pause is forced to 0 so that pausegame flips it to 1. This always leaves a running game
      // paused while help is open. With no game running, pausegame does not toggle, pause stays 0
      // and the overlay stays hidden.
      pause = (Microsoft.SmallBasic.Library.Primitive)0d;
      pausegame();
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)3d;
      Microsoft.SmallBasic.Library.GraphicsWindow.Show();
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(LitDev.LDControls.LastMenuItem == (Microsoft.SmallBasic.Library.Primitive)"Über...")) {
      // This forces a running game into pause in the same way before the about window is shown.
      pause = (Microsoft.SmallBasic.Library.Primitive)0d;
      pausegame();
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)2d;
      Microsoft.SmallBasic.Library.GraphicsWindow.Show();
      LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    }
  }
  internal static void endgame() {
    // keypressedwait is set to 1 to block further key input. gamerunning must be 0 before
    // pausegame is called: pausegame then skips its toggle and, with pause at 0, only hides the
    // pause overlay and resumes nothing.
    keypressedwait = (Microsoft.SmallBasic.Library.Primitive)1d;
    gamerunning = (Microsoft.SmallBasic.Library.Primitive)0d;
    pause = (Microsoft.SmallBasic.Library.Primitive)0d;
    pausegame();
    // The stats timer is paused and the stopwatch is reset, so the next game starts timing from
    // zero.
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
    // Every cube of the current level, rows times levellength, is made transparent. This has to
    // happen before level changes, because the row count is taken from leveldata[level].
    y = (Microsoft.SmallBasic.Library.Primitive)1d;
    while (true) {
      if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((y<=Microsoft.SmallBasic.Library.Array.GetItemCount(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(leveldata,level))))) {
        break;
      }
      x = (Microsoft.SmallBasic.Library.Primitive)1d;
      while (true) {
        if (!Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean((x<=levellength))) {
          break;
        }
        LitDev.LDShapes.BrushColour(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(Microsoft.SmallBasic.Library.Primitive.GetArrayValue(cube,x),y),(Microsoft.SmallBasic.Library.Primitive)"Transparent");
        x = x+(Microsoft.SmallBasic.Library.Primitive)1d;
      }
      y = y+(Microsoft.SmallBasic.Library.Primitive)1d;
    }
    // The title is set back to the bare version, which drops the mode suffix that refreshstats
    // adds.
    Microsoft.SmallBasic.Library.GraphicsWindow.Title = version;
  }
  /// <summary>
  /// This toggles pause only while a game runs. A paused game resumes the timer and stopwatch and
  /// accepts keys again; a running game stops them and blocks keys. Callers that need a fixed state
  /// set pause to the opposite value first. The overlay shown or hidden always follows the
  /// resulting pause value.
  /// </summary>
  internal static void pausegame() {
    LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning != (Microsoft.SmallBasic.Library.Primitive)0d)) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pause == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        pause = (Microsoft.SmallBasic.Library.Primitive)0d;
        LitDev.LDTimer.Resume(statsrefreshtimer);
        LitDev.LDStopwatch.Start(gametimetimer);
        keypressedwait = (Microsoft.SmallBasic.Library.Primitive)0d;
      } else {
        pause = (Microsoft.SmallBasic.Library.Primitive)1d;
        LitDev.LDTimer.Pause(statsrefreshtimer);
        LitDev.LDStopwatch.Stop(gametimetimer);
        keypressedwait = (Microsoft.SmallBasic.Library.Primitive)1d;
      }
    }
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pause == (Microsoft.SmallBasic.Library.Primitive)0d)) {
      Microsoft.SmallBasic.Library.Shapes.HideShape(pausebackground);
      Microsoft.SmallBasic.Library.Shapes.HideShape(pausetext);
      Microsoft.SmallBasic.Library.Shapes.HideShape(pausecontinuetext);
    } else {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(pause == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        Microsoft.SmallBasic.Library.Shapes.ShowShape(pausebackground);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(pausetext);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(pausecontinuetext);
      }
    }
    refreshstats();
  }
  /// <summary>
  /// This does nothing unless a game is running, so the title and texts keep their last values
  /// after endgame.
  /// </summary>
  internal static void refreshstats() {
    LitDev.LDWindows.CurrentID = (Microsoft.SmallBasic.Library.Primitive)1d;
    if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamerunning != (Microsoft.SmallBasic.Library.Primitive)0d)) {
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamemode == (Microsoft.SmallBasic.Library.Primitive)"InternalLevels")) {
        gamemodetitle = (Microsoft.SmallBasic.Library.Primitive)"Interne Level";
      } else {
        if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(gamemode == (Microsoft.SmallBasic.Library.Primitive)"ExternalLevels")) {
          gamemodetitle = (Microsoft.SmallBasic.Library.Primitive)"Externe Level";
        }
      }
      Microsoft.SmallBasic.Library.GraphicsWindow.Title = version+(Microsoft.SmallBasic.Library.Primitive)" - ["+gamemodetitle+(Microsoft.SmallBasic.Library.Primitive)"]";
      // Worked example: 125437 ms gives 125.437, and FixDecimal makes that 125.44. Minutes are
      // floor(125.44/60) = 2, and the remainder is 5.44.
      gametime = LitDev.LDStopwatch.ElapsedMilliseconds(gametimetimer)/(Microsoft.SmallBasic.Library.Primitive)1000d;
      gametime = LitDev.LDMath.FixDecimal(gametime,(Microsoft.SmallBasic.Library.Primitive)2d);
      timeminutes = Microsoft.SmallBasic.Library.Math.Floor(gametime/(Microsoft.SmallBasic.Library.Primitive)60d);
      // The remainder is split on a comma, so this relies on FixDecimal writing a comma as the
      // decimal separator. Element 1 holds the whole seconds and element 2 the hundredths. For
      // 5.44 the pieces are "5" and "44", which become "05" and "44".
      timeseconds = LitDev.LDText.Split(LitDev.LDMath.FixDecimal(Microsoft.SmallBasic.Library.Math.Remainder(gametime,(Microsoft.SmallBasic.Library.Primitive)60d),(Microsoft.SmallBasic.Library.Primitive)2d),(Microsoft.SmallBasic.Library.Primitive)",");
      timeseconds = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(timeseconds,(Microsoft.SmallBasic.Library.Primitive)1d);
      timemiliseconds = LitDev.LDText.Split(LitDev.LDMath.FixDecimal(Microsoft.SmallBasic.Library.Math.Remainder(gametime,(Microsoft.SmallBasic.Library.Primitive)60d),(Microsoft.SmallBasic.Library.Primitive)2d),(Microsoft.SmallBasic.Library.Primitive)",");
      timemiliseconds = Microsoft.SmallBasic.Library.Primitive.GetArrayValue(timemiliseconds,(Microsoft.SmallBasic.Library.Primitive)2d);
      // Minutes and seconds are padded with a leading zero to two digits: 2 becomes "02".
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timeminutes) == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        timeminutes = Microsoft.SmallBasic.Library.Text.Append((Microsoft.SmallBasic.Library.Primitive)"0",timeminutes);
      }
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timeseconds) == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        timeseconds = Microsoft.SmallBasic.Library.Text.Append((Microsoft.SmallBasic.Library.Primitive)"0",timeseconds);
      }
      // The fraction digits are padded on the right, because "4" means 40 hundredths and not 4.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds) == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        timemiliseconds = Microsoft.SmallBasic.Library.Text.Append(timemiliseconds,(Microsoft.SmallBasic.Library.Primitive)"0");
      }
      // A whole-second remainder has no comma, so element 2 is empty and the fraction is shown as
      // "00".
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds) == (Microsoft.SmallBasic.Library.Primitive)0d)) {
        timemiliseconds = Microsoft.SmallBasic.Library.Text.Append((Microsoft.SmallBasic.Library.Primitive)"00",timemiliseconds);
      }
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(Microsoft.SmallBasic.Library.Text.GetLength(timemiliseconds)>(Microsoft.SmallBasic.Library.Primitive)2d)) {
        LitDev.LDMath.FixDecimal(timemiliseconds,(Microsoft.SmallBasic.Library.Primitive)2d);
      }
      Microsoft.SmallBasic.Library.Shapes.SetText(statscoloredtext,(Microsoft.SmallBasic.Library.Primitive)"Gefärbt: "+colorareacubesgotten+(Microsoft.SmallBasic.Library.Primitive)"/"+colorareacubestotal);
      Microsoft.SmallBasic.Library.Shapes.SetText(statscurrentleveltext,(Microsoft.SmallBasic.Library.Primitive)"Level: "+level);
      Microsoft.SmallBasic.Library.Shapes.SetText(statsgametime,(Microsoft.SmallBasic.Library.Primitive)"Zeit: "+timeminutes+(Microsoft.SmallBasic.Library.Primitive)":"+timeseconds+(Microsoft.SmallBasic.Library.Primitive)"."+timemiliseconds);
      // With debugvalues set to 1, this title replaces the one set above and adds the position,
      // delay and key state.
      if (Microsoft.SmallBasic.Library.Primitive.ConvertToBoolean(debugvalues == (Microsoft.SmallBasic.Library.Primitive)1d)) {
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = version+(Microsoft.SmallBasic.Library.Primitive)" - ["+gamemodetitle+(Microsoft.SmallBasic.Library.Primitive)"] - X: "+cubeposx+(Microsoft.SmallBasic.Library.Primitive)" | Y: "+cubeposy+(Microsoft.SmallBasic.Library.Primitive)" | Delay: "+delay+(Microsoft.SmallBasic.Library.Primitive)" ms"+(Microsoft.SmallBasic.Library.Primitive)" | CurrentKey: "+currentkey+(Microsoft.SmallBasic.Library.Primitive)" | NextKey: "+nextkey;
      }
    }
  }
  public _SmallBasicProgram() {
  }
}
