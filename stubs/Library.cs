// Stand-in for the Small Basic library (Microsoft.SmallBasic.Library): the members that the
// program calls, written from those calls, on Windows Forms in place of the library's WPF windows.
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library.Internal
{
    public static class SmallBasicApplication
    {
        public static void BeginProgram() => Window.Begin();

        /// <summary>Runs the program on its windows' events until Program.End or the game window is closed.</summary>
        public static void EndProgram()
        {
            if (!Window.Ended) Application.Run();
            foreach (Window window in Window.All) window.Dispose();
        }
    }
}

namespace Microsoft.SmallBasic.Library
{
    /// <summary>Acts on the window that LitDev.LDWindows.CurrentID chooses; window 0 is the first.</summary>
    public static class GraphicsWindow
    {
        private static readonly Random random = new Random();

        private static Window W => Window.Current;

        public static event SmallBasicCallback KeyDown;

        public static Primitive LastKey { get; private set; }

        public static Primitive Width
        {
            get => W.ClientSize.Width;
            set => W.ClientSize = new Size((int)value.Number, W.ClientSize.Height);
        }

        public static Primitive Height
        {
            get => W.ClientSize.Height;
            set => W.ClientSize = new Size(W.ClientSize.Width, (int)value.Number);
        }

        public static Primitive Title { set => W.Text = value.Text; }
        public static Primitive CanResize { set => W.Border(value ? FormBorderStyle.Sizable : FormBorderStyle.FixedSingle); }
        public static Primitive FontSize { set => W.FontSize = (float)value.Number; }
        public static Primitive FontName { set => W.FontName = value.Text; }
        public static Primitive FontBold { set => W.FontBold = value; }
        public static Primitive BrushColor { set => W.BrushColor = Window.ColorOf(value); }
        public static Primitive PenColor { set => W.PenColor = Window.ColorOf(value); }
        public static Primitive PenWidth { set => W.PenWidth = (float)value.Number; }
        public static Primitive BackgroundColor { set => W.BackColor = Window.ColorOf(value); }

        public static void Show() => W.Display(true);

        public static void Hide() => W.Display(false);

        public static Primitive GetRandomColor() => "#" + random.Next(0x1000000).ToString("X6");

        public static void DrawText(Primitive x, Primitive y, Primitive text) => DrawBoundText(x, y, 10000, text);

        public static void DrawBoundText(Primitive x, Primitive y, Primitive width, Primitive text) => W.DrawString(text.Text, (float)x.Number, (float)y.Number, (float)width.Number);

        public static void DrawImage(Primitive imageName, Primitive x, Primitive y)
        {
            Image image = Window.LoadImage(imageName);
            if (image != null) W.Draw(g => g.DrawImage(image, (float)x.Number, (float)y.Number));
        }

        public static void DrawLine(Primitive x1, Primitive y1, Primitive x2, Primitive y2)
        {
            var pen = new Pen(W.PenColor, W.PenWidth);
            W.Draw(g => g.DrawLine(pen, (float)x1.Number, (float)y1.Number, (float)x2.Number, (float)y2.Number));
        }

        internal static void Press(string key)
        {
            LastKey = key;
            KeyDown?.Invoke();
        }
    }

    public static class Shapes
    {
        public static Primitive AddText(Primitive text)
        {
            Shape shape = Window.Current.Add("Text");
            shape.Text = text.Text;
            return shape.Name;
        }

        public static Primitive AddRectangle(Primitive width, Primitive height) => Window.Current.Add("Rectangle", null, (float)width.Number, (float)height.Number).Name;

        public static Primitive AddEllipse(Primitive width, Primitive height) => Window.Current.Add("Ellipse", null, (float)width.Number, (float)height.Number).Name;

        public static void Move(Primitive shapeName, Primitive x, Primitive y) => Shape.Find(shapeName).Move(x, y);

        public static void SetText(Primitive shapeName, Primitive text) => Shape.Change(shapeName, shape => shape.Text = text.Text);

        public static void ShowShape(Primitive shapeName) => Shape.Find(shapeName).Show(true);

        public static void HideShape(Primitive shapeName) => Shape.Find(shapeName).Show(false);

        public static void SetOpacity(Primitive shapeName, Primitive level) => Shape.Change(shapeName, shape => shape.Opacity = (int)level.Number);
    }

    public static class Controls
    {
        public static event SmallBasicCallback ButtonClicked;

        public static Primitive LastClickedButton { get; private set; }

        public static Primitive AddButton(Primitive caption, Primitive left, Primitive top)
        {
            Shape shape = Window.Current.Add("Button", new Button { Text = caption.Text });
            shape.Move(left, top);
            shape.Control.Click += (sender, e) =>
            {
                LastClickedButton = shape.Name;
                ButtonClicked?.Invoke();
            };
            return shape.Name;
        }

        public static Primitive AddTextBox(Primitive left, Primitive top)
        {
            Shape shape = Window.Current.Add("TextBox", new TextBox());
            shape.Move(left, top);
            return shape.Name;
        }

