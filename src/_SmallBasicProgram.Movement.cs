/*
 * Runs the gameplay of sliding the player circle across a grid of cells. keypressed turns arrow
 * keys into slides. Each slide moves the player circle one cell at a time until it meets an "X"
 * cell, painting each "0" cell it passes in levelrandomcolor and counting the new ones. When
 * colorareacubesgotten reaches colorareacubestotal, nextlevel clears the board and loads the next
 * level or ends the game. The methods share static state: gamerunning gates movement,
 * keypressedwait marks a slide in progress, nextkey buffers one arrow to run afterwards, and
 * wallhit ends each slide loop.
 */
using Microsoft.SmallBasic.Library;

internal sealed partial class _SmallBasicProgram
{
  /// <summary>
  /// Called from a slide step once every colour cell is painted. Sound.PlayAndWait blocks until the
  /// clip ends, so the finish message stays up for the clip's length. This call returns only after
  /// the next level is drawn and started, or the game is ended.
  /// </summary>
  internal static void nextlevel()
  {
    // Cleared first so the slide loops and key handling stop acting on the board while the finish
    // message plays, and processnextkey does not replay the last key in the next level.
    gamerunning = 0;
    nextkey = "";
    // Pausing the stats timer and stopping the game stopwatch freezes the shown time during the
    // finish screen.
    LitDev.LDTimer.Pause(statsrefreshtimer);
    LitDev.LDStopwatch.Stop(gametimetimer);
    Shapes.SetText(levelfinishedtext, "Level " + level + " fertig!");
    Shapes.ShowShape(levelfinishedtext);
    Shapes.ShowShape(levelfinishedbackground);
    Shapes.ShowShape(levelfinishedbackground);
    Sound.PlayAndWait(Program.Directory + "\\" + "Level_finished.mp3");
    Shapes.HideShape(levelfinishedbackground);
    Shapes.HideShape(levelfinishedtext);
    // Makes window 1 the target of the shape calls that follow.
    LitDev.LDWindows.CurrentID = 1;
    Shapes.HideShape(playercircle);
    Shapes.HideShape(playercircleunderground);
    Shapes.HideShape(levelshadow);
    // Makes every cell of the finished level transparent, with rows from 1 to the entry count of
    // leveldata for this level and columns from 1 to levellength. It must run before level is
    // incremented below.
    for (y = 1; Primitive.ConvertToBoolean(y <= Array.GetItemCount(Primitive.GetArrayValue(leveldata, level))); y += 1)
    {
      for (x = 1; Primitive.ConvertToBoolean(x <= levellength); x += 1)
      {
        LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, x), y), "Transparent");
      }
    }
    level += 1;
    // With maxlevel 6, finishing level 5 makes level 6 and ends the game, so a level numbered
    // maxlevel is never drawn.
    if (Primitive.ConvertToBoolean(level == maxlevel))
    {
      // endgame runs before the congratulation dialog; the text depends on gamemode, and any value
      // other than the two checked shows no dialog.
      endgame();
      if (Primitive.ConvertToBoolean(gamemode == "InternalLevels"))
      {
        FC.FCDialogs.T_InformationDialogTitle = version;
        FC.FCDialogs.ShowMessageAsInformation("Gratulation, du hast das gesamte Spiel durchgespielt!" + SayPlus.SPSpecialChars.NewLine + "Danke für\'s Spielen! ;)" + SayPlus.SPSpecialChars.NewLine + SayPlus.SPSpecialChars.NewLine + "Zeit: " + timeminutes + ":" + timeseconds + "." + timemiliseconds);
      }
      else if (Primitive.ConvertToBoolean(gamemode == "ExternalLevels"))
      {
        FC.FCDialogs.T_InformationDialogTitle = version;
        FC.FCDialogs.ShowMessageAsInformation("Gratulation, du hast die Externen Level durchgespielt!" + SayPlus.SPSpecialChars.NewLine + "Danke für\'s Spielen! ;)" + SayPlus.SPSpecialChars.NewLine + SayPlus.SPSpecialChars.NewLine + "Zeit: " + timeminutes + ":" + timeseconds + "." + timemiliseconds);
      }
    }
    else
    {
      // drawlevel and startlevel run inside the slide step that called nextlevel, so the new level
      // starts before that step's pacing delay and the originating keypressed call return.
      drawlevel();
      startlevel();
    }
  }

  /// <summary>
  /// In window 2 the E key plays an animation. Every key then retargets window 1, P pauses, and
  /// arrow keys start slides while gamerunning is non-zero.
  /// </summary>
  internal static void keypressed()
  {
    if (Primitive.ConvertToBoolean(LitDev.LDWindows.Active == 2))
    {
      if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "E"))
      {
        // Redraws programshape 50 times with 1 ms delays. Each redraw places it at (55,1), offsets
        // it by a random 1 to 5 pixels in x and y and gives it a random pen colour; afterwards it
        // is restored as black text at (55,5).
        for (i = 1; Primitive.ConvertToBoolean(i <= 50); i += 1)
        {
          Shapes.SetText(programshape, "YOU ARE AMAZE-ING!");
          Shapes.Move(programshape, 55, 1);
          FC.FCControls.MoveBy(programshape, Math.GetRandomNumber(5), Math.GetRandomNumber(5));
          LitDev.LDShapes.Font(programshape, "Segoe UI", 30, "True", "True");
          LitDev.LDShapes.PenColour(programshape, GraphicsWindow.GetRandomColor());
          Program.Delay(1);
        }
        LitDev.LDShapes.PenColour(programshape, "Black");
        Shapes.Move(programshape, 55, 5);
      }
    }
    LitDev.LDWindows.CurrentID = 1;
    if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "P"))
    {
      pausegame();
    }
    if (Primitive.ConvertToBoolean(gamerunning != 0))
    {
      // keypressedwait is 1 while a slide from an earlier call is still running. A key arriving
      // then only replaces nextkey, and currentkey keeps the key that started the slide.
      if (Primitive.ConvertToBoolean(keypressedwait != 1))
      {
        currentkey = GraphicsWindow.LastKey;
      }
      // nextkey holds at most one buffered arrow, and any non-arrow key clears it. Pressing Right
      // and then Space during a slide leaves nothing to replay.
      nextkey = "";
      if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Up"))
      {
        nextkey = "Up";
      }
      else if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Down"))
      {
        nextkey = "Down";
      }
      else if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Left"))
      {
        nextkey = "Left";
      }
      else if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Right"))
      {
        nextkey = "Right";
      }
      if (Primitive.ConvertToBoolean(keypressedwait != 1))
      {
        // The slide loop tests wallhit first, so it must be cleared here or no step would run.
        wallhit = 0;
        keypressedwait = 1;
        if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Up"))
        {
          cubemoveup();
        }
        else if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Down"))
        {
          cubemovedown();
        }
        else if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Left"))
        {
          cubemoveleft();
        }
        else if (Primitive.ConvertToBoolean(GraphicsWindow.LastKey == "Right"))
        {
          cubemoveright();
        }
        // After the first slide, this runs the buffered key once. If no other key was pressed,
        // nextkey equals the key just used. That slide already stopped against an "X" cell, so the
        // replay steps into the wall, steps back and ends without moving.
        processnextkey();
        keypressedwait = 0;
      }
    }
  }

  /// <summary>
  /// Runs one slide for nextkey with the same flag handling as keypressed: wallhit is cleared so
  /// the loop starts, and keypressedwait stays 1 so keys pressed meanwhile only update nextkey. An
  /// empty or non-arrow nextkey does nothing.
  /// </summary>
  internal static void processnextkey()
  {
    wallhit = 0;
    keypressedwait = 1;
    if (Primitive.ConvertToBoolean(nextkey == "Right"))
    {
      cubemoveright();
    }
    else if (Primitive.ConvertToBoolean(nextkey == "Left"))
    {
      cubemoveleft();
    }
    else if (Primitive.ConvertToBoolean(nextkey == "Up"))
    {
      cubemoveup();
    }
    else if (Primitive.ConvertToBoolean(nextkey == "Down"))
    {
      cubemovedown();
    }
    keypressedwait = 0;
  }

  /// <summary>
  /// Slides up, meaning decreasing cubeposy, one cell per iteration until wallhit is set. The other
  /// three move methods repeat these steps along another axis or sign.
  /// </summary>
  internal static void cubemoveup()
  {
    if (Primitive.ConvertToBoolean(gamerunning == 1))
    {
      LitDev.LDWindows.CurrentID = 1;
      while (Primitive.ConvertToBoolean(wallhit == 0))
      {
        // Start of this step; used below to subtract the step's own work time from movementdelay.
        starttime = Clock.ElapsedMilliseconds;
        cubeposy -= 1;
        // cubetype is indexed [x][y]; "0" is an open cell and "X" a wall. For any other value the
        // position changes, but nothing is drawn or counted and the slide does not stop.
        if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "0"))
        {
          // Pixel position is the column or row times cubesize, with y shifted down by statsspace.
          // For example, cubesize 40 and statsspace 60 put cell (3,2) at (120,140).
          Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          // The cell's background colour marks it as visited: only a cell not yet in
          // levelrandomcolor is counted, so crossing a painted cell again leaves
          // colorareacubesgotten unchanged.
          if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += 1;
          }
          else if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          // Reaching colorareacubestotal finishes the level; wallhit is raised before nextlevel
          // because the loop condition tests it.
          if (Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal))
          {
            wallhit = 1;
            nextlevel();
          }
          // Paces the slide at one cell per movementdelay ms. With movementdelay 50 and 12 ms
          // spent in this step, it waits 38 ms; a step taking 50 ms or more waits nothing.
          delay = movementdelay - (Clock.ElapsedMilliseconds - starttime);
          if (Primitive.ConvertToBoolean(delay > 0))
          {
            Program.Delay(delay);
          }
        }
        else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "X"))
        {
          // Steps back out of the wall so cubeposy stays on the last open cell, then ends the
          // slide.
          cubeposy += 1;
          wallhit = 1;
        }
      }
    }
  }

  /// <summary>
  /// Same steps as cubemoveup with cubeposy increasing, which moves the circle down the screen
  /// because pixel y grows with the row.
  /// </summary>
  internal static void cubemovedown()
  {
    if (Primitive.ConvertToBoolean(gamerunning == 1))
    {
      LitDev.LDWindows.CurrentID = 1;
      while (Primitive.ConvertToBoolean(wallhit == 0))
      {
        starttime = Clock.ElapsedMilliseconds;
        cubeposy += 1;
        if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "0"))
        {
          Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += 1;
          }
          else if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          if (Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal))
          {
            wallhit = 1;
            nextlevel();
          }
          delay = movementdelay - (Clock.ElapsedMilliseconds - starttime);
          if (Primitive.ConvertToBoolean(delay > 0))
          {
            Program.Delay(delay);
          }
        }
        else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "X"))
        {
          // Undoes the step into the wall.
          cubeposy -= 1;
          wallhit = 1;
        }
      }
    }
  }

  /// <summary>
  /// Same steps as cubemoveup along x, stepping to lower cubeposx.
  /// </summary>
  internal static void cubemoveleft()
  {
    if (Primitive.ConvertToBoolean(gamerunning == 1))
    {
      LitDev.LDWindows.CurrentID = 1;
      while (Primitive.ConvertToBoolean(wallhit == 0))
      {
        starttime = Clock.ElapsedMilliseconds;
        cubeposx -= 1;
        if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "0"))
        {
          Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += 1;
          }
          else if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          if (Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal))
          {
            wallhit = 1;
            nextlevel();
          }
          delay = movementdelay - (Clock.ElapsedMilliseconds - starttime);
          if (Primitive.ConvertToBoolean(delay > 0))
          {
            Program.Delay(delay);
          }
        }
        else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "X"))
        {
          // Returns to the last open column before stopping.
          cubeposx += 1;
          wallhit = 1;
        }
      }
    }
  }

  /// <summary>
  /// Same steps as cubemoveup along x, stepping to higher cubeposx.
  /// </summary>
  internal static void cubemoveright()
  {
    if (Primitive.ConvertToBoolean(gamerunning == 1))
    {
      LitDev.LDWindows.CurrentID = 1;
      while (Primitive.ConvertToBoolean(wallhit == 0))
      {
        starttime = Clock.ElapsedMilliseconds;
        cubeposx += 1;
        if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "0"))
        {
          Shapes.Move(playercircleunderground, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          Shapes.Move(playercircle, cubeposx * cubesize, cubeposy * cubesize + statsspace);
          if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) != levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
            colorareacubesgotten += 1;
          }
          else if (Primitive.ConvertToBoolean(FC.FCControls.GetBackground(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy)) == levelrandomcolor))
          {
            LitDev.LDShapes.BrushColour(Primitive.GetArrayValue(Primitive.GetArrayValue(cube, cubeposx), cubeposy), levelrandomcolor);
          }
          refreshstats();
          if (Primitive.ConvertToBoolean(colorareacubesgotten == colorareacubestotal))
          {
            wallhit = 1;
            nextlevel();
          }
          delay = movementdelay - (Clock.ElapsedMilliseconds - starttime);
          if (Primitive.ConvertToBoolean(delay > 0))
          {
            Program.Delay(delay);
          }
        }
        else if (Primitive.ConvertToBoolean(Primitive.GetArrayValue(Primitive.GetArrayValue(cubetype, cubeposx), cubeposy) == "X"))
        {
          // Returns to the last open column before stopping.
          cubeposx -= 1;
          wallhit = 1;
        }
      }
    }
  }

  /// <summary>
  /// Acts only on gamemodeselbox. Index 1 shows intleveltext and hides extleveltext, the path box
  /// and the file button; index 2 reverses this. Other indexes and other combo boxes change
  /// nothing.
  /// </summary>
  internal static void cmbboxchange()
  {
    if (Primitive.ConvertToBoolean(LitDev.LDControls.LastComboBox == gamemodeselbox))
    {
      if (Primitive.ConvertToBoolean(LitDev.LDControls.LastComboBoxIndex == 1))
      {
        Controls.ShowControl(intleveltext);
        Controls.HideControl(extleveltext);
        Controls.HideControl(customlevelpathbox);
        Controls.HideControl(fileselectbtn);
      }
      else if (Primitive.ConvertToBoolean(LitDev.LDControls.LastComboBoxIndex == 2))
      {
        Controls.HideControl(intleveltext);
        Controls.ShowControl(extleveltext);
        Controls.ShowControl(customlevelpathbox);
        Controls.ShowControl(fileselectbtn);
      }
    }
  }
}
