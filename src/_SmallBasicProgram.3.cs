internal sealed partial class _SmallBasicProgram
{
    internal static void loadcustomleveldata()
    {
        LitDev.LDWindows.CurrentID = 1;
        lastline = LitDev.LDFile.Length(filepath);
        rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, lastline);
        // The level number on the file's last line is taken as the highest level. maxlevel ends up
        // one past it, so every level loop below runs to maxlevel - 1.
        maxlevel = LitDev.LDText.Split(rowstring, @"LevelData[");
        maxlevel = LitDev.LDText.Split(maxlevel[1], @"]");
        maxlevel = maxlevel[1];
        maxlevel += 1;
        {
            i = 1;
            for (; (i <= (maxlevel - 1)); i = (i + 1))
            {
                {
                    j = 1;
                    for (; (j <= playfieldheight); j = (j + 1))
                    {
                        // Every row of every level is blanked first, up to playfieldheight, so no
                        // row is left over from an earlier load.
                        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"", leveldata[i], j), leveldata, i);
                    }
                }
            }
        }
        showsaveloadprogressbar();
        {
            levelnr = 1;
            for (; (levelnr <= (maxlevel - 1)); levelnr = (levelnr + 1))
            {
                currentrow = 0;
                rowsfound = 0;
                firstrowfound = 0;
                secondrowfound = 0;
                allrowsfound = 0;
                firstrow = 0;
                secondrow = 0;
                while ((allrowsfound == 0))
                {
                    currentrow += 1;
                    rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, currentrow);
                    levelnrtest = LitDev.LDText.Split(rowstring, @"LevelData[");
                    levelnrtest = LitDev.LDText.Split(levelnrtest[1], @"]");
                    levelnrtest = levelnrtest[1];
                    if ((levelnr == levelnrtest))
                    {
                        if ((firstrowfound != 1))
                        {
                            firstrow = currentrow;
                            firstrowfound = 1;
                        }
                    }
                    else {
                        // An empty parsed number ends the last level's block, so the last level
                        // needs a line after its rows that carries no level number.
                        if (((levelnr + 1) == levelnrtest || levelnrtest == @""))
                        {
                            if ((secondrowfound != 1))
                            {
                                lastrow = (currentrow - 1);
                                allrowsfound = 1;
                                secondrowfound = 1;
                            }
                        }
                    }
                }
                levelrows = ((lastrow + 1) - firstrow);
                leveldatarow = 0;
                {
                    i = firstrow;
                    for (; (i <= lastrow); i = (i + 1))
                    {
                        refreshsaveloadprogressbar();
                        rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, i);
                        leveldatarow += 1;
                        // Strips the "LevelData[n][r] = " prefix. r is counted from 1 within the
                        // level, so the file's row indices must start at 1 and run without gaps,
                        // or the prefix is not matched. Example: LevelData[2][3] = "XOOX" becomes
                        // "XOOX" after the next line.
                        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(LitDev.LDText.Replace(rowstring, (((@"LevelData[" + levelnr) + @"][") + leveldatarow) + @"] = ", @""), leveldata[levelnr], leveldatarow), leveldata, levelnr);
                        // Character 34 is the double quote, so this removes the quotes around the
                        // row text.
                        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(LitDev.LDText.Replace(leveldata[levelnr][leveldatarow], Microsoft.SmallBasic.Library.Text.GetCharacter(34), @""), leveldata[levelnr], leveldatarow), leveldata, levelnr);
                    }
                }
            }
        }
        hidesaveloadprogressbar();
    }
    internal static void initializecube()
    {
        LitDev.LDWindows.CurrentID = 1;
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        // The pen width is 1 here so the ball gets an outline. It is set back to 0 before the
        // rectangle under it is created.
        playercircle = Microsoft.SmallBasic.Library.Shapes.AddEllipse(cubesize, cubesize);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 0;
        Microsoft.SmallBasic.Library.Shapes.Move(playercircle, 0, 0);
        playerbrush = LitDev.LDShapes.BrushGradient(@"1=CornflowerBlue;2=RoyalBlue", @"R");
        LitDev.LDShapes.BrushShape(playercircle, playerbrush);
        // The ball (z 2) draws over the coloured square under it (z 1). Both stay hidden until
        // startlevel.
        LitDev.LDShapes.ZIndex(playercircle, 2);
        Microsoft.SmallBasic.Library.Shapes.HideShape(playercircle);
        playercircleunderground = Microsoft.SmallBasic.Library.Shapes.AddRectangle(cubesize, cubesize);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 0;
        Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, 0, 0);
        LitDev.LDShapes.ZIndex(playercircleunderground, 1);
        Microsoft.SmallBasic.Library.Shapes.HideShape(playercircleunderground);
        // This adds to the same counter the progress bar in createalllevelshapes reads.
        shapescreated += 1;
    }
    internal static void createalllevelshapes()
    {
        LitDev.LDWindows.CurrentID = 1;
        {
            x = 1;
            for (; (x <= playfieldwidth); x = (x + 1))
            {
                {
                    y = 1;
                    for (; (y <= playfieldheight); y = (y + 1))
                    {
                        cube = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddRectangle(cubesize, cubesize), cube[x], y), cube, x);
                        LitDev.LDShapes.BrushColour(cube[x][y], @"Transparent");
                        // Cell (1,1) sits one cube in from the left and one cube below statsspace,
                        // so index 0 is a margin.
                        Microsoft.SmallBasic.Library.Shapes.Move(cube[x][y], (x * cubesize), ((y * cubesize) + statsspace));
                        shapescreated += 1;
                        // The bar starts at 20. Example: a 10x10 grid with 50 shapes counted gives
                        // 50/100*100 + 20 = 70.
                        LitDev.LDControls.ProgressBarValue(progressbar, ((((shapescreated / (playfieldwidth * playfieldheight)) * 100) + 20)));
                    }
                }
            }
        }
        walltex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + @"\Wall.png"));
        floortex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + @"\Floor.png"));
        emptytex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + @"\Empty.png"));
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        // The overlay is 10 wider than the window and starts at x = -5, so its side borders fall
        // outside the window.
        pausebackground = Microsoft.SmallBasic.Library.Shapes.AddRectangle((Microsoft.SmallBasic.Library.GraphicsWindow.Width + 10), 100);
        Microsoft.SmallBasic.Library.Shapes.Move(pausebackground, -5, 200);
        LitDev.LDShapes.BrushColour(pausebackground, @"CornflowerBlue");
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(pausebackground, 80);
        LitDev.LDShapes.ZIndex(pausebackground, 5);
        // The font must be set before GetWidth, because the centring offset is measured with the
        // current font.
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 40;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = @"True";
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = @"MidnightBlue";
        pausetext = Microsoft.SmallBasic.Library.Shapes.AddText(@"PAUSE");
        Microsoft.SmallBasic.Library.Shapes.Move(pausetext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth(@"PAUSE") / 2)), 204);
        LitDev.LDShapes.ZIndex(pausetext, 5);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 20;
        pausecontinuetext = Microsoft.SmallBasic.Library.Shapes.AddText(@"Drücke P zum Fortfahren");
        Microsoft.SmallBasic.Library.Shapes.Move(pausecontinuetext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth(@"Drücke P zum Fortfahren") / 2)), 260);
        LitDev.LDShapes.ZIndex(pausecontinuetext, 5);
        // This resets the font to 12, not bold, after the pause texts.
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 12;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = @"False";
        Microsoft.SmallBasic.Library.Shapes.HideShape(pausebackground);
        Microsoft.SmallBasic.Library.Shapes.HideShape(pausetext);
        Microsoft.SmallBasic.Library.Shapes.HideShape(pausecontinuetext);
        levelshadow = Microsoft.SmallBasic.Library.Shapes.AddRectangle(200, 200);
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(levelshadow, 40);
        LitDev.LDShapes.BrushColour(levelshadow, @"Black");
        LitDev.LDEffect.Blur(levelshadow, @"1=Gaussian;2=5");
        LitDev.LDShapes.PenWidth(levelshadow, 0);
        // Z-index -1 puts the shadow behind the tiles.
        LitDev.LDShapes.ZIndex(levelshadow, -1);
        Microsoft.SmallBasic.Library.Shapes.HideShape(levelshadow);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        levelfinishedbackground = Microsoft.SmallBasic.Library.Shapes.AddRectangle((Microsoft.SmallBasic.Library.GraphicsWindow.Width + 10), 100);
        Microsoft.SmallBasic.Library.Shapes.Move(levelfinishedbackground, -5, 200);
        LitDev.LDShapes.BrushColour(levelfinishedbackground, @"CornflowerBlue");
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(levelfinishedbackground, 80);
        LitDev.LDShapes.ZIndex(levelfinishedbackground, 5);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 50;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = @"True";
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = @"MidnightBlue";
        // The text is fixed when the shape is created, using the value of level at that moment.
        levelfinishedtext = Microsoft.SmallBasic.Library.Shapes.AddText(((@"Level " + level) + @" fertig!"));
        Microsoft.SmallBasic.Library.Shapes.Move(levelfinishedtext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth(((@"Level " + level) + @" fertig!")) / 2)), 215);
        LitDev.LDShapes.ZIndex(levelfinishedtext, 5);
        Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedbackground);
        Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedtext);
    }
    internal static void drawlevel()
    {
        LitDev.LDWindows.CurrentID = 1;
        // This stays 0 until nextlevelwaitstartlevel sets it to 1.
        gamerunning = 0;
        colorareacubestotal = 0;
        {
            x = 1;
            for (; (x <= (maxlevel - 1)); x = (x + 1))
            {
                {
                    y = 1;
                    for (; (y <= playfieldheight); y = (y + 1))
                    {
                        cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"", cubetype[x], y), cubetype, x);
                    }
                }
            }
        }
        {
            y = 1;
            for (; (y <= Microsoft.SmallBasic.Library.Array.GetItemCount(leveldata[level])); y = (y + 1))
            {
                levellength = Microsoft.SmallBasic.Library.Text.GetLength(leveldata[level][y]);
                {
                    x = 1;
                    for (; (x <= levellength); x = (x + 1))
                    {
                        levelblock = Microsoft.SmallBasic.Library.Text.GetSubText(leveldata[level][y], x, 1);
                        // S is the start cell. Like O, it is a paintable floor tile, marked "0" in
                        // cubetype and counted in colorareacubestotal. X becomes a wall. A space
                        // gets the empty texture and leaves cubetype empty.
                        if ((levelblock == @"S"))
                        {
                            cubeposx = x;
                            cubeposy = y;
                            LitDev.LDShapes.BrushShape(cube[x][y], floortex);
                            cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"0", cubetype[x], y), cubetype, x);
                            colorareacubestotal += 1;
                        }
                        else {
                            if ((levelblock == @"X"))
                            {
                                LitDev.LDShapes.BrushShape(cube[x][y], walltex);
                                cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"X", cubetype[x], y), cubetype, x);
                            }
                            else {
                                if ((levelblock == @"O"))
                                {
                                    LitDev.LDShapes.BrushShape(cube[x][y], floortex);
                                    cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"0", cubetype[x], y), cubetype, x);
                                    colorareacubestotal += 1;
                                }
                                else {
                                    if ((levelblock == @" "))
                                    {
                                        LitDev.LDShapes.BrushShape(cube[x][y], emptytex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // The width comes from the last row's length only, so this assumes all rows are the same
        // length.
        levelshadowwidth = (levellength * cubesize);
        levelshadowheight = (Microsoft.SmallBasic.Library.Array.GetItemCount(leveldata[level]) * cubesize);
        LitDev.LDShapes.SetSize(levelshadow, levelshadowwidth, levelshadowheight);
        LitDev.LDShapes.Move(levelshadow, 30, (statsspace + 30));
    }
    internal static void startlevel()
    {
        LitDev.LDWindows.CurrentID = 1;
        // This is reset before the start tile is painted. It is then set to 1, so the start tile
        // counts as already coloured.
        colorareacubesgotten = 0;
        Microsoft.SmallBasic.Library.Shapes.Move(playercircle, (cubeposx * cubesize), ((cubeposy * cubesize) + statsspace));
        Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, (cubeposx * cubesize), ((cubeposy * cubesize) + statsspace));
        levelrandomcolor = Microsoft.SmallBasic.Library.GraphicsWindow.GetRandomColor();
        // A lightness outside 0.5 to 0.6 is replaced with 0.30 to 0.60. GetRandomNumber(60) gives
        // 1 to 60, and values below 30 are raised to 30. Example: 12 gives 0.30, and 45 gives
        // 0.45.
        if (((LitDev.LDColours.GetLightness(levelrandomcolor) > 0.6) || (LitDev.LDColours.GetLightness(levelrandomcolor) < 0.5)))
        {
            randomlightness = Microsoft.SmallBasic.Library.Math.GetRandomNumber(60);
                    if ((randomlightness < 30))
                    {
                        randomlightness = 30;
                    }
            randomlightness /= 100;
            levelrandomcolor = LitDev.LDColours.HSLtoRGB(LitDev.LDColours.GetHue(levelrandomcolor), LitDev.LDColours.GetSaturation(levelrandomcolor), randomlightness);
        }
        // This runs after the lightness step and reads the adjusted lightness, so the first change
        // is kept. A saturation outside 0.4 to 0.6 is replaced with 0.20 to 0.60.
        if (((LitDev.LDColours.GetSaturation(levelrandomcolor) > 0.6) || (LitDev.LDColours.GetSaturation(levelrandomcolor) < 0.4)))
        {
            randomsaturation = Microsoft.SmallBasic.Library.Math.GetRandomNumber(60);
                    if ((randomsaturation < 20))
                    {
                        randomsaturation = 20;
                    }
            randomsaturation /= 100;
            levelrandomcolor = LitDev.LDColours.HSLtoRGB(LitDev.LDColours.GetHue(levelrandomcolor), randomsaturation, LitDev.LDColours.GetLightness(levelrandomcolor));
        }
        LitDev.LDShapes.BrushColour(cube[cubeposx][cubeposy], levelrandomcolor);
        colorareacubesgotten = 1;
        Microsoft.SmallBasic.Library.Shapes.ShowShape(playercircle);
        LitDev.LDShapes.BrushColour(playercircleunderground, levelrandomcolor);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(playercircleunderground);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(levelshadow);
        // The game is not marked running here. nextlevelwaitstartlevel pauses this timer again and
        // sets gamerunning to 1.
        LitDev.LDTimer.Resume(nextlevelwait);
    }
    internal static void nextlevelwaitstartlevel()
    {
        // The wait timer is paused first so it does not keep running once the level has started.
        LitDev.LDTimer.Pause(nextlevelwait);
        gamerunning = 1;
        LitDev.LDTimer.Resume(statsrefreshtimer);
        LitDev.LDStopwatch.Start(gametimetimer);
    }
}
