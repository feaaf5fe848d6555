// Stand-in for the LitDev extension of Small Basic: the members that the program calls, written
// from those calls, on Windows Forms and the Small Basic stand-in, because no registry serves it.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Timer = System.Windows.Forms.Timer;

namespace LitDev
{
    public static class LDWindows
    {
        /// <summary>Adds the next window: 1, 2, ... in the order of creation.</summary>
        public static void Create() => Window.All.Add(new Window());

        /// <summary>The window that GraphicsWindow, Shapes and Controls act on.</summary>
        public static Primitive CurrentID
        {
            get => Window.CurrentId;
            set => Window.CurrentId = (int)value.Number;
        }

        /// <summary>The window that has the focus; setting it brings that window to the front.</summary>
        public static Primitive Active
        {
            get => Window.ActiveId;
            set
            {
                Window.ActiveId = (int)value.Number;
                Window.All[Window.ActiveId].Activate();
            }
        }
    }

    public static class LDTimer
    {
        public static event SmallBasicCallback Tick;

        public static Primitive Add() => Add(null);

        /// <summary>A timer that calls the program's subroutine of that name, matched without regard to case.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Primitive AddTick(Primitive subroutine)
        {
            MethodInfo method = Assembly.GetCallingAssembly().GetType("_SmallBasicProgram")
                .GetMethod(subroutine.Text, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
            return Add(method);
        }

        public static void Interval(Primitive timerName, Primitive milliSeconds)
        {
            Timer timer = Find(timerName);
            timer.Interval = System.Math.Max((int)milliSeconds.Number, 1);
            timer.Start();
        }

        public static void Pause(Primitive timerName) => Find(timerName).Stop();

        public static void Resume(Primitive timerName) => Find(timerName).Start();

        private static Primitive Add(MethodInfo subroutine)
        {
            string name = Window.NewName("Timer");
            var timer = new Timer();
            timer.Tick += (sender, e) =>
            {
                if (subroutine != null) subroutine.Invoke(null, null); else Tick?.Invoke();
            };
            Window.Objects[name] = timer;
            return name;
        }

        private static Timer Find(Primitive timerName) => (Timer)Window.Objects[timerName.Text];
    }

    public static class LDStopwatch
    {
        public static Primitive Add()
        {
            string name = Window.NewName("Stopwatch");
            Window.Objects[name] = new Stopwatch();
            return name;
        }

        public static void Start(Primitive name) => Find(name).Start();

        public static void Stop(Primitive name) => Find(name).Stop();

        public static void Reset(Primitive name) => Find(name).Reset();

        public static Primitive ElapsedMilliseconds(Primitive name) => (int)Find(name).ElapsedMilliseconds;

        private static Stopwatch Find(Primitive name) => (Stopwatch)Window.Objects[name.Text];
    }

    public static class LDText
    {
        /// <summary>The pieces between the separators, from 1, without the empty ones.</summary>
        public static Primitive Split(Primitive text, Primitive separator) =>
            Primitive.FromList(text.Text.Split(new[] { separator.Text }, StringSplitOptions.RemoveEmptyEntries));

        public static Primitive Replace(Primitive text, Primitive oldText, Primitive newText) => oldText.Text == "" ? text : text.Text.Replace(oldText.Text, newText.Text);

        /// <summary>The width of the text in the current window's font.</summary>
        public static Primitive GetWidth(Primitive text) => TextRenderer.MeasureText(text.Text, Window.Current.CurrentFont).Width;
    }

    public static class LDFile
    {
        /// <summary>The number of lines in the file.</summary>
        public static Primitive Length(Primitive filePath) => Microsoft.SmallBasic.Library.File.Lines(filePath.Text).Length;
    }

    public static class LDMath
    {
        /// <summary>The number rounded to at most that many decimals.</summary>
        public static Primitive FixDecimal(Primitive number, Primitive decimals) => new Primitive(System.Math.Round(number.Number, (int)decimals.Number, MidpointRounding.AwayFromZero));
    }

