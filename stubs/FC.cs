// Stand-in for the FC extension of Small Basic: the members that the program calls, written from
// those calls, on Windows Forms and the Small Basic stand-in, because no registry serves it.
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;

namespace FC
{
    public static class FCDialogs
    {
        public static Primitive T_InformationDialogTitle { get; set; }

        public static void ShowMessageAsInformation(Primitive text) => MessageBox.Show(text.Text, T_InformationDialogTitle.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static void ShowMessageAsError(Primitive text) => MessageBox.Show(text.Text, T_InformationDialogTitle.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

    public static class FCControls
    {
        public static void MoveBy(Primitive shapeName, Primitive x, Primitive y)
        {
            Shape shape = Shape.Find(shapeName);
            shape.Move(new Primitive((decimal)shape.X + x.Number), new Primitive((decimal)shape.Y + y.Number));
        }

        /// <summary>The colour that the shape was last given with LDShapes.BrushColour, as it was given.</summary>
        public static Primitive GetBackground(Primitive shapeName) => Shape.Find(shapeName).BrushText;
    }
}
