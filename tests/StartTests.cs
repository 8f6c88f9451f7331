/*
 * Tests the form's start-up and shutdown: reading AutoLoade.txt for the link page and the music
 * folder, and marking LinkFile green or red as a typed path loads or fails. It also covers showing
 * the AutoLoade path, saving both values on close, and reporting a missing Data folder. Each
 * PlayerCopy is disposed at the end of its using block.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace LinKPlayer.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_LoadsTheAutoLoadeFile()
        {
            using (var p = new PlayerCopy())
            {
                Assert.Equal(p.Win("link/link.htm"), p.Text("LinkFile"));
                Assert.Equal(Color.Green, p.Get<TextBox>("LinkFile").BackColor);
                Assert.Equal(Color.Green, p.Get<TextBox>("LinkJsFile").BackColor);
                Assert.Equal(p.Win("music"), p.Text("labelMdir"));
                Assert.Contains("JsFile Loaded\nIndFile Loaded", p.Text("richTextBoxInfo"));
            }
            // A copy made with nomusic leaves a not-found message in the music folder label.
            using (var p = new PlayerCopy("nomusic"))
                Assert.Contains("не найден", p.Text("labelMdir"));
        }

        [Fact]
        public void LinkFile_TypedPathLoadsOrTurnsRed()
        {
            using (var p = new PlayerCopy())
            {
                // A path with no page behind it turns the box red, writes a message containing нет
                // into the info box, and disables DefaultList.
                p.Get<TextBox>("LinkFile").Text = p.Win("other/link/link.htm");
                Assert.Equal(Color.Red, p.Get<TextBox>("LinkFile").BackColor);
                Assert.Contains("нет", p.Text("richTextBoxInfo"));
                Assert.False(p.Get<Button>("DefaultList").Enabled);

                // Typing the existing page again loads it and derives the index.js path under
                // DATA/Js/player/audio-player-html5/js.
                p.Get<TextBox>("LinkFile").Text = p.Win("link/link.htm");
                Assert.Equal(Color.Green, p.Get<TextBox>("LinkFile").BackColor);
                Assert.Equal(p.Win("link/DATA/Js/player/audio-player-html5/js/index.js"), p.Text("LinkJsFile"));
                Assert.True(p.Get<Button>("DefaultList").Enabled);
            }
        }

        [Fact]
        public void GetLoadFile_ShowsTheAutoLoadeFile()
        {
            using (var p = new PlayerCopy())
            {
                p.Click("GetLoadFile");
                // The AutoLoade path is shown as a full path. Once the file is deleted, the box
                // shows the not-found text.
                Assert.Equal("LoadeFile:\n" + Path.Combine(p.Dir, "AutoLoade.txt"), p.Text("rTBFile"));
                File.Delete(Path.Combine(p.Dir, "AutoLoade.txt"));
                p.Click("GetLoadFile");
                Assert.Equal("LoadeFile не найден!!!", p.Text("rTBFile"));
            }
        }

        [Fact]
        public void Close_SavesTheLinkFileAndMusicFolder_NotWhenRed()
        {
            using (var p = new PlayerCopy())
            {
                string auto = Path.Combine(p.Dir, "AutoLoade.txt");
                // The file is deleted first, so any file after Close can only come from the save,
                // which joins the link page and the music folder with a carriage return.
                File.Delete(auto);
                p.Form.Close();
                Assert.Equal(p.Win("link/link.htm") + "\r" + p.Win("music"), File.ReadAllText(auto));
            }
            using (var p = new PlayerCopy())
            {
                string auto = Path.Combine(p.Dir, "AutoLoade.txt");
                File.Delete(auto);
                // With an invalid link typed, closing writes no AutoLoade file at all.
                p.Get<TextBox>("LinkFile").Text = p.Win("nolink");
                p.Form.Close();
                Assert.False(File.Exists(auto));
            }
        }

        [Fact]
        public void ChoseFQsave_SaysWhenTheDataFolderIsMissing()
        {
            using (var p = new PlayerCopy())
            {
                // Deleting the player Data folder makes ChoseFQsave write a message naming the
                // missing folder into rTBFile.
                Directory.Delete(Path.Combine(p.Dir, "link/DATA/Js/player/Data"), true);
                p.Click("ChoseFQsave");
                Assert.Equal("Нет папки - " + p.Win("link/DATA/Js/player/Data"), p.Text("rTBFile"));
            }
        }
    }
}
