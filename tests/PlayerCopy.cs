/*
 * Builds each test its own copy of the player stub folder in the temp directory, writes an
 * AutoLoade.txt naming the copy's link page and a music folder, makes the copy the current
 * directory and opens the LinKPlayer window on it. Tests then reach the window's controls by name,
 * press buttons, simulate file drops and read back the generated index.js and index.html. Dispose
 * closes the window, restores the old current directory and deletes the copy. Test parallelization
 * is turned off because the current directory is shared by the whole process.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WindowsFormsApplication1;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace LinKPlayer.Tests
{
    // A copy of stubs/player with a music folder and an AutoLoade.txt, the current folder while
    // the LinKPlayer window, started as Program starts it, works on it.
    sealed class PlayerCopy : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "lkp" + Guid.NewGuid().ToString("N"));
        public readonly WindowsFormsApplication1.LinKPlayer Form;
        readonly string OldCurrent = Environment.CurrentDirectory;

        public PlayerCopy(string music = "music")
        {
            string stubs = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(stubs, "stubs", "player"))) stubs = Path.GetDirectoryName(stubs);
            CopyDir(Path.Combine(stubs, "stubs", "player"), Dir);
            Directory.CreateDirectory(Path.Combine(Dir, "music"));
            // The two paths are joined with '\r' as FileEdit.AutoSave joins them and are written
            // with backslashes; music is relative to the copy, so a test can name a folder other
            // than the created music one.
            File.WriteAllText(Path.Combine(Dir, "AutoLoade.txt"), Win("link/link.htm") + "\r" + Win(music));
            // FileEdit opens AutoLoade.txt by a relative name, which resolves against this
            // directory.
            Environment.CurrentDirectory = Dir;
            Form = new WindowsFormsApplication1.LinKPlayer();
            Form.Show();
        }

        public static void CopyDir(string from, string to)
        {
            foreach (string d in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(to + d.Substring(from.Length));
            // Also makes the root when from has no subfolders.
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(f, to + f.Substring(from.Length));
        }

        // A path below the copy, as the program writes it: with backslashes.
        public string Win(string name)
        {
            return Path.Combine(Dir, name).Replace('/', '\\');
        }

        // A file below the copy, made with its folders.
        public string Make(string name)
        {
            string path = Path.Combine(Dir, name);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, "");
            return path;
        }

        public T Get<T>(string name) where T : Control
        {
            return (T)Form.Controls[name];
        }

        public string Text(string name)
        {
            return Form.Controls[name].Text;
        }

        public void Click(string name)
        {
            Get<Button>(name).PerformClick();
        }

        // Files dropped onto the window, as the form gets them from the system.
        public void Drop(params string[] paths)
        {
            var e = new DragEventArgs(new DataObject(DataFormats.FileDrop, paths), 0, 0, 0,
                DragDropEffects.Copy, DragDropEffects.Copy);
            // OnDragDrop is protected, so it is invoked through reflection; the form raises
            // DragDrop with the paths as a FileDrop data object.
            typeof(Control).GetMethod("OnDragDrop", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Form, new object[] { e });
        }

        public string Js(string link = "link")
        {
            return File.ReadAllText(Path.Combine(Dir, link, "DATA/Js/player/audio-player-html5/js/index.js"));
        }

        public string Html()
        {
            return File.ReadAllText(Path.Combine(Dir, "link/DATA/Js/player/audio-player-html5/index.html"));
        }

        // The text from the first `from` up to the next `to`.
        public static string Block(string text, string from, string to)
        {
            // Throws when from or to is absent, since IndexOf then returns -1.
            string s = text.Substring(text.IndexOf(from));
            return s.Substring(0, s.IndexOf(to));
        }

        public static int Count(string text, string part)
        {
            // Splitting gives one more piece than there are non-overlapping matches, e.g. "a,b,c"
            // on "," gives 3 pieces, count 2.
            return text.Split(new[] { part }, StringSplitOptions.None).Length - 1;
        }

        public void Dispose()
        {
            // A test may already have closed the window; Close is skipped then, but Dispose still
            // runs.
            if (!Form.IsDisposed) Form.Close();
            Form.Dispose();
            Environment.CurrentDirectory = OldCurrent;
            Directory.Delete(Dir, true);
        }
    }
}