    public static class LDColours
    {
        public static Primitive GetHue(Primitive colour) => Window.ColorOf(colour).GetHue();

        public static Primitive GetSaturation(Primitive colour) => Window.ColorOf(colour).GetSaturation();

        public static Primitive GetLightness(Primitive colour) => Window.ColorOf(colour).GetBrightness();

        /// <summary>"#RRGGBB" of hue (degrees), saturation and lightness (0 to 1).</summary>
        public static Primitive HSLtoRGB(Primitive hue, Primitive saturation, Primitive lightness)
        {
            double h = (double)hue.Number, l = (double)lightness.Number, a = (double)saturation.Number * System.Math.Min(l, 1 - l);
            Func<int, int> part = n =>
            {
                double k = (n + h / 30) % 12;
                return (int)System.Math.Round(255 * (l - a * System.Math.Max(-1, System.Math.Min(System.Math.Min(k - 3, 9 - k), 1))));
            };
            return "#" + part(0).ToString("X2") + part(8).ToString("X2") + part(4).ToString("X2");
        }
    }

    public static class LDControls
    {
        public static event SmallBasicCallback MenuClicked;
        public static event SmallBasicCallback ComboBoxItemChanged;

        public static Primitive LastMenuItem { get; private set; }
        public static Primitive LastComboBox { get; private set; }
        public static Primitive LastComboBoxIndex { get; private set; }

        /// <summary>Applies to the rich text boxes added after it is set.</summary>
        public static Primitive RichTextBoxReadOnly { get; set; }
        public static Primitive RichTextBoxTextAlignment { get; set; }

        /// <summary>
        /// The orientation argument is ignored in this stub, so every bar is laid out the same way,
        /// unlike LitDev, which turns the bar to the orientation it is given.
        /// </summary>
        public static Primitive AddProgressBar(Primitive width, Primitive height, Primitive orientation) =>
            Window.Current.Add("ProgressBar", null, (float)width.Number, (float)height.Number).Name;

        /// <summary>Sets the bar (0 to 100) and draws it at once, while the program is still busy.</summary>
        public static void ProgressBarValue(Primitive progressBarName, Primitive value)
        {
            Shape bar = Shape.Find(progressBarName);
            bar.Value = (float)value.Number;
            bar.Changed();
            bar.Window?.Update();
        }

        /// <summary>A menu bar from an array of label=parent ("Main" for the top row), in order; a label of dashes is a separator.</summary>
        public static Primitive AddMenu(Primitive width, Primitive height, Primitive menu, Primitive icons, Primitive parent)
        {
            var strip = new MenuStrip { Dock = DockStyle.None, AutoSize = false };
            var items = new System.Collections.Generic.Dictionary<string, ToolStripMenuItem>();
            foreach (var entry in menu.Entries)
            {
                string label = entry.Key;
                ToolStripItem item = label.Trim('-') == "" ? new ToolStripSeparator() : (ToolStripItem)(items[label] = new ToolStripMenuItem(label, Window.LoadImage(icons[label]), (sender, e) =>
                {
                    LastMenuItem = label;
                    MenuClicked?.Invoke();
                }));
                (entry.Value.Text == "Main" ? strip.Items : items[entry.Value.Text].DropDownItems).Add(item);
            }
            Shape shape = Window.Current.Add("Menu", strip);
            shape.SetSize(width, height);
            return shape.Name;
        }

        /// <summary>A drop-down list of the array's values, with item 1 chosen.</summary>
        public static Primitive AddComboBox(Primitive items, Primitive width, Primitive height)
        {
            var box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = (int)width.Number, DropDownHeight = (int)height.Number };
            box.Items.AddRange(items.Entries.Select(entry => (object)entry.Value.Text).ToArray());
            box.SelectedIndex = 0;
            Shape shape = Window.Current.Add("ComboBox", box);
            box.SelectedIndexChanged += (sender, e) =>
            {
                LastComboBox = shape.Name;
                LastComboBoxIndex = box.SelectedIndex + 1;
                ComboBoxItemChanged?.Invoke();
            };
            return shape.Name;
        }