        public static void SetSize(Primitive control, Primitive width, Primitive height) => Shape.Find(control).SetSize(width, height);

        public static void Move(Primitive control, Primitive x, Primitive y) => Shape.Find(control).Move(x, y);

        public static void HideControl(Primitive controlName) => Shape.Find(controlName).Show(false);

        public static void ShowControl(Primitive controlName) => Shape.Find(controlName).Show(true);

        public static void SetTextBoxText(Primitive textBoxName, Primitive text) => Shape.Find(textBoxName).Control.Text = text.Text;
    }

    public static class Program
    {
        /// <summary>The command line, the program's own path first.</summary>
        internal static string[] Arguments = Environment.GetCommandLineArgs();

        public static Primitive Directory => AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');

        public static Primitive GetArgument(Primitive index)
        {
            int at = (int)index.Number;
            return at >= 0 && at < Arguments.Length ? Arguments[at] : "";
        }

        /// <summary>Waits while the windows go on drawing and answering.</summary>
        public static void Delay(Primitive milliSeconds)
        {
            var watch = System.Diagnostics.Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliSeconds.Number && !Window.Ended)
            {
                Application.DoEvents();
                Thread.Sleep(1);
            }
        }

        public static void End()
        {
            if (Window.Ended) return;
            Window.Ended = true;
            foreach (IDisposable timer in Window.Objects.Values.OfType<System.Windows.Forms.Timer>()) timer.Dispose();
            Application.ExitThread();
        }
    }

    public static class File
    {
        private static string cachedPath;
        private static DateTime cachedTime;
        private static string[] cachedLines;

        public static Primitive ReadContents(Primitive filePath) => System.IO.File.Exists(filePath.Text) ? System.IO.File.ReadAllText(filePath.Text) : "";

        /// <summary>Line n of the file, counted from 1; "" past its end.</summary>
        public static Primitive ReadLine(Primitive filePath, Primitive lineNumber)
        {
            string[] lines = Lines(filePath.Text);
            int at = (int)lineNumber.Number;
            return at >= 1 && at <= lines.Length ? lines[at - 1] : "";
        }

        /// <summary>
        /// Returns nothing and lets System.IO.File.Delete throw when deletion fails, whereas Small
        /// Basic's File.DeleteFile catches the failure and gives "SUCCESS" or "FAILED".
        /// </summary>
        public static void DeleteFile(Primitive filePath) => System.IO.File.Delete(filePath.Text);

        /// <summary>The file's lines, read again only when the file has changed.</summary>
        internal static string[] Lines(string path)
        {
            if (!System.IO.File.Exists(path)) return new string[0];
            DateTime time = System.IO.File.GetLastWriteTimeUtc(path);
            if (path != cachedPath || time != cachedTime) cachedLines = System.IO.File.ReadAllLines(path);
            cachedPath = path;
            cachedTime = time;
            return cachedLines;
        }
    }

    public static class Text
    {
        public static Primitive GetCharacter(Primitive characterCode) => ((char)(int)characterCode.Number).ToString();

        public static Primitive GetLength(Primitive text) => text.Text.Length;

        public static Primitive GetSubText(Primitive text, Primitive start, Primitive length)
        {
            string value = text.Text;
            int from = System.Math.Max((int)start.Number - 1, 0);
            return from >= value.Length ? "" : value.Substring(from, System.Math.Min(System.Math.Max((int)length.Number, 0), value.Length - from));
        }

        public static Primitive Append(Primitive text1, Primitive text2) => text1.Text + text2.Text;
    }

    public static class Array
    {
        public static Primitive GetItemCount(Primitive array) => array.Entries.Count;
    }

    public static class Math
    {
        private static readonly Random random = new Random();

        public static Primitive GetRandomNumber(Primitive maxNumber) => random.Next(1, (int)maxNumber.Number + 1);

        public static Primitive Floor(Primitive number) => new Primitive(decimal.Floor(number.Number));

        public static Primitive Remainder(Primitive dividend, Primitive divisor) => new Primitive(dividend.Number % divisor.Number);
    }

    public static class Clock
    {
        /// <summary>
        /// Counts whole milliseconds from the start of year 1 in the .NET calendar, whereas Small
        /// Basic's Clock.ElapsedMilliseconds counts from the start of 1900, so only the difference
        /// between two readings matches.
        /// </summary>
        public static Primitive ElapsedMilliseconds => new Primitive((decimal)(DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond));
    }

    /// <summary>No audio device is here: nothing is played.</summary>
    public static class Sound
    {
        /// <summary>
        /// Returns at once, whereas Small Basic's Sound.PlayAndWait returns only after the file has
        /// finished playing.
        /// </summary>
        public static void PlayAndWait(Primitive filePath) { }
    }

    /// <summary>The program opens no text window, so there is nothing to wait for.</summary>
    public static class TextWindow
    {
        public static void PauseIfVisible() { }
    }
}
