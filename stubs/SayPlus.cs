// Stand-in for the SayPlus extension of Small Basic: the members that the program calls, written
// from those calls, on Windows Forms and the Small Basic stand-in, because no registry serves it.
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace SayPlus
{
    public static class SPResolution
    {
        /// <summary>Centres the current window on the screen.</summary>
        public static void CenterGraphicsWindow()
        {
            Window window = Window.Current;
            Rectangle screen = Screen.PrimaryScreen.WorkingArea;
            window.StartPosition = FormStartPosition.Manual;
            window.Location = new Point(screen.X + (screen.Width - window.Width) / 2, screen.Y + (screen.Height - window.Height) / 2);
        }
    }

    public static class SPSpecialChars
    {
        public static Primitive NewLine => Environment.NewLine;
    }
}
