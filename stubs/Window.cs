// Stand-in for the Small Basic library: the windows behind GraphicsWindow, Shapes and Controls,
// plain Windows Forms in place of the library's WPF windows.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Microsoft.SmallBasic.Library
{
    /// <summary>A graphics window: what is drawn on it, then its shapes by ZIndex, then its controls.</summary>
    internal sealed class Window : Form
    {
        internal static List<Window> All;
        internal static Dictionary<string, object> Objects;
        internal static Dictionary<string, int> Counters;
        internal static int CurrentId, ActiveId;
        internal static bool Ended;

        internal readonly List<Action<Graphics>> Drawings = new List<Action<Graphics>>();
        internal readonly List<Shape> Items = new List<Shape>();
        internal Fill Background;
        internal Color BrushColor = Color.SlateBlue, PenColor = Color.Black;
        internal float PenWidth = 2, FontSize = 12;
        internal string FontName = "Tahoma";
        internal bool FontBold, ExitOnClose = true, CancelClose;
        private bool shownOrHidden;

        internal Window()
        {
            DoubleBuffered = true;
            KeyPreview = true;
            BackColor = Color.White;
            ClientSize = new Size(624, 441);
            FormClosing += (sender, e) => e.Cancel = CancelClose;
            FormClosed += (sender, e) => { if (ExitOnClose) Program.End(); };
            Activated += (sender, e) => ActiveId = All.IndexOf(this);
        }

        internal static Window Current
        {
            get
            {
                while (All.Count <= CurrentId) All.Add(new Window());
                return All[CurrentId];
            }
        }

        internal Font CurrentFont => new Font(FontName, FontSize, FontBold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);

        internal static void Begin()
        {
            All = new List<Window>();
            Objects = new Dictionary<string, object>();
            Counters = new Dictionary<string, int>();
            CurrentId = ActiveId = 0;
            Ended = false;
        }

        internal static string NewName(string kind)
        {
            Counters.TryGetValue(kind, out int count);
            Counters[kind] = ++count;
            return kind + count;
        }

        internal static Color ColorOf(Primitive colour) => colour.Text.StartsWith("#") ? ColorTranslator.FromHtml(colour.Text) : Color.FromName(colour.Text);

        /// <summary>
        /// Only a file that exists on disk gives an image here, and any other path gives null,
        /// whereas Small Basic's ImageList.LoadImage also loads an image from a web address.
        /// </summary>
        internal static Image LoadImage(Primitive path) => System.IO.File.Exists(path.Text) ? Image.FromStream(new MemoryStream(System.IO.File.ReadAllBytes(path.Text))) : null;

        /// <summary>A window shows itself the first time something is drawn on it or added to it, unless it was hidden before.</summary>
        internal void Touch()
        {
            if (!shownOrHidden) Display(true);
            Invalidate();
        }

        internal void Display(bool visible)
        {
            shownOrHidden = true;
            if (visible) Show(); else Hide();
        }

        internal void Border(FormBorderStyle style)
        {
            Size inner = ClientSize;
            if (FormBorderStyle != FormBorderStyle.None) FormBorderStyle = style;
            MaximizeBox = style == FormBorderStyle.Sizable;
            ClientSize = inner;
        }

        internal void Draw(Action<Graphics> drawing)
        {
            Drawings.Add(drawing);
            Touch();
        }

        internal void DrawString(string text, float x, float y, float width)
        {
            Font font = CurrentFont;
            Color colour = BrushColor;
            Draw(g => { using (var brush = new SolidBrush(colour)) g.DrawString(text, font, brush, new RectangleF(x, y, width, 10000)); });
        }

        internal Shape Add(string kind, Control control = null, float width = 0, float height = 0)
        {
            var shape = new Shape
            {
                Name = NewName(kind), Kind = kind, Window = this, Control = control, Width = width, Height = height, Fill = new Fill(BrushColor),
                Pen = kind == "Text" || kind == "ProgressBar" ? BrushColor : PenColor, PenWidth = PenWidth, Font = kind == "Text" ? CurrentFont : null,
            };
            Objects[shape.Name] = shape;
            Items.Add(shape);
            if (control != null) Controls.Add(control);
            Touch();
            return shape;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Background?.Paint(e.Graphics, ClientRectangle, false, 100);
            foreach (Action<Graphics> drawing in Drawings) drawing(e.Graphics);
            foreach (Shape shape in Items.OrderBy(item => item.Z)) if (shape.Visible && shape.Control == null) shape.Paint(e.Graphics);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            ActiveId = All.IndexOf(this);
            GraphicsWindow.Press(e.KeyCode.ToString());
        }

        /// <summary>Arrow keys go to the program, not to moving the focus between controls.</summary>
        protected override bool ProcessDialogKey(Keys keyData) => (keyData < Keys.Left || keyData > Keys.Down) && base.ProcessDialogKey(keyData);
    }

    /// <summary>A shape or a control, found by its name in any window.</summary>
    internal sealed class Shape
    {
        internal string Name, Kind, Text = "", BrushText = "";
        internal Window Window;
        internal Control Control;
        internal float X, Y, Width, Height, PenWidth, Value;
        internal Fill Fill;
        internal Color Pen;
        internal Font Font;
        internal int Opacity = 100, Z;
        internal bool Visible = true;

        /// <summary>A name that stands for no shape gives a shape of no window, so the call does nothing.</summary>
        internal static Shape Find(Primitive name) => Window.Objects.TryGetValue(name.Text, out object shape) && shape is Shape found ? found : new Shape();

        /// <summary>Makes the change to the shape of that name and draws it again.</summary>
        internal static void Change(Primitive name, Action<Shape> change)
        {
            Shape shape = Find(name);
            change(shape);
            shape.Changed();
        }

        internal void Changed() => Window?.Invalidate();

        internal void Move(Primitive x, Primitive y)
        {
            X = (float)x.Number;
            Y = (float)y.Number;
            if (Control != null) Control.Location = new Point((int)X, (int)Y);
            Changed();
        }

        internal void SetSize(Primitive width, Primitive height)
        {
            Width = (float)width.Number;
            Height = (float)height.Number;
            if (Control != null) Control.Size = new Size((int)Width, (int)Height);
            Changed();
        }

        internal void Show(bool visible)
        {
            Visible = visible;
            if (Control != null) Control.Visible = visible;
            Changed();
        }

        internal void Paint(Graphics g)
        {
            var bounds = new RectangleF(X, Y, Width, Height);
            if (Kind == "Text")
            {
                using (var brush = new SolidBrush(Pen)) g.DrawString(Text, Font, brush, X, Y);
            }
            else if (Kind == "ProgressBar")
            {
                g.FillRectangle(Brushes.White, bounds);
                using (var brush = new SolidBrush(Pen)) g.FillRectangle(brush, X, Y, Width * System.Math.Min(Value, 100) / 100, Height);
                g.DrawRectangle(Pens.Gray, X, Y, Width, Height);
            }
            else
            {
                Fill.Paint(g, bounds, Kind == "Ellipse", Opacity);
                if (PenWidth <= 0) return;
                using (var pen = new Pen(Color.FromArgb(Pen.A * Opacity / 100, Pen), PenWidth))
                {
                    if (Kind == "Ellipse") g.DrawEllipse(pen, bounds); else g.DrawRectangle(pen, X, Y, Width, Height);
                }
            }
        }
    }

    /// <summary>A brush: one colour, a gradient of colours, or an image.</summary>
    internal sealed class Fill
    {
        internal Color[] Colours;
        internal bool Horizontal;
        internal Image Image;

        internal Fill(params Color[] colours) { Colours = colours; }

        internal void Paint(Graphics g, RectangleF bounds, bool ellipse, int opacity)
        {
            if (Image != null) g.DrawImage(Image, bounds);
            if (Colours.Length == 0 || Colours[0].A == 0 || bounds.Width <= 0 || bounds.Height <= 0) return;
            using (Brush brush = Colours.Length == 1
                ? new SolidBrush(Color.FromArgb(Colours[0].A * opacity / 100, Colours[0]))
                : (Brush)new LinearGradientBrush(bounds, Colours[0], Colours[Colours.Length - 1], Horizontal ? 0f : 90f))
            {
                if (ellipse) g.FillEllipse(brush, bounds); else g.FillRectangle(brush, bounds);
            }
        }
    }
}
