internal sealed partial class _SmallBasicProgram
{
    internal static void loadcustomleveldata()
    {
        LitDev.LDWindows.CurrentID = 1;
        // LDFile.Length gives the file's line count, so the next ReadLine fetches the final line.
        // The highest level number is taken from that line, so the file must end with the rows of
        // its highest-numbered level.
        lastline = LitDev.LDFile.Length(filepath);
        rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, lastline);
        // The number is cut out in two splits. Element 1 of the split on "LevelData[" is taken as
        // the text after that prefix, and element 1 of the split on "]" as the level index. For a
        // last line LevelData[12][7] = "XOOX" this yields 12.
        maxlevel = LitDev.LDText.Split(rowstring, @"LevelData[");
        maxlevel = LitDev.LDText.Split(maxlevel[1], @"]");
        maxlevel = maxlevel[1];
        // One is added so that maxlevel is one past the highest level. In the example 12 becomes
        // 13, and each loop bound maxlevel - 1 gives back 12.
        maxlevel += 1;
        // The loops below run to maxlevel - 1, the highest level number in the file. For each such
        // level, rows 1 to playfieldheight are set to an empty value. In Small Basic an empty
        // value removes the entry, so rows left by an earlier load are dropped and drawlevel's row
        // count sees only the rows read below. Rows above playfieldheight are not touched.
        for (i = 1; (i <= (maxlevel - 1)); i = (i + 1))
        {
            for (j = 1; (j <= playfieldheight); j = (j + 1))
            {
                // The nested SetArrayValue is the Small Basic form of leveldata[i][j] = value. The
                // inner call returns row array i with element j changed, and the outer call stores
                // that row array back under index i. The same pattern recurs wherever a two-index
                // array is written.
                leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"", leveldata[i], j), leveldata, i);
            }
        }
        // The bar shown here is advanced once per copied row in the loop below and hidden when
        // every level is done.
        showsaveloadprogressbar();
        for (levelnr = 1; (levelnr <= (maxlevel - 1)); levelnr = (levelnr + 1))
        {
            // These flags and row markers are reset for every level. Without the reset, a later
            // level would see firstrowfound already 1 and keep the previous level's firstrow.
            currentrow = 0;
            rowsfound = 0;
            firstrowfound = 0;
            secondrowfound = 0;
            allrowsfound = 0;
            firstrow = 0;
            secondrow = 0;
            // The scan ends only when the line after the current level's block is found. That line
            // is either one whose level number is levelnr + 1, or one from which no level number
            // can be cut.
            while ((allrowsfound == 0))
            {
                currentrow += 1;
                // Lines are read by index from the file on each pass. Nothing is cached between
                // levels.
                rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, currentrow);
                levelnrtest = LitDev.LDText.Split(rowstring, @"LevelData[");
                levelnrtest = LitDev.LDText.Split(levelnrtest[1], @"]");
                // levelnrtest holds the first bracketed number of this line, that is, the level
                // the line belongs to.
                levelnrtest = levelnrtest[1];
                if ((levelnr == levelnrtest))
                {
                    // Only the first matching line is kept as firstrow. Later lines of the same
                    // level pass through here without changing it.
                    if ((firstrowfound != 1))
                    {
                        firstrow = currentrow;
                        firstrowfound = 1;
                    }
                }
                else {
                    // A line of any other level, such as an earlier one, is skipped. The block
                    // ends at the first line numbered levelnr + 1 or with an empty number. So
                    // levels must appear in ascending order, each directly followed by the next. A
                    // line without a number placed before a level's last row ends that level
                    // early.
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
            // levelrows counts the lines in the block. In the example above it is 22 + 1 - 15 = 8.
            levelrows = ((lastrow + 1) - firstrow);
            leveldatarow = 0;
            // The block's lines are copied in file order into rows 1, 2, 3 and so on of
            // leveldata[levelnr].
            for (i = firstrow; (i <= lastrow); i = (i + 1))
            {
                refreshsaveloadprogressbar();
                rowstring = Microsoft.SmallBasic.Library.File.ReadLine(filepath, i);
                leveldatarow += 1;
                // The prefix to remove is rebuilt from levelnr and the running row counter, spaces
                // around "=" included. It only matches if the file numbers each level's rows 1, 2,
                // 3 in the same order and uses exactly the form LevelData[n][r] = . Otherwise
                // Replace finds nothing and the prefix stays in the row text.
                leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(LitDev.LDText.Replace(rowstring, (((@"LevelData[" + levelnr) + @"][") + leveldatarow) + @"] = ", @""), leveldata[levelnr], leveldatarow), leveldata, levelnr);
                // Character 34 is the double quote, so the quoted row is reduced to its bare
                // cells. Example: "XOSX" in quotes becomes XOSX, which drawlevel reads one
                // character at a time.
                leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(LitDev.LDText.Replace(leveldata[levelnr][leveldatarow], Microsoft.SmallBasic.Library.Text.GetCharacter(34), @""), leveldata[levelnr], leveldatarow), leveldata, levelnr);
            }
        }
        // The bar is hidden only after all levels up to maxlevel - 1 are copied.
        hidesaveloadprogressbar();
    }
    internal static void loadleveldata()
    {
        // Each level is given whole as one array of its rows: X wall, O floor, S start, space empty.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXX;2=XOOOX;3=XOOXX;4=XXOX ;5= XOXX;6= XOSX;7= XXXX;", leveldata, 1);
        // Each literal uses Small Basic's array text form, index=value;, so leveldata[n] becomes
        // an array of rows with keys 1 upward. drawlevel walks these keys from 1 and reads each
        // row's characters from the left.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXX;2=XSOX;3=XXOX;4=XXOX;5=XOOX;6=XOOX;7=XXXX;", leveldata, 2);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXX  XXX;2=XOXXXXOX;3=XOSOOOOX;4=XOOXXXOX;5=XOOX XOX;6=XOOXXXOX;7=XXOOOOOX;8= XXXXXXX;", leveldata, 3);
        // Rows are padded with spaces to one width. drawlevel sets the shadow width from the
        // length of the last row it reads, so uneven rows would change the shadow size.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=    XXXX;2=    XOOX;3=  XXXOOX;4=XXXOOOOX;5=XOXOXOXX;6=XOOOOOX ;7=XOSXXXX ;8=XXXX    ;", leveldata, 4);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXX     ;2=XOXXXXXX;3=XOOOOOSX;4=XOOXXXXX;5=XXOX    ;6= XOX    ;7= XOX    ;8= XXX    ;", leveldata, 5);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXX    ;2=XOOOXXXX ;3=XOXOOOOX ;4=XXXXXOOX ;5=XXX XOOX ;6=XSX XOOXX;7=XOXXXOOOX;8=XOOOOOXOX;9=XXXXXXXXX;", leveldata, 6);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXX  ;2=XOOOOOOX  ;3=XOOXXXXX  ;4=XXOX      ;5= XOX XXXXX;6= XOX XOOSX;7= XOXXXOXXX;8= XOOOOOX  ;9= XXXXXXX  ;", leveldata, 7);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXX XXX  ;2=XOX XOXXX;3=XOXXXOOOX;4=XOOOOOOSX;5=XOXXOOXOX;6=XOXXOOXOX;7=XOXXOOOOX;8=XOOOOOOOX;9=XXXXXXOOX;10=     XXXX;", leveldata, 8);
        // Leading spaces are empty cells too. They push this level's walls to the right within the
        // grid, and drawlevel paints them with the empty texture.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=        XXX;2=        XSX;3=        XOX;4=        XOX;5=        XOX;6=XXXXX   XOX;7=XOOOXXXXXOX;8=XOOOOOOOOOX;9=XXXXXXXXXXX;", leveldata, 9);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXX    XXX ;2=XOX    XOXX;3=XOX    XOOX;4=XOX    XOOX;5=XOXXXXXXOOX;6=XOOOOOOOOOX;7=XXXXXOXXOXX;8=XXOOOOOOOOX;9=XOOOOOXSOOX;10=XXXXXXXXXXX;", leveldata, 10);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=       XXXX ;2=       XSOXX;3= XXXXXXXXOOX;4= XOOOOOOOOOX;5= XOXXXXXOXOX;6=XXOXXXXXOXOX;7=XOOOOOOOOOOX;8=XXXXXXXXOXOX;9=       XOXOX;10=       XOOOX;11=       XXXXX;", leveldata, 11);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXX ;2=XOOOOOOOOOXX;3=XXXXXXOOOOOX;4=XOOOOOOOOXXX;5=XOXXXXOXXXXX;6=XOXXXOOOOOOX;7=XOOOOSOOOXOX;8=XOXXXXOOOOOX;9=XOX  XXOXXOX;10=XOX   XOOOOX;11=XXX   XXXXXX;", leveldata, 12);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXXX ;2=XOOOOXXOOOOX ;3=XOXXOXOOOXXX ;4=XOOOOOOOOOOX ;5=XXXXOXOOXXOX ;6=   XOXOOXXOXX;7=   XOOOOSXOOX;8=   XXXOXXXOOX;9=     XOXXXOOX;10=     XOOOOOOX;11=     XOOXXXOX;12=     XXXX XXX;", leveldata, 13);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXX       ;2=XOOX       ;3=XOOX       ;4=XOOX       ;5=XOOXXXXXXXX;6=XOOSOOOOOOX;7=XOOOXXXXXOX;8=XOOOX   XOX;9=XOXOXXXXXOX;10=XOOOOOOOXOX;11=XXOOXXOOOOX;12= XXXXXXXXXX;", leveldata, 14);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1= XXXXXXXXXXXX ;2= XOOOOOOOOOOX ;3= XOXXXXXOXXXX ;4= XOXXXXXOXXXXX;5= XOXOOOOOOOOOX;6=XXOOOOOOOXXXOX;7=XOOOOXXXOOOOOX;8=XOOOXXXXOXXOXX;9=XOXOXXXSOOOOOX;10=XOXOXXOOXXXOXX;11=XOOOXXOOOOOOX ;12=XXXXXXXXXXXXX ;", leveldata, 15);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXX;2=XOOOOOOOOX;3=XOOOOOXXOX;4=XXOXXXXXOX;5= XOXXXXXOX;6=XXOOOOOOOX;7=XOOOXXXXXX;8=XOSOX     ;9=XOXXX     ;10=XXX       ;", leveldata, 16);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXX     ;2=XOOSOOOOOXXXXX ;3=XXXOOOOOOOOOOX ;4=  XXXXXXXOOOOX ;5= XXXXXXXXOXXXXX;6= XOOOOOOOOOOOOX;7= XOXXXXXXOXXXOX;8=XXOOXXXXXOOOOOX;9=XOOOOOOOOOOXXOX;10=XOOOXXXXXOXXXOX;11=XOXOXXXXXOX XOX;12=XXXOOOOOOOX XOX;13=  XXXXXXXXX XXX;", leveldata, 17);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=      XXXXXXXXX;2=      XOOOOOSOX;3=      XOXXXXOXX;4= XXXXXXOXXXXOX ;5= XOOOOOOOOXXOX ;6=XXOXXXXXXXXXOX ;7=XOOOOOOOOOOOOX ;8=XOOXXXXXXXXXOX ;9=XOOOOOOOXX XOXX;10=XOOOOOOOOXXXOOX;11=XXOOOOOXOOXOOOX;12= XXXXXXXOOOOXXX;13=       XXOOOX  ;14=        XXXXX  ;", leveldata, 18);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=       XXXXXXX ;2=XXXXX  XOOOOOXX;3=XOOOX  XOXOOOOX;4=XOXOXXXXOOOXOOX;5=XOXOXXOOOOOOOOX;6=XOXOXXOXOOXXOXX;7=XOXOXXOXXOXXOOX;8=XOXOXXOXXOXXXOX;9=XOXOXXOXOOOXXOX;10=XSOOOOOXOOOOXOX;11=XXXOXXOOOOOOOOX;12=  XOOOOOOOOOOXX;13=  XXXXXOOOXOOOX;14=      XXXXXXXXX;", leveldata, 19);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1= XXXXXXXXXXXXXXX;2= XOOOOOOOXXOOXOX;3= XXXOXOXOXXOOXOX;4=   XOSOXOXOOOOOX;5=   XXOXXOXXXOOOX;6=XXXXXOXXOX XOOXX;7=XOOOXOXXOXXXOOX ;8=XOXOXOXXOOOOOOXX;9=XOXOOOXXXXXXOOOX;10=XOXXXOXXXXXXOXXX;11=XOOOOOOOOOOOOOX ;12=XOXXXOXXXXXXXXX ;13=XXX XXX         ;", leveldata, 20);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=      XXXXXXXXXX;2=      XOOOOOOOOX;3=      XOXXXXXXOX;4=      XOXXXXXXOX;5=    XXXOXOXXOOOX;6=    XOOOOOOXOXOX;7=    XOXOXOOOOXOX;8=    XOXOXOXXOOOX;9=    XOOOOOOOXXXX;10=    XOXOOOOOOOOX;11=    XOXXXOXOOOOX;12=XXXXXSOOXOXOXXXX;13=XOOOXOOOOOXOOOXX;14=XOOOOOOXXXXXOOOX;15=XXXXXXXX   XXXXX;", leveldata, 21);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXXXXXXX;2=XOOXOOOOXXOOOOOX;3=XXOXOXXOOOOOOOOX;4= XOXOXXOXXOXXXXX;5= XOOOOOXXOOXXXXX;6= XOOOOOOOOOOOOOX;7= XOXXXOXXOXXXXOX;8= XOX XOXXOX  XOX;9= XOX XOXXOX  XOX;10=XXOXXXOXXOX  XOX;11=XOOOOOOXXOX  XOX;12=XOXXXXOXXOX  XSX;13=XOOOOOOOOOX  XXX;14=XXXXXXXXXXX     ;", leveldata, 22);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=       XXXXXXX   ;2=     XXXOOOOOX   ;3=   XXXOOOOOOOX   ;4=   XOOOXOXXXOXXXX;5=   XOOOOOOOOOOOOX;6=XXXXXOOXOXXXOXOXX;7=XOOOXOOXOXXXOXOX ;8=XOXOXOOXOOXXOXOX ;9=XOXOXOOXXOXXOXOX ;10=XOXOOOOOOOOOOXOX ;11=XOXXXOOXXOXXOXOX ;12=XOX XOOXXOXSOOOX ;13=XOX XOOOOOOOOOXX ;14=XOXXXOXXXXXXXOOXX;15=XOOOOOOOOOOOOXOOX;16=XXXXXXXXXXXXXXXXX;", leveldata, 23);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXX          ;2=XOOOXOOX       XXX;3=XOXOXOSX       XOX;4=XOOOXOXX       XOX;5=XOXXXOX        XOX;6=XOOXXOXXXXX    XOX;7=XXOOOOOOOOXXXXXXOX;8=XOOOXOXXXOOOOOOOOX;9=XOOOXOX XXXXXXXXOX;10=XOOOXOXXXXXXXXXXOX;11=XOOOXOOOOOOOOOXXOX;12=XOOOOOOOOOOOOOOOOX;13=XXOOXXXXXXXXOXXXOX;14= XOOOOOOOOOOOXXXOX;15= XXOOOOOOOOOOOOOOX;16=  XXXXXXXXXXXXXXXX;", leveldata, 24);
        // Levels grow in rows and columns as the number rises. Cells are addressed as cube[x][y],
        // so a level can only be drawn where the playfield has a cell for every position it uses.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=      XXXXXXXXXXXX;2=XXXXXXXOOOOOOOOOSX;3=XOOOOOOOOOOXXXXXOX;4=XOXXXXXOXXOX   XOX;5=XOOOOOOOXXOX   XOX;6=XOXXXXXXXXOXXXXXOX;7=XOOOXOOOOOOOOOOOOX;8=XOXOXXXXXXOXXXXXXX;9=XOXOXXXXXXOX      ;10=XOOOOOOOOOOX      ;11=XOOOXXXXXXXX      ;12=XXXXX             ;", leveldata, 25);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXXXXXX    ;2=XOOOOOOOXOOOOOX    ;3=XXXXOXOOOOOOOOX    ;4=XOOOOXOOOOOOOXX    ;5=XOXXOXOXXOXXOX     ;6=XOXXOXOXXOXXOX     ;7=XOXXOXXXXOXXOXXXXX ;8=XOXXOX  XOOOOOOOOX ;9=XOXXOX  XXXXOXXXOXX;10=XOXXOXXXXXXXOXXOOOX;11=XOXXOOOOOOOOOXXOOOX;12=XOXXXXXXXXXXOXXOOOX;13=XOXXXXXXXXXXOXXOOOX;14=XOOOOOOOOOOOOOOOXXX;15=XOXXXXXXXXXXOXXXXOX;16=XOOOOOOOOOOOOOOOOSX;17=XXXXXXXXXXXXXXXXXXX;", leveldata, 26);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXXXXXXXXX ;2=XOOOOOOOOOOOOOOOOX ;3=XOXSOOOOOOOOOOOOOX ;4=XOXXXXXXXXXOXXXXXX ;5=XOXXXXX   XOXOOOOX ;6=XOXOOOX   XOXXOXOX ;7=XOOOOOX   XOXXOXOX ;8=XXXOXXXXXXXOXXOXOXX;9=  XOX XXOOOOOOOOOOX;10=  XOX XOOOOOXXOXOOX;11=XXXOXXXOXXXOXXOXOOX;12=XOOOOOOOOOOOXXOXOOX;13=XXXXXXXOOOOOOOOXXOX;14=      XOXXXOOXOXXOX;15=      XOOOOOOXOOXOX;16=      XXXXXXXXXOOXX;17=              XXXX ;", leveldata, 27);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=              XXXXXX;2=XXXX          XOOOOX;3=XOOXX         XOOXOX;4=XOOOXXXXX     XOOXOX;5=XOOOXXOOX     XXXXOX;6=XXXOOOOOX     XOOOOX;7=  XXXOOXXXXXXXXOXOOX;8=  XOOOOOOOOOOOOOOOOX;9=XXXOXOOOOOOOOOOOOOXX;10=XOOOOOXXXXXXXXXOXXX ;11=XOXOXOX       XOX   ;12=XOXOXOXXXXXXXXXOX   ;13=XOOOOOOOOOOOOOOOX   ;14=XOXXXOXXXXXXXXXOX   ;15=XOXXXOXXXOOOOOOOX   ;16=XOOOOOOOOOSXXXXXX   ;17=XXXXXXXXXXXX        ;", leveldata, 28);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=           XXXXXXX ;2=           XSOOOOX ;3= XXXXXXXXXXXOXXXOX ;4= XOOOOOOOOOOOOOOOX ;5= XOXXXXXXXXXOXOXOX ;6= XOX  XXXXXXOXOXOXX;7= XOXXXXOOOOOOOOOOOX;8= XOOOXXOXXXXXXOXOOX;9= XXXOXXOXXXOOOOOOOX;10= XOOOOOOOOOOOOOXXOX;11= XOXOXOOOOOOOOOOOOX;12=XXOXOXOOXXXOXXOXOOX;13=XOOOOOOOOOOOOOOXOOX;14=XOXXOOOOXXXOOOOOOOX;15=XOXXXXOXX XXXXOOOOX;16=XXX  XOXXXXXXXOXOXX;17=     XOOOOOOOOOOOX ;18=     XXXXXXXXXXXXX ;", leveldata, 29);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=       XXXXX XXXXXX;2=XXXXXXXXOOOXXXOOOOX;3=XOOOOXXOOXOOOOOXXOX;4=XOXXOOOOXXOXXXXXXOX;5=XOXXXXXOXOOX    XOX;6=XOOOOXXOXOOX    XOX;7=XOOXOOOOOOOXX   XOX;8=XXOXXOXXXOOOX   XOX;9= XOXXOOOOOOOXXXXXOX;10= XOXXOXXXOXOOOOXXOX;11= XOXXOXXXOXXXXXXXOX;12= XOOOOOOOOOXXXXXXOX;13= XXXXOXXXOOOOOOOOOX;14=    XOX XOOOXXXXXXX;15=    XOX XOXXXXXX   ;16=    XOXXXOXXXXSX   ;17=    XOOOOOOOOOOX   ;18=    XXXXXXXXXXXX   ;", leveldata, 30);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXXXXXXXXXXXX;2=XOXXOOXOOOOOOOOOOOOOX;3=XOOOOOOOOOOOOOOOOOOXX;4=XOOXOOOXOOOOOOOOOOOOX;5=XOOOOXXXXXXXXXXXXXOOX;6=XXOXOXXXXXXXXXXXXXOOX;7= XOXOXXOOOOOOOOOOOOOX;8= XOXXXXXXXXXXXXXOXOOX;9= XOXXXXXXXXXXXXXOXOXX;10=XXOOOOOOOOOOOOOOOOOX ;11=XOOOOOOOOOOOOOOOOXOX ;12=XOXXXXXXXXXXOXXXXXOX ;13=XOXXXX     XOX   XOX ;14=XOXOOXXXXXXXOXXXXXOXX;15=XOOOOOOOOOOXSOOOOOOOX;16=XXXXOOOOOOOOOXXXXXOOX;17=   XXXXXXXXXXX   XXXX;", leveldata, 31);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=    XXXXXXXXXXXXXXXXXX;2=  XXXOOOOOOOOOOOOXXOOX;3=XXXOOOXXXXXXXXXXOXXOOX;4=XOOOOSOOOOOOOOOOOOOOOX;5=XOOOOXXXXXXXXXXXOXXXOX;6=XOOOOX         XOX XOX;7=XOOOOX         XOX XOX;8=XOOOOXXXXXXXXXXXOXXXOX;9=XOOOOOOOOOOOOOOOOOOXOX;10=XOOXOXXXXXXXXXXXOXOXOX;11=XOOXOXXXXXXXXXXXOXOXOX;12=XOOXOOOOOOOOOOOOOOOOXX;13=XOOXOXXXXXXXXXXXOXOOX ;14=XOOXOX    XOOOOOOOOOX ;15=XOOOOX    XOXOXXXXOOX ;16=XXOXOXXXXXXOXOXXXXOOX ;17= XOOOOOOOOXOOOOOOXOOX ;18= XOOXXXXXXXXXOOOOOOOX ;19= XXXX       XXXXXXXXX ;", leveldata, 32);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXXXXXXXXXXXX ;2=XOOOOOOOOOOOOOOOOOOOX ;3=XOOXXXOXXXXXXXXXXXXOX ;4=XOOX XOXXXXXXXXXXXXOXX;5=XOOX XOOOOOOOOOOOOOOSX;6=XOOX XOXXOXXXXXXXXXOXX;7=XOOXXXOXXOX       XOX ;8=XOOOOOOXXOXXXXXXXXXOX ;9=XXOXXXOXXOOOOOOOOOOOXX;10= XOOOXOXXOXOXXXXOXOOOX;11= XOXOXOXXOXOXXXXOXOOOX;12=XXOXOXOOOOOOOOOOOOOOOX;13=XOOOOOOOOXXOXXXXOXOOOX;14=XOOXOOOOOOOOOOOOOOOOOX;15=XOOXXOOXXXXOXXXXOOOXOX;16=XOOOOOOOOOOOX  XXXXXXX;17=XXOXXOOXXXXXX         ;18= XOOOOXX              ;19= XXXXXX               ;", leveldata, 33);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXX           ;2=XOOOOOOOOOX           ;3=XOXXOXXXXOX        XXX;4=XOXXOXXXXOXX       XOX;5=XOOOOOOOOOOX       XOX;6=XOOXOXXOXOOX       XOX;7=XOOXOXXOXOOX       XOX;8=XOOXOXOOXOOX       XOX;9=XOOXOXOXXOOX      XXOX;10=XOOXOXOXXOOXXXXXXXXOOX;11=XOOXOOOXXOOOOOOOOOOOOX;12=XOOXXOOXXOXXXXXXOXXOOX;13=XOOXXOOXXOXXX  XOXXOOX;14=XOOXXOOOOOOOX  XOXOOOX;15=XOOXXXOXXXOOXXXXOXOOXX;16=XXOOOOOOOOOOOOOOOOOOOX;17=XOOXXXOOOOOOOXXXOOOOXX;18=XSOOOOOOOOOXXXXXOOOOOX;19=XXXXXXXXXOOOOOOXOOXOOX;20=        XXXXXXXXXXXXXX;", leveldata, 34);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXX                  ;2=XOOOX XXXX             ;3=XOXOX XOOXXXXXXXXXXX   ;4=XOXOX XOOOOOOOOOOOOXXXX;5=XOXOX XXOXOOOOOOOOOOOOX;6=XOXOX  XOXOXXXXXXXOXXOX;7=XOXOXXXXOXOXXXXXXXOXXOX;8=XOXOOOOOOXOXOOOOOOOOOOX;9=XOXOXXXOOXOXXXXXOXOXXXX;10=XOOOOOOOOOOOOXOOOOOX   ;11=XXXOXXXOOXXXXXOXOXOXXXX;12=XXXOXXOOOX   XOXOXXOOOX;13=XOOOOOOOXX   XOOOOOOOXX;14=XOXOOXOXX    XOOOXXXXX ;15=XOXOOXOX     XXOOX     ;16=XOXOOXOXXXXXXXXOOXXX   ;17=XOOOOOOOOOOOOOOOOOOXX  ;18=XOXXOXOXOXOXXXXOOOOOX  ;19=XOOOOXOOOXSOOOOOOXXXX  ;20=XXXXXXXXXXXXXXXXXX     ;", leveldata, 35);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1= XXX                   ;2= XOXXXXXXXXXXXXXXXXXX  ;3= XOOOSOOOOOOOOOOOOOOXX ;4=XXOOOOOOOOOOOOOOOOOOOX ;5=XOOXXOXXXXXXXXXXXXXOOX ;6=XOOXOOX         XOOOOX ;7=XOOOOOXXXXXXXXXXXOXXOX ;8=XOXOOOOOOOOOOOOOOOOOOX ;9=XOOOOOOOOOOOOOOOOOXXOX ;10=XOXXOXXXOOOOOOOOOOOOXX ;11=XOOOOXXXOXXXXXXXXXXOXXX;12=XXXXOOOOOX   XXXXXXOOOX;13= XOOOOXXOX   XOOOOOOOXX;14= XOXOOXXOXXXXXXXXXXXXX ;15= XOXOOOOOOOOOXXXXXX    ;16= XOXXOXXOXXXOOOOOOX    ;17= XOXXOOOOX XXXXXXOXXXXX;18= XOOOXXOOXXXXXOOOOOOOOX;19= XOXOOOOOOOOOOOOOOOOOOX;20= XXXXXXOOXXXXXXXXOOOOXX;21=      XXXX      XXXXXX ;", leveldata, 36);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=    XXXXXXXXXXXXXX      ;2=    XOOOOOOOOOOOOXXXXXX ;3=XXXXXXXXOXXXXXOOOOOOSOX ;4=XOOOOOOOOXOOOOOOOOOOOOXX;5=XOXXXOOOOOOOOOOOOOOOOOOX;6=XOX XOXXOXOXXXOXXXXXOOOX;7=XOX XOXXOXOX XOX   XOXOX;8=XOX XOXXOXOXXXOXXXXXOXOX;9=XOX XOOOOOOOOXOOOOOXOOOX;10=XOX XXXXOXOXOXOXOXOOOXXX;11=XOXXXXXXOXOXOXOXOXXXOXX ;12=XOOOOOOOOOOOOOOXOOOOOOX ;13=XOXXXOXXOOOXOOXXOXXXOOX ;14=XOX XOXXXXXXXOXXOX XOOX ;15=XOX XOX     XOXXOX XOOX ;16=XOXXXOXXXXXXXOXXOX XOOX ;17=XOOOOOOOOOOOOOOOOX XOOX ;18=XXXXXOXXXXXXXXXXOX XOOX ;19=    XOXXXXXXXXXXOX XOOX ;20=    XOOOOOOOOOOOOX XOOX ;21=    XXXXXXXXXXXXXX XXXX ;", leveldata, 37);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXX      XXXXXXX   ;2=XOOXOOOX     XXOOOOOX   ;3=XOOOOOOXXXXXXXOOOXXOXXXX;4=XXOOOOOOOOOOOOOXOOOOOOOX;5= XOOOXXOOOOOOOOOOOOXXXOX;6= XOOOOOOXXXXXXOXXXOOOOOX;7= XOOXXXOX    XOOOOOOXXOX;8= XOOX XOX    XOXXXXXXXOX;9= XOOX XOX    XOX XXXXXOX;10= XOOX XOX    XOX XOOOOOX;11= XOOX XOX    XOXXXOXXXOX;12= XOOX XOX    XOOXXOX XOX;13=XXOOX XOX    XXOXXOX XOX;14=XOOOX XOXXXXXXXOXXOXXXOX;15=XXXOX XOOOOOOOOOOOOOOOSX;16=  XOXXXOXXXXXXOOXXOXXXOX;17=  XOOOOOXXXXXXOOOOOX XOX;18=  XXXXXXOOOOOOOXXXOX XOX;19=      XXOXXXXXXXXXOX XOX;20=      XOOOOOOOOOOOOX XOX;21=      XXXXXXXXXXXXXX XXX;", leveldata, 38);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXX        XXXXX ;2=XOOXXOOOOOX    XXXXXOOOXX;3=XOOOOOOOOOXXXXXXOOOOOOOOX;4=XOXOXOXXXXOOOOOOOOOXOXOOX;5=XOXOOOOOOOOOXXXOOXOXOXOOX;6=XOXXOOOOOOOOOOOOOOOOOOOOX;7=XOXXXXXXXOOOXXXOOXOXOXOOX;8=XOX     XOOOX XOOXOXOXXOX;9=XXX XXXXXOXOX XOOXXXOOOOX;10=    XOOOOOXXX XOOX XOXOXX;11=    XOXXXXX   XOOXXXOXOX ;12= XXXXOXXXXXXXXXOOOXXOXOX ;13= XOOOOOOOOOOOOOOOOOOOOOX ;14= XXXXSXXXXXXOOOOOOXOOXOX ;15=    XXX    XOXXXXOXOOXOX ;16=           XOXXXXOXOOXOX ;17=           XOOOOOOXOOOOX ;18=           XXXXXXXXXXXOXX;19=                     XOOX;20=                     XXXX;", leveldata, 39);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXX                ;2=XOOOOOOXXXX             ;3=XOXOOOOOOOX             ;4=XOXOXXOXXOX             ;5=XOOOXOOOOOX             ;6=XOOOXOOXXOX             ;7=XXOOXOOXXOXXXXXXXXX     ;8= XOOOOOOOOOOOOOOOOX     ;9= XXOXOOOXOXXXXXXXOX     ;10=  XOOOXOXOX     XOX     ;11=  XOOXXOXOXXXXXXXOXXX   ;12=  XOOOOOOOOOOOOOOOOOXXXX;13=  XXOOOOOOXSOOOOOOOOOOOX;14= XXXOXXOXXXXXXXXXOXXXXOX;15= XOXOOOOOOOOOOOOOOX  XOX;16=XXOOOOOOXXXXXXXOXXXXXXOX;17=XOOOOOXXOOOOOOOOOOOOOOOX;18=XOXXOOOOOXXXXXXOXXXXXXXX;19=XOXXOXXOOXXXXXXOX       ;20=XOOOOOOOOOOOOOOOX       ;21=XXXOOOOOXXXXXXXXX       ;22=  XXXXXXX               ;", leveldata, 40);
        // A row may start with a long run of spaces. Each space is still one column, so the x
        // index of every later character counts them.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=                XXXXXXX ;2=                XOOOOOX ;3=                XOXXXOX ;4=                XOX XOX ;5=                XOX XOX ;6=                XOX XOX ;7=       XXXXXXXXXXOXXXOX ;8=       XOOOOOOOOOOOOOOX ;9=       XXXXXXXOXXOXXXOX ;10=             XOXXOX XOX ;11=             XOXXOX XOX ;12=             XOXXOX XOX ;13=             XOXXOX XOX ;14=             XOXXOX XOX ;15=     XXXXXXXXXOXXOXXXOX ;16=     XOOOOOOOOOOOOOOOOXX;17=     XXXXXXXXXOXXOXXXXOX;18=    XXXXXXXXXXOXXOXXXOSX;19=XXXXXOOOOOOOOOOOOOOOOOXX;20=XOOOOOOOOOOOOXOXXOXXOXXX;21=XOOOOOXXXXXXOXOXOOOOOOOX;22=XXXXXXX   XOOOOXXXXXOOOX;23=          XXXXXX   XXXXX;", leveldata, 41);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=                    XXXXX ;2=        XXXXXXXXXXXXXOOOXX;3=        XOOOOOOOOOOOOOOXOX;4=        XXXXXXXXXXXOXOXXOX;5=                  XOXOXXOX;6=               XXXXOXOXXOX;7=XXXXXXXXXXXXXXXXOOOOOOOXOX;8=XOOOOOOOOOOOOOOOOOOOOOOOOX;9=XOXOXXXXXXXXXOXXOXXOXOOXOX;10=XOOOOOOOOOOOOOOOOOOOOOOXOX;11=XOXOXXXXXXXXXOOOOXXOXXOXOX;12=XOXOXXOX    XOXXXXXOXXOXOX;13=XOXOXXOX   XXOXXXXXOXOOXOX;14=XOXOXXOX   XOOOOOOOOXOOOOX;15=XOOOOOOXX  XOOXXXXXXXXOXXX;16=XXXOOOOOX  XOOOOOOOOOXOX  ;17=  XOXXXXXXXXOOXXOXXXXXOX  ;18=XXXOX XOOOOOOOOOOOSXXXOX  ;19=XOOOX XOXXXXXXXXOOOOOOOX  ;20=XOOOXXXOXXXXXXXXOXXXXXXX  ;21=XXOOOOOOOOOOOOOOOX        ;22=XOOOOXXXXXXXXXXXXX        ;23=XXXXXX                    ;", leveldata, 42);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=         XXXXXXXXXXXXXXXX  ;2=        XXOOXXOOOOOOOOOOX  ;3=XXXXXXX XOOOOOOOOOOOXXXXXXX;4=XOOOOOXXXXOXXXXOXXXOXXXXXOX;5=XOOOOOOOOOOXOOOOX XSOOOOXOX;6=XXXXXOXXXXOXOOXXXXXOXXXOOOX;7=XXX XOOOOOOOOOOOOOOOOOXOOOX;8=XOXXXOXOXXXXOOXXXXXOXOOOOOX;9=XOOOOOOOOOOOOOOOOOOOOOOOOXX;10=XOXXXOOOOOOOOOOOOOOOOOXOXX ;11=XOXXXOXOXXOXXOXXOOOOOOOOX  ;12=XOXOOOOOOOOOOOXOOXXXXXXOXX ;13=XOOOXOOOXXOXXOXOXOOOXXOOOX ;14=XXXOXXXXXXOOOOOOXOOOOOOOOX ;15=  XOX    XOXXOXXXOXOXXOXXX ;16=  XXX    XOXXOXXXXXOXXOXX  ;17=         XOXXOOOOOOOOOOOX  ;18=         XOXXOXOOOOOOOOOX  ;19=         XOXXOXXXXXOOXXOX  ;20=         XOXXOXXXXXOOXXOX  ;21=  XXXXXXXXOOOOOOOOOOOXXOX  ;22=  XOOOOOOOOOOOOOOOXXOOXXX  ;23=  XXXXXXXXXXXXXXXXXXXXX    ;", leveldata, 43);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=     XXXXXXXXXXXXXXXXX    ;2= XXX XOOOOOOOOOOOOOOOX    ;3=XXOX XOXXXXXXXXOXXXXOX    ;4=XOOX XOXXXXXXXXOXXXXOXXX  ;5=XOOX XOOOOOOSOOOXXOOOOOX  ;6=XOOX XOXXXXXOXXXXXOXOXOX  ;7=XOOX XOX   XOX   XOXOXOX  ;8=XOOX XOXXXXXOXXXXXOXOXOX  ;9=XOOX XOOOOOOOOOOOOOOOOOX  ;10=XOOX XOOXXXXOXXXXXOXOXXX  ;11=XOOXXXOOXXXXOXXXXXOXOXXX  ;12=XOOOOOOOOOOXOOOOOOOOOOOX  ;13=XOXXXXOOXXOXOXXXXXOXXXOX  ;14=XOX  XOOXXOXOX   XOX XOX  ;15=XOX  XOOXXOXOX   XOX XOX  ;16=XOX  XOOXXOXOX   XOXXXOXXX;17=XOXXXXOOXXOXOXXXXXOOOOOOOX;18=XOOOOOOOOOOOOOOOOXXXXOOOOX;19=XXOXXXOOXXOXOXOOOX XXOOXXX;20= XOX XOOXXOXXXOXXXXXOOOOOX;21= XOXXXOOOOOOOOOOOOOOOOOXOX;22= XOOOOOOXOOOOXXOOOOOOOOOOX;23= XXXXXXOOOXXXOOOXXXXXXXXXX;24=      XXXXX XXXXX         ;", leveldata, 44);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXX                       ;2=XOOOXX        XXXXXXX       ;3=XXOOOX        XOOOOOX       ;4= XXXOXXXXXXXXXXOXXXOX       ;5= XOOOOOOOOOOOOOOOOOOXXXXX   ;6= XOXOXXXXXOOOOOOOOOOOOOOX   ;7= XOOOOOOOOOOSXXOXXXXXXXOX   ;8= XXXOXXXXXOXXXXOX    XXOXXX ;9=   XOOOOOOOX  XOX    XOOOOX ;10=   XXXXXXXXX  XOX    XOOXOX ;11=              XOX    XOOXOXX;12=  XXXXXXXXXXXXXOX    XOOOOOX;13=XXXOOOOOOOOOOXXOXXXXXXXOXOOX;14=XOOOOOOOOOOOOOOOOOOOOOOOOOOX;15=XXXOXXXXXXXXOXXXXXXXXOXOOOOX;16=  XOXXXXOOOOOOOOOOOOOOXOXOXX;17=  XOOOOOOOOOOOOOOOOOOOOOOOOX;18=  XOXXXXXXXXOXXXOXXXXXXXXXOX;19=  XOOOOOOOOOOOOOOOOOOOOOXOOX;20=  XXXXXXXXXXXXXOOOOOOOOOOOXX;21=              XOOOOOOOOXXOXX;22=              XXOXXOOOOOOOOX;23=               XOOOOOOOOOOOX;24=               XXXXXXXXXXXXX;", leveldata, 45);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=        XXXXXXXXXXXXXXXXXXX ;2=        XOOOSOOOOOOOOOOOOOX ;3=        XOXXOXXXOXXXXXXXXXX ;4=        XOXXOX XOOOOOOOOOOX ;5=   XXX  XOXXOX XOXXXXXXXXOX ;6=   XOXXXXOXXOX XOX      XOX ;7=   XOOOOOOOXOX XOX      XOX ;8=   XOXXXXOOXOX XOXXXXXXXXOX ;9=   XOXOOXOOXOX XOOOOOOOOXOXX;10=XXXXOXOOXOOXOX XOXXXXXXOOOOX;11=XOXXOXOOXOOXOX XOX  XXXXXOOX;12=XOOOOOOOOOOOOX XOX  XOOOOOOX;13=XOOXOXOOXOOXOX XOXXXXOXXXOXX;14=XOOXOXOOXOOXOX XOOOOOOOOOOX ;15=XOOOOOOOOOOXOX XOOOOOOXXXOX ;16=XXOXOOOOXOOXOX XXOXXXXX XOX ;17= XOXXOOXXOOXOXXXXOXXXXXXXXX ;18= XOXOOOOOOOOOOOOOOOOOOOOOOX ;19= XOOOOOXXOOOOXXXXOXXXXXXXOX ;20= XOXOOXXXOXOOOOOOOX     XOX ;21= XOXXOOOOOOXXXXXXXXXXXX XOX ;22= XOXXXXOOOOOOOOOOOOOOOX XOX ;23= XOOOOOOOOXXXXXXXXXXXXX XXX ;24= XXXXXXXXXX                 ;", leveldata, 46);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=  XXXXXXXXXXX                ;2=  XOOXOOOOOOXXXXXXXXXX       ;3=  XXOOOOOOOOOOOOOOOOOX       ;4=   XOXXXXXXOOXXXXXXXXX       ;5=   XOXXXOOOOOXX    XXX       ;6=   XOXXOOOOOOOX XXXXOXXXXX   ;7=  XXOXXOOXXOXOXXXOOOOOOOOX   ;8=  XOOOOOOOOOOOOOOOOOOOOXOXXXX;9=  XOOXXOOOOOOOOOOOOOOOOOOOOOX;10=  XOOXXXOXXOXOXXXOXXOOOXOXXOX;11=XXXOOXXXOXXOXOOXOOOOSXXXOXXOX;12=XOOOOOOOOOOOOOOOOOOOOOOOOOOOX;13=XXXOXXXXOXXOXOOXOOXXOXXXOXXXX;14= XXOOOOOOOOOOOOOOOXXOX XOOOOX;15= XOOOXXXOXXOXOOXOXXXOXXXOOXOX;16= XOOOXXXOOOOOOOXOOOOOOOOOOXOX;17=XXXXOOOOOOOOOXOXXXXXOXOOOOOOX;18=XOOOOOOXXOXOOOOOOOOOOOOOOOOXX;19=XOOOOXOXXOOOOOOOOOOOOOOOOOOOX;20=XXXXXXOXOOXOOOOXXXOXXXXXOOOOX;21=    XXOXOOXOXXXXXXOXXXXXXXOXX;22=    XOOOOOOOOOOOOOOOOOOOOOOOX;23=    XOOOOXXXXXXXXXOXXXXXXXOOX;24=    XXOOOOOOOOOOOOOX     XOOX;25=     XXXXXXXXXXXXXXX     XXXX;", leveldata, 47);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=     XXXXXXXXXXXXXXX         ;2=XXXXXXOOOOXOOOOOOOOXXXXXXX   ;3=XOOOOOOOOOOOXSOOOOOOOOOOOX   ;4=XOOOOOOOOOOOOOXXXXOXXXXXOX   ;5=XOXXXXXOOOOOOOOX XOX   XOX   ;6=XOXXXOOOOXXOOXOXXXOXXXXXOXXXX;7=XOOOOOOOOOOXOOOOOOOOOOOOOOOOX;8=XOXXXOXOXXOXOXOXXXOXXXXXOXXOX;9=XOOOOOOOOOOOOOOOOOOOXXXXOXXOX;10=XOOOOOOOOOOXXXOXXXOOOOOOOOOOX;11=XXXXXOXOXXXX XOOOOOOOXXXOXXOX;12=    XOXOX    XXXXOOOOX XOXXOX;13=    XOXOX       XOOOOX XOXXOX;14=    XOXOXXXXXX  XOOOOX XOXXOX;15= XXXXOXOXOOOOXXXXOXOOXXXOXXOX;16= XOOOOOOOOOOOOOOOOOOOOOOOXXOX;17= XXXXOXOXOOOOOXXXOXOOXXXOXXOX;18=    XOXOXXOXXXXXXOXOOXXXOXXOX;19=    XOOOOOOOOOOOOOOOOOOOOOOOX;20=   XXOXOXOOOOOOOOOOOXXXXXXXXX;21=   XOOOOOXOXXXXXXXXXX        ;22=   XXXXXOXOX                 ;23=       XOOOX                 ;24=       XXXXX                 ;", leveldata, 48);
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=XXXXXXXXXXXXXXXXXXXXXXXXXXXX  ;2=XOOOOOOOOOOOOOOOOOOOOOOOOOOX  ;3=XOXXXXXXXOOXXXXXXXXXXXXXXOOXX ;4=XOXXXXX XOOOOOOOOOXXXXXXXOOOX ;5=XOOOOOXXXOOXXXXXXOOOOOOOOOOOX ;6=XXXXXOXOOOOXXXXXXXXXXXXXOOOOX ;7=XXXXXOXOXXOOOOXOOOXX   XOSOOX ;8=XOOOOOOOOOOOOOOOOOOX   XOXOOX ;9=XOXXXOXOXXOXXOXOXOOX   XOXOOX ;10=XOX XOXOXXOXXOXOXOOX   XOXOOX ;11=XOX XOXOXXOXXOXOXOOX   XOXOOX ;12=XOXXXOXOXXOXXOXOXOOXXXXXOXOOX ;13=XOOXXOXOXXOXXOXOXOOXOOOOOOOOX ;14=XXOXXOXOXXOXXOXOOOOXXXOXOXOOX ;15= XOOOOOOOOOOOOOOOOXXXXOXOXOOXX;16= XXXXOXOXXOXXOOOOOOOOOOOOOOOOX;17=    XOXOXXOXXXXOOXXXXXOXOXOOOX;18=XXXXXOXOOOOOOOOOOX   XOXOXOOOX;19=XOOOOOXXXXOXXXXXOX   XOOOOOOOX;20=XXOXXOXXXXOXXXXXOXXX XOXOXXOOX;21=XXOOOOOOOOOOOOOOOOOX XOXOXXXOX;22=XOOXXOXXXXOXXXXXXXXXXXOXOOOXOX;23=XOOOOOOOOOOOOOOOOOOOOOOOOOOXOX;24=XOOXOXXXXXOOOOOOOOOOOOXXOXOOOX;25=XOOOOX   XXXXXXXXXOOOOOOOOOOXX;26=XXXXXX           XXXXXXXXXXXX ;", leveldata, 49);
        // Levels 1 to 50 are defined here. loadcustomleveldata clears and refills only levels 1 up
        // to the highest number in its file, so any higher-numbered level set here keeps this data
        // after such a load.
        leveldata = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"1=                      XXXXXXXX;2=                 XXXXXXOOOOOOX;3=                 XOOOOOXXXXXOX;4=                 XOOXXOX   XOX;5=                 XOOXXOX   XOX;6=XXXXXXXXXXXXXXXXXXOOXXOX   XOX;7=XOOOOOOOOOOOOOOOOOOOOOOXXXXXOX;8=XOXXXXXXXXXXOOOOOOOOXXOOOOOXOX;9=XOXXXXXXXXXXOXXXXXXOXXOXXXOXOX;10=XOOOOOOOOOOOOOOOOOOOOOOOOOOOOX;11=XOXXXXXXXXOXOXXXXXXOXXOXXXOXOX;12=XOX     XXOXOXXXXXXOXXOX XOXOX;13=XOX     XSOOOOOOOOOOXXOX XOXOX;14=XOX     XXOXOXXXXXXXXXOXXXOXOX;15=XOX      XOXOX     XOOOOOOOXOX;16=XOX      XOXOX     XOXXXXXOXOX;17=XOX      XOXOX     XOX   XOXOX;18=XOX      XOXOX     XOX   XOXOX;19=XOX      XOXOX     XOX   XOXOX;20=XOX      XOXOXXXXXXXOXXXXXOXOX;21=XOX      XOXOXOOOOOOOOOOOOOOOX;22=XOX      XOXOXOXXXXXOXXXXXXXOX;23=XOXXXXXXXXOOOOOOOOOOOOOOOOOXOX;24=XOOOOOOOOOOOOOOOXXXOOXXXXXOXOX;25=XOXXXXXXXXXXXXOOOOXOOOOOOOOOOX;26=XXX          XXXXXXXXXXXXXXXXX;", leveldata, 50);
    }
    internal static void initializecube()
    {
        // Window 1 is made the target of the shape calls that follow.
        LitDev.LDWindows.CurrentID = 1;
        // Shapes take the pen width in force when they are created. The width is 1 while the
        // ellipse is added, which gives it an outline, and 0 right after, so the square made next
        // has none.
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        playercircle = Microsoft.SmallBasic.Library.Shapes.AddEllipse(cubesize, cubesize);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 0;
        // Both player shapes sit at 0,0 while hidden. startlevel moves them onto the start cell
        // before showing them.
        Microsoft.SmallBasic.Library.Shapes.Move(playercircle, 0, 0);
        playerbrush = LitDev.LDShapes.BrushGradient(@"1=CornflowerBlue;2=RoyalBlue", @"R");
        LitDev.LDShapes.BrushShape(playercircle, playerbrush);
        // The circle is at z 2 and its square at z 1. The circle is drawn over the square that
        // shows the level color beneath it.
        LitDev.LDShapes.ZIndex(playercircle, 2);
        // Both shapes stay hidden until startlevel calls ShowShape on them.
        Microsoft.SmallBasic.Library.Shapes.HideShape(playercircle);
        playercircleunderground = Microsoft.SmallBasic.Library.Shapes.AddRectangle(cubesize, cubesize);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 0;
        Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, 0, 0);
        LitDev.LDShapes.ZIndex(playercircleunderground, 1);
        Microsoft.SmallBasic.Library.Shapes.HideShape(playercircleunderground);
        // The counter starts the count that createalllevelshapes turns into a progress bar value.
        shapescreated += 1;
    }
    internal static void createalllevelshapes()
    {
        LitDev.LDWindows.CurrentID = 1;
        // One rectangle is made for every playfield cell, column by column, and kept in
        // cube[x][y]. drawlevel and startlevel later restyle these rectangles instead of creating
        // new ones.
        for (x = 1; (x <= playfieldwidth); x = (x + 1))
        {
            for (y = 1; (y <= playfieldheight); y = (y + 1))
            {
                cube = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Shapes.AddRectangle(cubesize, cubesize), cube[x], y), cube, x);
                LitDev.LDShapes.BrushColour(cube[x][y], @"Transparent");
                // Indices start at 1, so x * cubesize leaves one cube of margin on the left and y
                // * cubesize + statsspace leaves one below the stats area. If cubesize were 20,
                // cell 1,1 would sit at 20, 20 + statsspace.
                Microsoft.SmallBasic.Library.Shapes.Move(cube[x][y], (x * cubesize), ((y * cubesize) + statsspace));
                shapescreated += 1;
                // The value is the share of cells created as a percentage, plus 20. For a 30 by 26
                // playfield (780 cells) with shapescreated at 390, the value is 390 / 780 * 100 +
                // 20 = 70.
                LitDev.LDControls.ProgressBarValue(progressbar, ((((shapescreated / (playfieldwidth * playfieldheight)) * 100) + 20)));
            }
        }
        // The three image brushes are read from files next to the program. drawlevel assigns one
        // of them to each cell by its level character.
        walltex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + @"\Wall.png"));
        floortex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + @"\Floor.png"));
        emptytex = LitDev.LDShapes.BrushImage((Microsoft.SmallBasic.Library.Program.Directory + @"\Empty.png"));
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        // The banner is 10 pixels wider than the window and is moved to x -5, so its edges extend
        // past both sides. Opacity 80 on Small Basic's 0 to 100 scale leaves the level faintly
        // visible, and z 5 keeps it above the cubes and player.
        pausebackground = Microsoft.SmallBasic.Library.Shapes.AddRectangle((Microsoft.SmallBasic.Library.GraphicsWindow.Width + 10), 100);
        Microsoft.SmallBasic.Library.Shapes.Move(pausebackground, -5, 200);
        LitDev.LDShapes.BrushColour(pausebackground, @"CornflowerBlue");
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(pausebackground, 80);
        LitDev.LDShapes.ZIndex(pausebackground, 5);
        // Text shapes take the font settings in force when they are added. Size and bold are set
        // first, and reset to 12 and plain after both pause texts exist.
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 40;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = @"True";
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = @"MidnightBlue";
        pausetext = Microsoft.SmallBasic.Library.Shapes.AddText(@"PAUSE");
        // GetWidth measures with the current font, so it must be called while size 40 is active.
        // The text is centred as window width / 2 - text width / 2; a window 800 wide and text 160
        // wide give x = 320.
        Microsoft.SmallBasic.Library.Shapes.Move(pausetext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth(@"PAUSE") / 2)), 204);
        LitDev.LDShapes.ZIndex(pausetext, 5);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 20;
        // The hint line is made and centred the same way, at size 20.
        pausecontinuetext = Microsoft.SmallBasic.Library.Shapes.AddText(@"Drücke P zum Fortfahren");
        Microsoft.SmallBasic.Library.Shapes.Move(pausecontinuetext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth(@"Drücke P zum Fortfahren") / 2)), 260);
        LitDev.LDShapes.ZIndex(pausecontinuetext, 5);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 12;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = @"False";
        // The pause banner and its two texts stay hidden until pause mode shows them.
        Microsoft.SmallBasic.Library.Shapes.HideShape(pausebackground);
        Microsoft.SmallBasic.Library.Shapes.HideShape(pausetext);
        Microsoft.SmallBasic.Library.Shapes.HideShape(pausecontinuetext);
        // The 200 by 200 size is only a start value. drawlevel resizes and moves this shape to
        // cover the current level.
        levelshadow = Microsoft.SmallBasic.Library.Shapes.AddRectangle(200, 200);
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(levelshadow, 40);
        LitDev.LDShapes.BrushColour(levelshadow, @"Black");
        // A blurred black shape at 40 opacity and z -1 sits behind the cubes, giving the level a
        // soft shadow.
        LitDev.LDEffect.Blur(levelshadow, @"1=Gaussian;2=5");
        LitDev.LDShapes.PenWidth(levelshadow, 0);
        LitDev.LDShapes.ZIndex(levelshadow, -1);
        Microsoft.SmallBasic.Library.Shapes.HideShape(levelshadow);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        // The level finished banner is built the same way as the pause banner, at the same
        // position and z 5.
        levelfinishedbackground = Microsoft.SmallBasic.Library.Shapes.AddRectangle((Microsoft.SmallBasic.Library.GraphicsWindow.Width + 10), 100);
        Microsoft.SmallBasic.Library.Shapes.Move(levelfinishedbackground, -5, 200);
        LitDev.LDShapes.BrushColour(levelfinishedbackground, @"CornflowerBlue");
        Microsoft.SmallBasic.Library.Shapes.SetOpacity(levelfinishedbackground, 80);
        LitDev.LDShapes.ZIndex(levelfinishedbackground, 5);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 50;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = @"True";
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = @"MidnightBlue";
        // The text is fixed when the shape is added, so it shows the value of level at this point.
        // No shape call here updates it later.
        levelfinishedtext = Microsoft.SmallBasic.Library.Shapes.AddText(((@"Level " + level) + @" fertig!"));
        Microsoft.SmallBasic.Library.Shapes.Move(levelfinishedtext, ((Microsoft.SmallBasic.Library.GraphicsWindow.Width / 2) - (LitDev.LDText.GetWidth(((@"Level " + level) + @" fertig!")) / 2)), 215);
        LitDev.LDShapes.ZIndex(levelfinishedtext, 5);
        // After this, font size 50 and bold stay set in the graphics window. Any text added
        // afterwards takes them unless changed.
        Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedbackground);
        Microsoft.SmallBasic.Library.Shapes.HideShape(levelfinishedtext);
    }
    internal static void drawlevel()
    {
        LitDev.LDWindows.CurrentID = 1;
        // gamerunning is cleared while the level is being built. nextlevelwaitstartlevel sets it
        // to 1 again once the wait timer has been paused.
        gamerunning = 0;
        // colorareacubestotal counts the cells that can be colored, meaning each S and O, for
        // comparison with colorareacubesgotten.
        colorareacubestotal = 0;
        for (x = 1; (x <= playfieldwidth); x = (x + 1))
        {
            for (y = 1; (y <= playfieldheight); y = (y + 1))
            {
                // Every cell type is set to an empty value, which removes the entry. Cells that
                // are spaces or lie outside this level end with no type, so no type from the
                // previous level remains.
                cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"", cubetype[x], y), cubetype, x);
            }
        }
        // The level's rows are walked from key 1 to the row count, and each row's characters from
        // 1 to its length. This maps text column x and row y directly to cube[x][y].
        for (y = 1; (y <= Microsoft.SmallBasic.Library.Array.GetItemCount(leveldata[level])); y = (y + 1))
        {
            // levellength is replaced on every row. After the loop it holds the last row's length,
            // which the shadow width uses.
            levellength = Microsoft.SmallBasic.Library.Text.GetLength(leveldata[level][y]);
            for (x = 1; (x <= levellength); x = (x + 1))
            {
                levelblock = Microsoft.SmallBasic.Library.Text.GetSubText(leveldata[level][y], x, 1);
                // S is a floor cell that also marks the player's start. If a level had several,
                // the last one read would set cubeposx and cubeposy.
                if ((levelblock == @"S"))
                {
                    cubeposx = x;
                    cubeposy = y;
                    LitDev.LDShapes.BrushShape(cube[x][y], floortex);
                    // The stored type is the digit 0, while level text uses the letter O for
                    // floor. Both S and O cells get the digit 0 here.
                    cubetype = Microsoft.SmallBasic.Library.Primitive.SetArrayValue(Microsoft.SmallBasic.Library.Primitive.SetArrayValue(@"0", cubetype[x], y), cubetype, x);
                    colorareacubestotal += 1;
                }
                else {
                    if ((levelblock == @"X"))
                    {
                        LitDev.LDShapes.BrushShape(cube[x][y], walltex);
                        // Walls get type X and are not counted among colorable cells.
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
                            // Spaces only get the empty texture; their type stays empty. Any other
                            // character gets neither a brush nor a type. Cells beyond this level's
                            // rows and columns keep their previous brush, because this loop does
                            // not reach them.
                            if ((levelblock == @" "))
                            {
                                LitDev.LDShapes.BrushShape(cube[x][y], emptytex);
                            }
                        }
                    }
                }
            }
        }
        // The shadow covers the level's text area. Level 1, with 7 rows of 5 characters, gives 5 *
        // cubesize by 7 * cubesize.
        levelshadowwidth = (levellength * cubesize);
        levelshadowheight = (Microsoft.SmallBasic.Library.Array.GetItemCount(leveldata[level]) * cubesize);
        LitDev.LDShapes.SetSize(levelshadow, levelshadowwidth, levelshadowheight);
        // The shadow is placed at 30, statsspace + 30, and the grid starts at cubesize, statsspace
        // + cubesize. So the shadow is offset from the cells by 30 - cubesize in both directions;
        // if cubesize were 20, that is 10 pixels right and down.
        LitDev.LDShapes.Move(levelshadow, 30, (statsspace + 30));
    }
    internal static void startlevel()
    {
        LitDev.LDWindows.CurrentID = 1;
        // The counter is cleared first and set to 1 after the start cell is painted below, since
        // that cell counts as already colored.
        colorareacubesgotten = 0;
        // The player circle and its square use the same position formula as the cells, so they sit
        // exactly on the start cube.
        Microsoft.SmallBasic.Library.Shapes.Move(playercircle, (cubeposx * cubesize), ((cubeposy * cubesize) + statsspace));
        Microsoft.SmallBasic.Library.Shapes.Move(playercircleunderground, (cubeposx * cubesize), ((cubeposy * cubesize) + statsspace));
        levelrandomcolor = Microsoft.SmallBasic.Library.GraphicsWindow.GetRandomColor();
        // A color with lightness above 0.6 or below 0.5 gets a new lightness. GetRandomNumber(60)
        // returns 1 to 60, values under 30 are raised to 30, and the result is divided by 100,
        // giving 0.30 to 0.60. For example, 17 becomes 0.30 and 45 becomes 0.45.
        if (((LitDev.LDColours.GetLightness(levelrandomcolor) > 0.6) || (LitDev.LDColours.GetLightness(levelrandomcolor) < 0.5)))
        {
            randomlightness = Microsoft.SmallBasic.Library.Math.GetRandomNumber(60);
            if ((randomlightness < 30))
            {
                randomlightness = 30;
            }
            randomlightness /= 100;
            // Only lightness is replaced; hue and saturation are read from the original color and
            // passed through HSLtoRGB.
            levelrandomcolor = LitDev.LDColours.HSLtoRGB(LitDev.LDColours.GetHue(levelrandomcolor), LitDev.LDColours.GetSaturation(levelrandomcolor), randomlightness);
        }
        // Saturation is checked after lightness, on the adjusted color. Outside 0.4 to 0.6 it is
        // replaced by a random 1 to 60, raised to at least 20, over 100, giving 0.20 to 0.60. For
        // example, 7 becomes 0.20 and 52 becomes 0.52.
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
        // The start cell and the square under the player share the one level color, so the start
        // cell is already colored when play begins.
        LitDev.LDShapes.BrushColour(cube[cubeposx][cubeposy], levelrandomcolor);
        colorareacubesgotten = 1;
        Microsoft.SmallBasic.Library.Shapes.ShowShape(playercircle);
        LitDev.LDShapes.BrushColour(playercircleunderground, levelrandomcolor);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(playercircleunderground);
        Microsoft.SmallBasic.Library.Shapes.ShowShape(levelshadow);
        // The nextlevelwait timer is resumed here. Play only starts in nextlevelwaitstartlevel,
        // which sets gamerunning after pausing this same timer.
        LitDev.LDTimer.Resume(nextlevelwait);
    }
    internal static void nextlevelwaitstartlevel()
    {
        // The timer is paused first so that it does not tick again until startlevel resumes it for
        // the next level.
        LitDev.LDTimer.Pause(nextlevelwait);
        // Setting gamerunning to 1 reverses the 0 set in drawlevel.
        gamerunning = 1;
        LitDev.LDTimer.Resume(statsrefreshtimer);
        // The game time stopwatch starts together with the stats refresh, so both begin as play
        // becomes possible.
        LitDev.LDStopwatch.Start(gametimetimer);
    }
}
