/*
 * Tests how the form writes playlists into the player's index.js and link.htm: the default list
 * from the player's Data folder, one button and list per music subfolder, and book mode, which
 * switches to a link folder inside the music folder. Two tests click their button twice, so the
 * counts also show that a second run adds no duplicate entries.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LinKPlayer.Tests
{
    public class PlaylistTests
    {
        [Fact]
        public void DefList_WritesTheDataFilesOnce()
        {
            using (var p = new PlayerCopy())
            {
                // Three entries are expected, so besides this file the Data folder of the copy
                // already holds a_track and b_track. The apostrophe checks that the file path is
                // written with %27.
                p.Make("link/DATA/Js/player/Data/c'track.wav");
                p.Click("DefaultList");
                p.Click("DefaultList");
                string list = PlayerCopy.Block(p.Js(), "  playList: [", "]");
                Assert.Equal(3, PlayerCopy.Count(list, "'icon'"));
                Assert.Contains("  {'icon': iconImage, 'title': 'a_track', 'file': '../Data/a_track.wav'},", list);
                Assert.Contains("  {'icon': iconImage, 'title': 'b_track', 'file': '../Data/b_track.wav'},", list);
                Assert.Contains("'file': '../Data/c%27track.wav'},", list);
            }
        }

        [Fact]
        public void MList_WritesOneButtonPerSoundFolder()
        {
            using (var p = new PlayerCopy())
            {
                p.Make("music/rock/r1.mp3");
                p.Make("music/rock/live/r2.wav");
                p.Make("music/jazz/j1.mp3");
                // rock has one file a level deeper and docs has no sound file, so exactly two
                // buttons, rock and jazz, are expected after the marker comment.
                p.Make("music/docs/readme.txt");
                p.Click("MList");
                p.Click("MList");

                string html = p.Html();
                int marker = html.IndexOf("<!-- Test update playlist -->");
                Assert.True(html.IndexOf("<button id=\"rock\"") > marker);
                Assert.True(html.IndexOf("<button id=\"jazz\"") > marker);
                Assert.Equal(2, PlayerCopy.Count(html, "<button id=\""));
                Assert.Contains("id=\"newlist\">NewList</button>", html);

                string js = p.Js();
                // Buttons and lists are checked only in the part after the TEST marker. newlist
                // must appear in the script but not in that part.
                string test = js.Substring(js.IndexOf("// TEST: update playlist"));
                Assert.Equal(1, PlayerCopy.Count(js, "getElementById('rock')"));
                string rock = PlayerCopy.Block(test, "getElementById('rock')", "]);");
                Assert.Contains("'title': 'r1', 'file': '", rock);
                Assert.Contains("/music/rock/live/r2.wav'},", rock);
                Assert.DoesNotContain("j1", rock);
                Assert.Contains("'title': 'j1'", PlayerCopy.Block(test, "getElementById('jazz')", "]);"));
                Assert.DoesNotContain("newlist", test);
                Assert.Contains("getElementById('newlist')", js);
            }
        }

        [Fact]
        public void BookMode_UsesTheMusicFoldersOwnLinkFile()
        {
            using (var p = new PlayerCopy())
            {
                // Switching book mode on and off with no link folder inside music leaves LinkFile
                // on the default page.
                p.Get<CheckBox>("KNCheckBox").Checked = true;
                p.Get<CheckBox>("KNCheckBox").Checked = false;
                Assert.Equal(p.Win("link/link.htm"), p.Text("LinkFile"));

                PlayerCopy.CopyDir(Path.Combine(p.Dir, "link"), Path.Combine(p.Dir, "music/link"));
                p.Make("music/book.mp3");
                p.Make("music/ch1/a.mp3");
                p.Make("music/ch1/p2/b.mp3");

                // Once music/link exists, book mode points LinkFile at it and disables DefaultList
                // and Puskk.
                p.Get<CheckBox>("KNCheckBox").Checked = true;
                Assert.Equal(p.Win("music/link/link.htm"), p.Text("LinkFile"));
                Assert.False(p.Get<Button>("DefaultList").Enabled);
                Assert.False(p.Get<Button>("Puskk").Enabled);

                // In book mode, MList puts the files lying directly in music into the main
                // playList and adds a button for each subfolder, such as ch1.
                p.Click("MList");
                Assert.Contains("'title': 'book', 'file': '", PlayerCopy.Block(p.Js("music/link"), "  playList: [", "]"));
                Assert.Contains("getElementById('ch1')", p.Js("music/link"));
                p.Click("ClearList");
                p.Drop(Path.Combine(p.Dir, "music/ch1"));
                p.Click("SortFList");
                p.Click("SortFList");
                // In book mode the sorted list names ch1/a.mp3 as a.mp3.a, not the plain a used
                // outside book mode.
                Assert.StartsWith("0|a.mp3.a|", p.Text("rTBFile"));

                // Turning book mode off restores the default page and enables both buttons again.
                p.Get<CheckBox>("KNCheckBox").Checked = false;
                Assert.Equal(p.Win("link/link.htm"), p.Text("LinkFile"));
                Assert.True(p.Get<Button>("DefaultList").Enabled);
                Assert.True(p.Get<Button>("Puskk").Enabled);
            }
        }
    }
}
