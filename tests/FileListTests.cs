/*
 * Tests the form's file list through a PlayerCopy: dropping files and folders onto it, sorting it,
 * and writing it into the page's JavaScript as the newlist playlist. Each test drives the form by
 * control name, reads the control text back, and compares it with paths built by Win from the same
 * relative names given to Make. The copy is disposed at the end of its using block.
 */
using System.IO;
using Xunit;

namespace LinKPlayer.Tests
{
    public class FileListTests
    {
        [Fact]
        public void Drop_ListsEachSoundFileOnce()
        {
            using (var p = new PlayerCopy())
            {
                p.Make("drop/r1.mp3");
                p.Make("drop/live/r2.wav");
                p.Make("drop/note.txt");
                // The dropped folder holds two sound files, one of them in a subfolder, plus a
                // text file. With x.mp3 and doc.txt added, the list is expected to have exactly
                // three lines, so text files are skipped and subfolders are searched.
                p.Drop(Path.Combine(p.Dir, "drop"), p.Make("x.mp3"), p.Make("doc.txt"));
                string list = p.Text("rTBFile");
                Assert.Equal(3, list.Split('\n').Length - 1);
                Assert.Contains("|r1|" + p.Win("drop/r1.mp3") + "\n", list);
                Assert.Contains("|r2|" + p.Win("drop/live/r2.wav") + "\n", list);
                Assert.Contains("|x|" + p.Win("x.mp3") + "\n", list);

                PlayerCopy.CopyDir(Path.Combine(p.Dir, "link"), Path.Combine(p.Dir, "other/link"));
                // Dropping a link.htm from a copied link folder switches LinkFile to that page
                // instead of adding the page to the file list.
                p.Drop(Path.Combine(p.Dir, "other/link/link.htm"));
                Assert.Equal(p.Win("other/link/link.htm"), p.Text("LinkFile"));
                Assert.DoesNotContain("link.htm", p.Text("rTBFile"));
            }
        }

        [Fact]
        public void SortFList_SortsByName()
        {
            using (var p = new PlayerCopy())
            {
                p.Drop(p.Make("c.mp3"), p.Make("a.mp3"), p.Make("b.mp3"));
                p.Click("SortFList");
                // Each line is index|name|path, and the indexes are renumbered 0, 1, 2 after
                // sorting.
                Assert.Equal("0|a|" + p.Win("a.mp3") + "\n1|b|" + p.Win("b.mp3") + "\n2|c|" + p.Win("c.mp3") + "\n", p.Text("rTBFile"));
            }
        }

        [Fact]
        public void Pusk_WritesTheSortedListIntoNewList_NothingWhenCleared()
        {
            using (var p = new PlayerCopy())
            {
                string page = Path.Combine(p.Dir, "link/DATA/Js/player/audio-player-html5");
                p.Drop(p.Make("music/b.mp3"), p.Make("music/it's.mp3"), p.Make("music/a.mp3"));
                p.Click("Puskk");
                string js = p.Js();
                // The newlist block is expected to have seven lines, so the three entries sit at
                // indexes 4 to 6 in name order. Each file path is relative to the player page
                // folder, and the apostrophe in it's becomes %27 in both title and file.
                string list = PlayerCopy.Block(js, "getElementById('newlist')", "]);");
                string[] lines = list.TrimEnd().Split('\n');
                Assert.Equal(7, lines.Length);
                Assert.StartsWith("  {'icon': iconImage, 'title': 'a', 'file': '../", lines[4]);
                string file = lines[4].Substring(lines[4].IndexOf("'file': '") + 9).TrimEnd('\r', '\'', '}', ',');
                Assert.Equal(Path.Combine(p.Dir, "music/a.mp3"), Path.GetFullPath(Path.Combine(page, file)));
                Assert.Contains("'title': 'b'", lines[5]);
                Assert.Contains("'title': 'it%27s', 'file': '", lines[6]);
                Assert.EndsWith("/music/it%27s.mp3'},", lines[6].TrimEnd('\r'));

                p.Click("ClearList");
                Assert.Equal("", p.Text("rTBFile"));
                p.Click("Puskk");
                // After ClearList the empty list leaves the script exactly as it was when Puskk
                // runs.
                Assert.Equal(js, p.Js());
            }
        }
    }
}