        public static void ComboBoxSelect(Primitive comboBoxName, Primitive index) => ((ComboBox)Shape.Find(comboBoxName).Control).SelectedIndex = (int)index.Number - 1;

        public static Primitive ComboBoxGetSelected(Primitive comboBoxName) => ((ComboBox)Shape.Find(comboBoxName).Control).SelectedIndex + 1;

        public static Primitive AddRichTextBox(Primitive width, Primitive height)
        {
            var box = new RichTextBox
            {
                Size = new Size((int)width.Number, (int)height.Number),
                ReadOnly = RichTextBoxReadOnly,
            };
            return Window.Current.Add("RichTextBox", box).Name;
        }

        public static void RichTextBoxSetText(Primitive richTextBoxName, Primitive text, Primitive append) => Box(richTextBoxName).Text = append ? Box(richTextBoxName).Text + text.Text : text.Text;

        /// <summary>Loads an .rtf file into the box.</summary>
        public static void RichTextBoxLoad(Primitive richTextBoxName, Primitive filePath, Primitive append)
        {
            // The append argument is ignored in this stub: the loaded file always replaces the
            // box's text.
            if (System.IO.File.Exists(filePath.Text)) Box(richTextBoxName).LoadFile(filePath.Text, RichTextBoxStreamType.RichText);
        }

        public static void TextBoxReadOnly(Primitive textBoxName, Primitive readOnly) => ((TextBoxBase)Shape.Find(textBoxName).Control).ReadOnly = readOnly;

        private static RichTextBox Box(Primitive name) => (RichTextBox)Shape.Find(name).Control;
    }

    public static class LDShapes
    {
        public static void BrushColour(Primitive shapeName, Primitive brushColour)
        {
            Shape shape = Shape.Find(shapeName);
            shape.BrushText = brushColour.Text;
            shape.Fill = new Fill(Window.ColorOf(brushColour));
            if (shape.Control != null) shape.Control.BackColor = Window.ColorOf(brushColour);
            shape.Changed();
        }

        /// <summary>A brush of the array's colours, from top to bottom ("V") or from left to right ("H").</summary>
        public static Primitive BrushGradient(Primitive brushes, Primitive direction) =>
            NewBrush(new Fill(brushes.Entries.Select(entry => Window.ColorOf(entry.Value)).ToArray()) { Horizontal = direction.Text == "H" });

        public static Primitive BrushImage(Primitive imageName) => NewBrush(new Fill { Image = Window.LoadImage(imageName) });

        public static void BrushShape(Primitive shapeName, Primitive brushName) => Shape.Change(shapeName, shape => shape.Fill = (Fill)Window.Objects[brushName.Text]);

        public static void BrushRectangle(Primitive brushName, Primitive x, Primitive y, Primitive width, Primitive height)
        {
            var fill = (Fill)Window.Objects[brushName.Text];
            var bounds = new RectangleF((float)x.Number, (float)y.Number, (float)width.Number, (float)height.Number);
            Window.Current.Draw(g => fill.Paint(g, bounds, false, 100));
        }

        /// <summary>The colour of a text shape, of a progress bar's bar, or of a shape's outline.</summary>
        public static void PenColour(Primitive shapeName, Primitive penColour) => Shape.Change(shapeName, shape => shape.Pen = Window.ColorOf(penColour));

        public static void PenWidth(Primitive shapeName, Primitive penWidth) => Shape.Change(shapeName, shape => shape.PenWidth = (float)penWidth.Number);

        public static void Font(Primitive shapeName, Primitive fontName, Primitive fontSize, Primitive bold, Primitive italic) => Shape.Change(shapeName, shape =>
            shape.Font = new System.Drawing.Font(fontName.Text, (float)fontSize.Number, (bold ? FontStyle.Bold : 0) | (italic ? FontStyle.Italic : 0), GraphicsUnit.Pixel));

