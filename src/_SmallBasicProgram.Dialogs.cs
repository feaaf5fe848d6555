internal sealed partial class _SmallBasicProgram
{
    // About
    internal static void initialize_about()
    {
        // LDWindows.Create opens a new graphics window, and setting CurrentID straight after it
        // makes every following GraphicsWindow, Shapes and Controls call in this method address
        // window 2, which is the number this about dialog is later addressed by.
        LitDev.LDWindows.Create();
        LitDev.LDWindows.CurrentID = 2;
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 380;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 345;
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = "False";
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = "Über SB-Maze";
        // The window is built while hidden, so all drawing below happens off screen until some
        // caller shows window 2.
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        LitDev.LDGraphicsWindow.ShowInTaskbar = "False";
        LitDev.LDGraphicsWindow.Icon = Microsoft.SmallBasic.Library.Program.Directory + "\\Info.ico";
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = "WhiteSmoke";
        SayPlus.SPResolution.CenterGraphicsWindow();
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "Black";
        Microsoft.SmallBasic.Library.GraphicsWindow.FontName = "Segoe UI";
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "False";
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = "12";
        Microsoft.SmallBasic.Library.GraphicsWindow.BrushColor = "Black";
        // The font size is set twice in a row, and only this later value of 32, together with
        // bold, is in effect for the title text added next.
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 32;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "True";
        programshape = Microsoft.SmallBasic.Library.Shapes.AddText("SmallBasic-Maze");
        Microsoft.SmallBasic.Library.Shapes.Move(programshape, 60, 1);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "Black";
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        // A one-pixel black line at y 50 separates the title strip, which holds the logo drawn at
        // y 9 and the title moved to y 1, from the body text that starts at y 55.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(0, 50, 390, 50);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontSize = 12;
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "True";
        // DrawBoundText wraps the sentence inside a 340-pixel width, so it can take several lines;
        // the next text starts at y 105, which leaves room below y 55 for the wrapping.
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawBoundText(5, 55, 340, "Das Spiel Amaze! für Android komplett neu geschrieben in Small Basic!");
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "False";
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(5, 105, "Programmiert von: Spieleentwickler_01 ");
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(5, 120, "Version: 1.0");
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(5, 135, "Datum: 29.08.2021 - 23.12.2021");
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(5, 150, "Programmiert mit:      MS Small Basic 1.2");
        ldversion = LitDev.LDShell.Version;
        if ((ldversion == "0.0.0.0"))
        {
            ldversion = "?";
        }
        
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(5, 165, ("Mitgelieferte LitDev-Erweiterung Version: " + ldversion));
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(5, 190, "Versionsgeschichte:");
        // These two properties are set before AddRichTextBox, so they apply to the box created
        // next and make the version history read-only and left-aligned.
        LitDev.LDControls.RichTextBoxReadOnly = "True";
        LitDev.LDControls.RichTextBoxTextAlignment = "Left";
        historybox = LitDev.LDControls.AddRichTextBox(370, 100);
        Microsoft.SmallBasic.Library.Controls.Move(historybox, 5, 210);
        // Character 10 is a line feed, and it ends every history line appended below.
        nl = Microsoft.SmallBasic.Library.Text.GetCharacter(10);
        // The history text is built by appending to txt, so whatever txt already holds stays in
        // front of the first entry.
        txt = (txt + ("- Version 0.3-" + nl));
        txt = (txt + ("Spiellogik funktioniert, 5 Testlevel!, Menü funktioniert noch nicht" + nl));
        txt = (txt + ("" + nl));
        txt = (txt + ("- Version 0.5 -" + nl));
        txt = (txt + ("Levelladen ist etwas schneller, Timer hinzugefügt, Unterstützung für mehrere Level in einer Textdatei" + nl));
        txt = (txt + ("" + nl));
        txt = (txt + ("- Version 0.7 -" + nl));
        txt = (txt + ("Verbesserungen, 11 Level!, Über-und Hilfedialoge hinzugefügt, Spielmodusunterstützung, Pause-Funktion, keine zufällige Levelfarben mehr, die schwer von nicht-gefärbten Blöcken zu unterscheiden sind" + nl));
        txt = (txt + ("" + nl));
        txt = (txt + ("- Version 0.9 -" + nl));
        txt = (txt + ("Verbesserungen, schönere GUI hinzugefügt (neue Pause & Statistiken), Ball bewegt sich nun flüssiger, Programmicon" + nl));
        txt = (txt + ("" + nl));
        txt = (txt + ("- Version 0.9.5 -" + nl));
        txt = (txt + ("viele kleine Verbesserungen, 16 Level!, (wieder) neues Programmicon, Texturen hinzugefügt + Levelschatten, Menüicons" + nl));
        txt = (txt + ("" + nl));
        txt = (txt + ("- Version 1.0 -" + nl));
        txt = (txt + ("Verbesserungen, 50 Level!, Ladebalken beim Laden von externen Leveln, Ladegeschwindigkeit verbessert (wird nicht mehr mit der Zeit langsamer), perfekt flüssiger Ball, Hilfe hinzugefügt" + nl));
        // The built text is passed to the rich text box with "False" as the last argument.
        LitDev.LDControls.RichTextBoxSetText(historybox, txt, "False");
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawImage((Microsoft.SmallBasic.Library.Program.Directory + "\\Logo.ico"), 15, 9);
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawImage((Microsoft.SmallBasic.Library.Program.Directory + "\\SB.ico"), 103, 150);
        // The close button sits at x 230, y 315 and is sized to 145 by 25, so it ends at x 375 and
        // y 340, inside the 380 by 345 window.
        closeabout = Microsoft.SmallBasic.Library.Controls.AddButton("Schließen", 230, 315);
        Microsoft.SmallBasic.Library.Controls.SetSize(closeabout, 145, 25);
        // ExitOnClose "False" keeps the whole program running when this dialog is closed, so it
        // can act as a secondary window.
        LitDev.LDGraphicsWindow.ExitOnClose = "False";
        LitDev.LDGraphicsWindow.CancelClose = "False";
        // ExitButtonMode finds the window by its title, so this string must stay equal to the
        // Title set above; if one is changed without the other, the close button is not disabled.
        LitDev.LDGraphicsWindow.ExitButtonMode("Über SB-Maze", "Disabled");
        LitDev.LDGraphicsWindow.TopMost = "True";
        // The shared progressbar moves to 9 here, then to 12, 15 and 18 at the end of the help,
        // mode selector and wait-window setups.
        LitDev.LDControls.ProgressBarValue(progressbar, 9);
    }
    
    // Help
    internal static void initialize_help()
    {
        LitDev.LDWindows.Create();
        LitDev.LDWindows.CurrentID = 3;
        // Unlike the other dialogs, this help window may be resized by the user.
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = "True";
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 600;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 350;
        LitDev.LDGraphicsWindow.Resize = 0;
        SayPlus.SPResolution.CenterGraphicsWindow();
        LitDev.LDGraphicsWindow.Icon = Microsoft.SmallBasic.Library.Program.Directory + "\\Help.ico";
        LitDev.LDGraphicsWindow.TopMost = "True";
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = "Hilfe";
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        LitDev.LDGraphicsWindow.ShowInTaskbar = "False";
        LitDev.LDGraphicsWindow.ExitOnClose = "False";
        LitDev.LDGraphicsWindow.CancelClose = "False";
        // The title passed here must match the "Hilfe" Title set above, because ExitButtonMode
        // finds the window by its title.
        LitDev.LDGraphicsWindow.ExitButtonMode("Hilfe", "Disabled");
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = "WhiteSmoke";
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "Black";
        // The rich text box is 313 pixels high, which leaves the strip from y 313 to 350 for the
        // close button at y 320.
        helpbox = LitDev.LDControls.AddRichTextBox(600, 313);
        // Here read-only is set on the existing control through its WPF property, whereas the
        // about dialog sets it as a default before the box is created.
        LitDev.LDShapes.SetProperty(helpbox, "IsReadOnly", "True");
        // The help content comes from Hilfe.rtf in the program directory, so that file has to ship
        // next to the executable.
        LitDev.LDControls.RichTextBoxLoad(helpbox, (Microsoft.SmallBasic.Library.Program.Directory + "\\Hilfe.rtf"), "False");
        hidehelp = Microsoft.SmallBasic.Library.Controls.AddButton("Schließen", 440, 320);
        Microsoft.SmallBasic.Library.Controls.SetSize(hidehelp, 150, 25);
        LitDev.LDControls.ProgressBarValue(progressbar, 12);
    }
    
    // GamemodeSelector
    internal static void initialize_gamemodeselector()
    {
        LitDev.LDWindows.Create();
        LitDev.LDWindows.CurrentID = 4;
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 320;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 190;
        LitDev.LDGraphicsWindow.ShowInTaskbar = "False";
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = "Spielmodus auswählen";
        LitDev.LDGraphicsWindow.Icon = Microsoft.SmallBasic.Library.Program.Directory + "\\Mode.ico";
        SayPlus.SPResolution.CenterGraphicsWindow();
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = "False";
        LitDev.LDGraphicsWindow.ExitOnClose = "False";
        LitDev.LDGraphicsWindow.CancelClose = "False";
        // The title passed here has to match the Title set above for the close button to be
        // disabled.
        LitDev.LDGraphicsWindow.ExitButtonMode("Spielmodus auswählen", "Disabled");
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawText(5, 5, "Spielmodus auswählen:");
        // The combo box items use indices 1 and 2, and index 2, "Externe Level", is the item that
        // the launch code selects with ComboBoxSelect for external levels.
        gamemodearray = Microsoft.SmallBasic.Library.Primitive.SetArrayValue("Interne Level", gamemodearray, 1);
        gamemodearray = Microsoft.SmallBasic.Library.Primitive.SetArrayValue("Externe Level", gamemodearray, 2);
        gamemodeselbox = LitDev.LDControls.AddComboBox(gamemodearray, 250, 100);
        Microsoft.SmallBasic.Library.Controls.SetSize(gamemodeselbox, 250, 23);
        Microsoft.SmallBasic.Library.Shapes.Move(gamemodeselbox, 35, 35);
        // Selection changes in the combo box are passed to cmbboxchange.
        LitDev.LDControls.ComboBoxItemChanged += new Microsoft.SmallBasic.Library.SmallBasicCallback(cmbboxchange);
        Microsoft.SmallBasic.Library.GraphicsWindow.PenWidth = 1;
        Microsoft.SmallBasic.Library.GraphicsWindow.DrawLine(0, 70, 325, 70);
        gamemodeokbtn = Microsoft.SmallBasic.Library.Controls.AddButton("OK", 55, 160);
        Microsoft.SmallBasic.Library.Controls.SetSize(gamemodeokbtn, 100, 25);
        gamemodeabortbtn = Microsoft.SmallBasic.Library.Controls.AddButton("Abbrechen", 160, 160);
        Microsoft.SmallBasic.Library.Controls.SetSize(gamemodeabortbtn, 100, 25);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "True";
        // The internal-levels hint and the external path controls occupy the same area near y 110,
        // so only one group should be visible at a time.
        intleveltext = Microsoft.SmallBasic.Library.Shapes.AddText("Spiele die integrierten 50 Level!");
        Microsoft.SmallBasic.Library.Shapes.Move(intleveltext, 70, 110);
        Microsoft.SmallBasic.Library.GraphicsWindow.FontBold = "False";
        extleveltext = Microsoft.SmallBasic.Library.Shapes.AddText("Pfad: ");
        Microsoft.SmallBasic.Library.Shapes.Move(extleveltext, 5, 90);
        customlevelpathbox = Microsoft.SmallBasic.Library.Controls.AddTextBox(5, 110);
        Microsoft.SmallBasic.Library.Controls.SetSize(customlevelpathbox, 285, 25);
        // The path box is read-only, so a path can only get into it through code such as the
        // file-select button handler or SetTextBoxText.
        LitDev.LDControls.TextBoxReadOnly(customlevelpathbox, "True");
        // The button has an empty caption because its face is the Select.ico image set on it
        // below.
        fileselectbtn = Microsoft.SmallBasic.Library.Controls.AddButton("", 295, 110);
        Microsoft.SmallBasic.Library.Controls.SetSize(fileselectbtn, 24, 24);
        LitDev.LDShapes.SetImage(fileselectbtn, (Microsoft.SmallBasic.Library.Program.Directory + "\\Select.ico"));
        // The external path controls start hidden and the internal hint stays visible, so the
        // dialog first shows the internal-level layout.
        Microsoft.SmallBasic.Library.Controls.HideControl(extleveltext);
        Microsoft.SmallBasic.Library.Controls.HideControl(customlevelpathbox);
        Microsoft.SmallBasic.Library.Controls.HideControl(fileselectbtn);
        LitDev.LDControls.ProgressBarValue(progressbar, 15);
    }
    
    // SaveLoadProgressbarWindow
    internal static void initialize_progessbarwindow()
    {
        LitDev.LDWindows.Create();
        LitDev.LDWindows.CurrentID = 5;
        Microsoft.SmallBasic.Library.GraphicsWindow.Width = 324;
        Microsoft.SmallBasic.Library.GraphicsWindow.Height = 55;
        SayPlus.SPResolution.CenterGraphicsWindow();
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        Microsoft.SmallBasic.Library.GraphicsWindow.BackgroundColor = "WhiteSmoke";
        Microsoft.SmallBasic.Library.GraphicsWindow.Title = "Bitte warten...";
        LitDev.LDGraphicsWindow.TopMost = "True";
        LitDev.LDGraphicsWindow.Icon = Microsoft.SmallBasic.Library.Program.Directory + "\\Logo.ico";
        Microsoft.SmallBasic.Library.GraphicsWindow.CanResize = "False";
        LitDev.LDGraphicsWindow.ExitOnClose = "False";
        LitDev.LDGraphicsWindow.CancelClose = "False";
        // The title passed here must stay equal to the "Bitte warten..." Title set above.
        LitDev.LDGraphicsWindow.ExitButtonMode("Bitte warten...", "Disabled");
        Microsoft.SmallBasic.Library.GraphicsWindow.PenColor = "Blue";
        LitDev.LDCursors.Wait();
        loadsavetext = Microsoft.SmallBasic.Library.Shapes.AddText("");
        Microsoft.SmallBasic.Library.Shapes.Move(loadsavetext, 100, 5);
        // The bar is 315 pixels wide at x 5, so it spans x 5 to 320 in the 324-pixel window, and
        // it runs horizontally ("H").
        loadsaveprogressbar = LitDev.LDControls.AddProgressBar(315, 25, "H");
        Microsoft.SmallBasic.Library.Controls.Move(loadsaveprogressbar, 5, 27);
        LitDev.LDShapes.PenColour(loadsaveprogressbar, "CornflowerBlue");
        percentdonetext = Microsoft.SmallBasic.Library.Shapes.AddText("");
        Microsoft.SmallBasic.Library.Shapes.Move(percentdonetext, 150, 31);
        // The percentage text at y 31 lies on top of the bar that runs from y 27 to 52; ZIndex 2
        // draws the text above the bar so the text stays readable.
        LitDev.LDShapes.ZIndex(percentdonetext, 2);
        LitDev.LDControls.ProgressBarValue(progressbar, 18);
        // CurrentID is set back to 1 so that later GraphicsWindow calls address the main window
        // again instead of this wait window.
        LitDev.LDWindows.CurrentID = 1;
    }
    
    // ShowSaveLoadProgressbar
    internal static void showsaveloadprogressbar()
    {
        // Window 5 has to be made current first, because GraphicsWindow.Show acts on whichever
        // window CurrentID selects.
        LitDev.LDWindows.CurrentID = 5;
        Microsoft.SmallBasic.Library.GraphicsWindow.Show();
    }
    
    // HideSaveLoadProgressbar
    internal static void hidesaveloadprogressbar()
    {
        LitDev.LDWindows.CurrentID = 5;
        Microsoft.SmallBasic.Library.GraphicsWindow.Hide();
        // The bar is reset to 0 on hide, so the next time the window is shown it starts empty
        // instead of at the last value.
        LitDev.LDControls.ProgressBarValue(loadsaveprogressbar, 0);
    }
    
    // RefreshSaveLoadProgressbar
    internal static void refreshsaveloadprogressbar()
    {
        // This method selects window 5 through Active rather than CurrentID, and the calls below
        // address the text shapes and the bar by their names.
        LitDev.LDWindows.Active = 5;
        // The shown total is maxlevel - 1; for example, levelnr 25 and maxlevel 51 give "Lade
        // Level: 25/50".
        Microsoft.SmallBasic.Library.Shapes.SetText(loadsavetext, ("Lade Level: " + (levelnr + ("/" + (maxlevel - 1)))));
        // The fill is the share of loaded levels in percent; for example, 25 / 50 * 100 gives 50.
        LitDev.LDControls.ProgressBarValue(loadsaveprogressbar, ((levelnr / (maxlevel - 1)) * 100));
        // FixDecimal rounds the same percentage to one decimal place; for example, levelnr 1 and
        // maxlevel 4 give 1 / 3 * 100 = 33.33..., which is shown as "33.3 %".
        Microsoft.SmallBasic.Library.Shapes.SetText(percentdonetext, (LitDev.LDMath.FixDecimal(((levelnr / (maxlevel - 1)) * 100), 1) + " %"));
    }
    
    // This is only for testing purposes.
    internal static void loadexternallevelsfortesting()
    {
        // The main window 1 is made current before either branch, so the level loading and drawing
        // below act on it.
        LitDev.LDWindows.CurrentID = 1;
        // External levels are used only when the first command-line argument is exactly
        // "LoadCustomLevels"; any other argument, or none, takes the else branch.
        if ((Microsoft.SmallBasic.Library.Program.GetArgument(1) == "LoadCustomLevels"))
        {
            // The starting level is read from this file into level, and the file is deleted right
            // after, so the choice applies to this launch only.
            level = Microsoft.SmallBasic.Library.File.ReadContents((Microsoft.SmallBasic.Library.Program.Directory + "\\CustomLevelStartWith.txt"));
            Microsoft.SmallBasic.Library.File.DeleteFile((Microsoft.SmallBasic.Library.Program.Directory + "\\CustomLevelStartWith.txt"));
            gamemode = "ExternalLevels";
            // The combo box and path box in window 4 are set to match the external mode, so the
            // selector window shows the same state as the game that is already running.
            LitDev.LDWindows.CurrentID = 4;
            LitDev.LDControls.ComboBoxSelect(gamemodeselbox, 2);
            // The levels are taken from CustomLevels.lev in the program directory, and the same
            // path is shown in the selector's read-only path box.
            filepath = (Microsoft.SmallBasic.Library.Program.Directory + "\\CustomLevels.lev");
            Microsoft.SmallBasic.Library.Controls.SetTextBoxText(customlevelpathbox, filepath);
            // CurrentID goes back to 1 before loading, because the drawing steps that follow have
            // to land in the main window.
            LitDev.LDWindows.CurrentID = 1;
            // The order matters: the custom level data is loaded first, then drawlevel and
            // startlevel use it.
            loadcustomleveldata();
            drawlevel();
            startlevel();
            // The statistics shapes are made visible and then refreshed, so they show the values
            // of the level that has just started.
            Microsoft.SmallBasic.Library.Shapes.ShowShape(statsbackground);
            Microsoft.SmallBasic.Library.Shapes.ShowShape(statscoloredtext);
            Microsoft.SmallBasic.Library.Shapes.ShowShape(statscurrentleveltext);
            Microsoft.SmallBasic.Library.Shapes.ShowShape(statsgametime);
            refreshstats();
            // gamerunning is set to 1 and keypressedwait is cleared, so the game is marked as
            // running straight away, without going through the mode selector.
            gamerunning = 1;
            keypressedwait = 0;
        }
        else
        {
            // Without the argument, loadleveldata loads the level data instead, and the game is
            // not started here.
            loadleveldata();
        }
    }
}
