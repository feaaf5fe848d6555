using System;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Microsoft.SmallBasic.Library;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the program as Main does and drives it as a user would, through its windows.</summary>
internal static class Game
{
    private const BindingFlags Statics = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>Runs _Main from a fresh state; the steps run on its windows' events, then the program ends.</summary>
    internal static void Run(Action steps, params string[] arguments)
    {
        foreach (Type type in typeof(Primitive).Assembly.GetTypes().Append(typeof(_SmallBasicProgram)))
            foreach (FieldInfo field in type.GetFields(Statics).Where(f => f.FieldType == typeof(Primitive) || typeof(Delegate).IsAssignableFrom(f.FieldType)))
                field.SetValue(null, null);
        Program.Arguments = arguments.Prepend("Maze.exe").ToArray();
        Exception error = null;
        var start = new Timer { Interval = 1 };
        start.Tick += (sender, e) =>
        {
            start.Dispose();
            try { steps(); } catch (Exception exception) { error = exception; }
            Program.End();
        };
        start.Start();
        _SmallBasicProgram._Main();
        if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
    }

    internal static Primitive Field(string name) => (Primitive)typeof(_SmallBasicProgram).GetField(name, Statics).GetValue(null);

    internal static void SetField(string name, Primitive value) => typeof(_SmallBasicProgram).GetField(name, Statics).SetValue(null, value);

    internal static Shape Shape(string field) => Microsoft.SmallBasic.Library.Shape.Find(Field(field));

    internal static Shape Tile(int x, int y) => Microsoft.SmallBasic.Library.Shape.Find(Field("cube")[x][y]);

    internal static Window Window(int id) => Microsoft.SmallBasic.Library.Window.All[id];

    internal static string Title => Window(1).Text;

    internal static void Click(string menuItem) =>
        Window(1).Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>()
            .SelectMany(top => top.DropDownItems.OfType<ToolStripMenuItem>()).Single(item => item.Text == menuItem).PerformClick();

    internal static void ClickButton(string field) => ((Button)Shape(field).Control).PerformClick();

    internal static void Press(params string[] keys)
    {
        foreach (string key in keys) PressIn(1, key);
    }

    internal static void PressIn(int window, string key) =>
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Window(window), new object[] { new KeyEventArgs((Keys)Enum.Parse(typeof(Keys), key)) });

    internal static void Wait(int milliSeconds) => Program.Delay(milliSeconds);

    /// <summary>The ball's cell, as drawlevel numbers them.</summary>
    internal static string Ball => (Shape("playercircle").X / 20) + "," + ((Shape("playercircle").Y - 46) / 20);

    /// <summary>Does the action, answers the message box it shows with OK and gives its title and text.</summary>
    internal static string Answer(Action action)
    {
        string message = null;
        WhenShown("MessageBoxForm", box =>
        {
            message = box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
            box.Close();
        }, action);
        return message;
    }

    /// <summary>Does the action and, in the open-file dialog it shows, types the path and clicks Open.
    /// Mono's dialog opens the folder it remembers from an earlier run; it is told the file's folder, which exists.</summary>
    internal static void ChooseFile(string path, Action action)
    {
        typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue", Statics).Invoke(null, new object[] { "FileDialog", "LastFolder", System.IO.Path.GetDirectoryName(path) });
        WhenShown("DialogForm", form =>
        {
            object dialog = form.GetType().GetField("owner", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
            Func<string, Control> control = name => (Control)typeof(FileDialog).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
            control("fileNameComboBox").Text = path;
            ((Button)control("openSaveButton")).PerformClick();
        }, action);
    }

    private static void WhenShown(string formType, Action<Form> answer, Action action)
    {
        var watch = new Timer { Interval = 20 };
        watch.Tick += (sender, e) =>
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == formType && f.Visible);
            if (form == null) return;
            watch.Stop();
            answer(form);
        };
        watch.Start();
        action();
        watch.Dispose();
    }
}