        /// <summary>Higher draws above; shapes stay under the controls.</summary>
        public static void ZIndex(Primitive shapeName, Primitive zIndex) => Shape.Change(shapeName, shape => shape.Z = (int)zIndex.Number);

        public static void SetSize(Primitive shapeName, Primitive width, Primitive height) => Shape.Find(shapeName).SetSize(width, height);

        public static void Move(Primitive shapeName, Primitive left, Primitive top) => Shape.Find(shapeName).Move(left, top);

        public static void SetImage(Primitive shapeName, Primitive imageName) => ((ButtonBase)Shape.Find(shapeName).Control).Image = Window.LoadImage(imageName);

        /// <summary>Of the WPF properties, the program sets only IsReadOnly.</summary>
        public static void SetProperty(Primitive shapeName, Primitive property, Primitive value)
        {
            if (property.Text == "IsReadOnly") ((TextBoxBase)Shape.Find(shapeName).Control).ReadOnly = value;
        }

        private static Primitive NewBrush(Fill fill)
        {
            string name = Window.NewName("Brush");
            Window.Objects[name] = fill;
            return name;
        }
    }

    public static class LDGraphicsWindow
    {
        private static Window W => Window.Current;

        public static Primitive Icon
        {
            set
            {
                if (System.IO.File.Exists(value.Text)) W.Icon = new System.Drawing.Icon(value.Text);
            }
        }

        public static Primitive Style { set => W.FormBorderStyle = value.Number == 0 ? FormBorderStyle.None : FormBorderStyle.Sizable; }
        public static Primitive TopMost { set => W.TopMost = value; }
        public static Primitive ShowInTaskbar { set => W.ShowInTaskbar = value; }
        public static Primitive Resize { set => W.Border(value.Number == 0 ? FormBorderStyle.FixedSingle : FormBorderStyle.Sizable); }

        /// <summary>With "False", closing the window does not end the program.</summary>
        public static Primitive ExitOnClose { set => W.ExitOnClose = value; }
        public static Primitive CancelClose { set => W.CancelClose = value; }

        public static void BackgroundBrush(Primitive brushName) => W.Background = (Fill)Window.Objects[brushName.Text];

        public static void BackgroundImage(Primitive imageName) => W.BackgroundImage = Window.LoadImage(imageName);

        /// <summary>"Disabled" takes the close button from the window of that title.</summary>
        public static void ExitButtonMode(Primitive title, Primitive mode)
        {
            foreach (Window window in Window.All.Where(window => window.Text == title.Text)) window.ControlBox = mode.Text != "Disabled";
        }
    }

    public static class LDCursors
    {
        public static void Wait() => Window.Current.Cursor = Cursors.WaitCursor;
    }

    /// <summary>With the errors off, a missing file is passed over without a message, as the stand-ins always do.</summary>
    public static class LDUtilities
    {
        public static Primitive ForceInvoke { get; set; }
        public static Primitive ShowErrors { get; set; }
        public static Primitive ShowNoShapeErrors { get; set; }
        public static Primitive ShowFileErrors { get; set; }
    }

    public static class LDShell
    {
        /// <summary>The stand-in's own assembly version.</summary>
        public static Primitive Version => typeof(LDShell).Assembly.GetName().Version.ToString();
    }

    /// <summary>No blur is drawn.</summary>
    public static class LDEffect
    {
        public static void Blur(Primitive shapeName, Primitive parameters) { }
    }

    public static class LDDialogs
    {
        /// <summary>The chosen file's path, or "" when cancelled.</summary>
        public static Primitive OpenFile(Primitive filter, Primitive initialDirectory)
        {
            using (var dialog = new OpenFileDialog { Filter = filter.Text, InitialDirectory = initialDirectory.Text })
            {
                return dialog.ShowDialog() == DialogResult.OK ? dialog.FileName : "";
            }
        }
    }
}
