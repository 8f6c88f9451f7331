/*
 * Edits an HTML5 audio player's index.html and index.js so that each folder of media files becomes
 * a page button that loads its own playlist. A link.htm path is checked by CheckLinkFile, which
 * derives the js and html paths. LinkFile_TextChanged then reads both files into JsList and
 * IndList and rebuilds ButtnList from the button lines. The actions (MList, Puskk, DefaultList,
 * drops) fill the shared FileList through FileSearch, order it with SortFileList, add or replace
 * lines in JsList and IndList, and write them back. Both files must be loaded before any save,
 * because SaveJsFile and SaveIndFile truncate the file and write the whole in-memory list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Diagnostics;
using System.Text;
using System.ComponentModel;
using System.IO;
using WindowsFormsApplication1.Modul.Classes;

namespace WindowsFormsApplication1
{
    public partial class LinKPlayer : Form
    {
        /// <summary>
        /// One media file entry: the display title in Name, the full path in File and the extension
        /// in Rsh. Equality compares Name only, so two files with the same title in different
        /// folders count as equal.
        /// </summary>
        public class FileListClass : IEquatable<FileListClass>
        {
            /// <summary>
            /// The attribute attaches to the next declaration, which is the SortByName method
            /// below.
            /// </summary>
            [DisplayName("FileList")]

            public int SortByName(string name1, string name2)
            {
                // String.CompareTo is culture-sensitive, so the order follows the current culture
                // rather than raw character codes. It throws NullReferenceException when name1 is
                // null.
                return name1.CompareTo(name2);
            }

            public bool Equals(FileListClass other)
            {
                if (other == null) return false;
                // string.Equals is ordinal and case-sensitive, so "Song" and "song" differ. It
                // throws if this entry's Name is null.
                return (this.Name.Equals(other.Name));
            }

            public string Name { get; set; }
            public string File { get; set; } // Путь к файлу
            public string Rsh { get; set; } // Расширение

            public FileListClass(string Name, string File, string Rsh)
            {
                this.Name = Name;
                this.File = File;
                this.Rsh = Rsh;
            }
        }

        /// <summary>
        /// One player button: Id is the HTML id attribute value, Name is the caption, and FList is
        /// the list of files its playlist plays. FList is held by reference, so a button built from
        /// the form's FileList sees every later change to that list.
        /// </summary>
        public class ButtnClass
        {
            /// <summary>
            /// The attribute attaches to the Id property that follows.
            /// </summary>
            [DisplayName("Button")]

            public string Id { get; set; } // Имя кнопки
            public string Name { get; set; } // Имя ссылки
            public List<FileListClass> FList { get; set; } // Список папки

            public ButtnClass(string Id, string Name, List<FileListClass> FList)
            {
                this.Id = Id;
                this.Name = Name;
                this.FList = FList;
            }

            // Кол-во файлов в списке
            public int ListCount()
            {
                return FList.Count();
            }

            // Имя эллемента списка
            public string GetListElmName(int NEl)
            {
                // NEl must lie in 0..ListCount()-1. Otherwise the List indexer throws
                // ArgumentOutOfRangeException. The same holds for the two getters below.
                return FList[NEl].Name;
            }

            // Ссылка эллемента списка
            public string GetListElmFile(int NEl)
            {
                return FList[NEl].File;
            }

            // Расширение эллемента списка
            public string GetListElmRsh(int NEl)
            {
                return FList[NEl].Rsh;
            }
        }

        /// <summary>
        /// Marks the player root inside a lower-cased Link path, and the code cuts the path at its
        /// position. For "d:\x\link\link.htm" IndexOf gives 4. Adding 5 keeps "d:\x\link", and
        /// adding 6 keeps "d:\x\link\" with the trailing backslash.
        /// </summary>
        const string SearchStr = "\\link\\link.htm";
        string JsFile = ""; // Путь к Js файлу плеера
        string IndFile = ""; // Путь к html файлу плеера
        /// <summary>
        /// The last LinkFile value whose js and html both loaded. It is updated only on full
        /// success and serves as the fallback that is saved when the form closes.
        /// </summary>
        string OldLinkFile = "";
        /// <summary>
        /// The LinkFile text from before the Kn box was checked. It is restored when the box is
        /// unchecked.
        /// </summary>
        string KnOldLinkFile = "";
        string MDir = @"E:\MUSIK";
        /// <summary>
        /// Mirrors the Enabled state of ChoseFQsave and DefaultList. It is changed only through
        /// MainFlTrue and MainFlFalse.
        /// </summary>
        bool MainFl = false;
        List<ButtnClass> ButtnList = new List<ButtnClass>();
        /// <summary>
        /// The html and js files held as lines. All edits happen on these lists, and the Save
        /// methods write them back whole.
        /// </summary>
        List<string> IndList = new List<string>();
        List<string> JsList = new List<string>();
        TextEdit TextEdit = new TextEdit();
        FileEdit FileEdit = new FileEdit();
        /// <summary>
        /// The working file list. FileSearch and drops append to it, and callers clear it when they
        /// need a fresh set.
        /// </summary>
        List<FileListClass> FileList = new List<FileListClass>();

        public LinKPlayer()
        {
            InitializeComponent();
            // Keeps the two Link-dependent buttons disabled until LinkFile_TextChanged succeeds in
            // loading a player.
            MainFlFalse();

            // The form and both text boxes accept drops. The same handlers serve all three; the
            // designer wires the form's, the text boxes are wired here.
            this.AllowDrop = true;
            this.richTextBoxInfo.AllowDrop = true;
            this.rTBFile.AllowDrop = true;
            this.richTextBoxInfo.DragEnter += new System.Windows.Forms.DragEventHandler(WindowsForm_DragEnter);
            this.richTextBoxInfo.DragDrop += new System.Windows.Forms.DragEventHandler(WindowsForm_DragDrop);
            this.rTBFile.DragEnter += new System.Windows.Forms.DragEventHandler(WindowsForm_DragEnter);
            this.rTBFile.DragDrop += new System.Windows.Forms.DragEventHandler(WindowsForm_DragDrop);
            
        }
        // добавить кнопку
        bool AddButtn(string Buttn)
        {
            // The id is the caption lower-cased, with apostrophes encoded as %27 and spaces
            // removed, so "New List" becomes "newlist". An empty caption or an id that already
            // exists is refused, and false is returned. Buttons from this overload hold the form's
            // FileList object itself.
            bool Fl = false;
            if (Buttn.Length != 0)
            {
                string S = Buttn.ToLower();
                S = S.Replace("'", "%27");
                S = S.Replace(" ", "");
                if (ButtnIdChek(S))
                {
                    ButtnClass Bnt = new ButtnClass(S, Buttn, FileList);
                    ButtnList.Add(Bnt);
                    Fl = true;
                }
            }
            return Fl;
        }

        // добавить кнопку
        bool AddButtn(string Buttn, List<FileListClass> FList)
        {
            // Same id rule as above, but the button keeps the list it is given. Because of this,
            // the FileList.Clear calls in MList_Click do not empty buttons made earlier.
            bool Fl = false;
            if (Buttn.Length != 0)
            {
                string S = Buttn.ToLower();
                S = S.Replace("'", "%27");
                S = S.Replace(" ", "");
                if (ButtnIdChek(S))
                {
                    ButtnClass Bnt = new ButtnClass(S, Buttn, FList);
                    ButtnList.Add(Bnt);
                    Fl = true;
                }
            }
            return Fl;
        }
        // Проверка id кнопки на присуствие в списке
        bool ButtnIdChek(string Id)
        {
            // Linear scan over ButtnList. True means the id is still free, and an empty list
            // always gives true.
            bool Fl = true;
            if (ButtnList.Count != 0)
            {
                foreach(ButtnClass buttn in ButtnList)
                    if (buttn.Id == Id) { Fl = false; break; };
            }
            return Fl;
        }

        // Добавляем файлы на кнопку
        bool AddFilesInButtn(string Button)
        {
            // When FileList is empty nothing is touched, and false is returned.
            bool Fl = false;
            if (FileList.Count() != 0)
            {
                SortFileList(); // Сортировка списка файлов
                int i = 0, j = 0;
                // Counts the backslashes in IndFile. The loop below writes one fewer "../" than
                // that, which climbs from the html's folder up to the drive root.
                int l = StringExtension.QuantityOf(IndFile, '\\');
                // FindNButtnJs returns the line after "AP.update([" of this button, found by the
                // lower-case id that AddButtn gives it. The entries are inserted from there in
                // sorted order.
                int num = FindNButtnJs(Button.ToLower());
                // The button's click handler must already be in JsList. If it is not, num is -1
                // and ClearJsButnPlList indexes JsList at -1, which throws. After clearing, num
                // still points at the first entry slot, so the inserts below land inside the
                // handler.
                ClearJsButnPlList(Button.ToLower()); // Очищаем список воспроизведения на кнопке
                foreach (FileListClass FList in FileList)
                {
                    string Dir = "";
                    richTextBoxInfo.Text += i.ToString() + "|" +  FList.Name + "\n";
                    for (j = 0; j < l-1; j++) Dir += "../";
                    // On the same drive the drive prefix is cut: with IndFile "d:\a\index.html" (2
                    // backslashes, one "../"), "d:\m\s.mp3" becomes "../m/s.mp3". On another drive
                    // one more "../" is added and the full path is kept, giving "../../e:/m/s.mp3"
                    // for "e:\m\s.mp3".
                    if (!FileEdit.IsSameDisk(FList.File, LinkFile.Text))
                        Dir += "../" + FList.File;
                    else Dir += FList.File.Substring(3);
                    Dir = Dir.Replace('\\', '/');
                    Dir = Dir.Replace("'", "%27");
                    // Using num + i++ places each entry after the one before it, so the sorted
                    // order of FileList is kept in the playlist.
                    JsList.Insert(num + i++, "  {'icon': iconImage, 'title': '" + FList.Name.Replace("'", "%27") +
                        "', 'file': '" + Dir + "'},");
                }
                // Only the js file is written here. The result depends only on that save.
                if (SaveJsFile())
                {
                    Fl = true;
                    richTextBoxInfo.Text += "\n JsFileSave " + i.ToString();
                }
            }
            return Fl;
        }
        public void ALoade() // Загрузка файла автозагрузки
        {
            // В LinkFile.Text Папка Link файл = Папка + SearchStr
            // The autoload text holds the Link file on line 0 and the music folder on line 1,
            // separated by '\r'. With fewer than two parts the user is asked for a folder instead.
            string[] s = FileEdit.AutoLoade().Split('\r');
            if (s.Count() > 1)
            {
                LinkFile.Text = s[0];
                MDir = s[1];
                // A folder that cannot be reached is still kept in MDir, but the label shows it as
                // not found.
                if (FileEdit.ChkDir(MDir)) labelMdir.Text = MDir;
                else
                {
                    labelMdir.Text = "MDir: " + MDir + " не найден!";
                }
            }
            else
            {
                // LinkSearch looks only in the chosen folder itself, not in its subfolders.
                // Cancelling leaves LinkFile unchanged.
                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    folderBrowserDialog.Description = "Файл автозагрузки не найден!!!\nНужен LINK файл!!!";
                    if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        LinkSearch(folderBrowserDialog.SelectedPath);
                    else rTBFile.Text = "Файл автозагрузки не найден!!!";
                }
            }
        }
        // Поиск LINK файла
        public void LinkSearch(string sdir)
        {
            richTextBoxInfo.Text = "";
            if (System.IO.Directory.Exists(@sdir))
            {
                var dir = new DirectoryInfo(@sdir);
                // The name comparison is exact and case-sensitive, so a file named "Link.htm" is
                // not matched.
                var file = dir.GetFiles()
                    .Where(x => x.Name == "link.htm")
                    .FirstOrDefault();
                if (file != null)
                {
                    // Setting the text raises LinkFile_TextChanged, which checks and loads the
                    // player files.
                    LinkFile.Text = file.FullName.Replace('/', '\\');
                }
                else MainFlFalse();
            }
        }

        private void ChangeMList_Click(object sender, EventArgs e)
        {
            ShowFolderDialog();
        }

        // Очистка списка функции проигрывания
        private void ClearJsButnPlList(string buttn)
        {
            // Starts at the first entry line after "AP.update([" and deletes lines until one
            // contains "]". That is normally the "]);" line written by SaveButtnes, so the
            // handler's other lines stay. Any line containing "]" ends the removal.
            int num = FindNButtnJs(buttn);
            while (JsList[num].IndexOf("]") < 0)
            {
                JsList.RemoveAt(num);
            }
        }

        // Очистка функции проигрывания Список плейлист
        private void ClearJsDefPlList()
        {
            // l is a 1-based line counter, and f is the 0-based index of the line after "
            // playList: [". jl is the 0-based index of the first later line holding "]". With the
            // header at index 10 and "]" at index 14, f is 11 and jl is 14, so 3 lines are removed
            // at index 11. Without the header nothing is removed.
            int l = 0, f = 0, jl = 0;
            foreach (string s in JsList)
            {
                l++;
                if (s == "  playList: [") f = l;
                if (f > 0 && s.IndexOf("]") > -1)
                {
                    jl = l-1;
                    break;
                }
            }
            for(l = 0; l < jl - f; l++)
                JsList.RemoveAt(f);
        }

        // Очистка списка файлов
        private void ClearList_Click(object sender, EventArgs e)
        {
            // Buttons made by AddButtn(string) share this list object, so their file lists are
            // emptied too.
            FileList.Clear();
            rTBFile.Clear();
        }

        // Проверка для загрузки Link файла (В LinkFile.Text папка для Link файла + SearchStr)
        // Устанавливаем цвета Прогр, Индекштмл, Джесскрипт для их загрузки
        bool CheckLinkFile(string File)
        {
            bool Fl = false;
            if (File == null) return Fl;
            if (File.Length == 0) return Fl;
            // The rebuilt path is lower-cased, so the IndexOf below matches SearchStr whatever
            // case was typed.
            File = File.ToLower().FirstOf('\\') + @"\link.htm"; // Оставляем только имя файла Link.htm

            string sdir = String.Empty, JsFiledir = String.Empty;
            if (File.IndexOf(SearchStr) > -1) // Проверка Link файла
            {
                // For "d:\x\link\link.htm" this gives sdir "d:\x\link". The js path then ends in
                // "\js\index.js" and the html path in "\index.html" under the same player folder.
                sdir = File.Substring(0, File.IndexOf(SearchStr) + 5);
                JsFiledir = sdir + @"\DATA\Js\player\audio-player-html5\index.html";
                sdir += @"\DATA\Js\player\audio-player-html5\js\index.js";
                richTextBoxInfo.Text += "\n" + sdir + "\n" + JsFiledir;
                // Colour code: LinkFile turns green when link.htm exists and red when it does not.
                // LinkJsFile turns green when both js and html exist, orange when only the js
                // exists, and red when the js is missing. It keeps its old colour when link.htm
                // itself is missing. The form's close handler reads these colours.
                if (System.IO.File.Exists(File)) // Проверка файла программы
                {
                    if (System.IO.File.Exists(sdir)) // Проверка файла js
                    {
                        if (System.IO.File.Exists(JsFiledir)) // Проверка файла html
                        {
                            Fl = true;
                            LinkJsFile.BackColor = System.Drawing.Color.Green;
                        }
                        else LinkJsFile.BackColor = System.Drawing.Color.Orange;
                    }
                    else LinkJsFile.BackColor = System.Drawing.Color.Red;
                    LinkFile.BackColor = System.Drawing.Color.Green;
                }
                else LinkFile.BackColor = System.Drawing.Color.Red;
            }
            else
            {
                // A path without SearchStr marks both boxes red and clears the js path box.
                LinkJsFile.Clear();
                LinkFile.BackColor = System.Drawing.Color.Red;
                LinkJsFile.BackColor = System.Drawing.Color.Red;
            }
            
            // The paths are stored only on full success. Otherwise JsFile and IndFile keep their
            // previous values, which LinkFile_TextChanged then reports.
            if (Fl)
            {
                JsFile = sdir;
                // The text box gets the same path as JsFile, and LoadJsFile reads from the text
                // box.
                LinkJsFile.Text = sdir;
                IndFile = JsFiledir;
            }

            return Fl;
        }

        private void ChoseFQsave_Click(object sender, EventArgs e)
        {
            // Needs SearchStr at an index above 0. Adding 6 keeps the trailing backslash, so
            // "DATA\..." appends directly. The quotes let Explorer open paths that contain spaces.
            if (LinkFile.Text.ToLower().IndexOf(SearchStr) > 0)
            {
                string sdir = LinkFile.Text.Substring(0, LinkFile.Text.ToLower().IndexOf(SearchStr) + 6) +
                    @"DATA\Js\player\Data";
                if (System.IO.Directory.Exists(@sdir))
                    Process.Start("explorer", "\"" + sdir + "\"");
                else rTBFile.Text = "Нет папки - " + sdir;
            }
        }

        // Удаляем все кнопки функции проигрывания
        bool DelAllButtn()
        {
            bool Fl = false;
            // ButtnList is cleared first. The js handlers are removed only if the html save
            // succeeded, so a failed html save leaves JsList as it was.
            ButtnList.Clear();
            if(DelAllIndButtn())
                if (DelAllJsButtn())
                    Fl = true;
            return Fl;
        }

        // Удаляем все кнопки индекштмл
        bool DelAllIndButtn()
        {
            bool Fl = false;
            if (IndList.Count() != 0)
            {
                // Walks backward so that RemoveAt does not shift lines that have not been visited
                // yet. Every line containing '<button id="' is removed.
                for (int i = IndList.Count - 1; i > 0; i--)
                    if (IndList[i].IndexOf("<button id=\"") != -1)
                        IndList.RemoveAt(i);

                // Returns false when IndList is empty or the html file does not exist.
                if (SaveIndFile())
                    Fl = true;
            }
            return Fl;
        }

        // Удаляем все кнопки функции проигрывания
        bool DelAllJsButtn()
        {
            bool Fl = false;
            // Removes every line after the "// TEST: update playlist" marker, which is where
            // SaveButtnes appends the handlers. The marker line itself stays. If the marker is
            // missing, FindNJs gives -1 and the whole list is cleared.
            for (int i = JsList.Count - 1; i > FindNJs("// TEST: update playlist"); i--)
                JsList.RemoveAt(i);
            // The file is saved even when nothing was removed.
            if (SaveJsFile())
                Fl = true;
            return Fl;
        }

        // Добавляем стандартный список файлов в функцию проигрывания
        void AddDefaultList(string DefListDir)
        {
            rTBFile.Clear();
            FileList.Clear();
            string dir = String.Empty;
            // In Kn mode the links point to DefListDir, made relative by ToHtmFile, with "//"
            // added after it. Otherwise they point to "../Data/", relative to the html file.
            if (KNCheckBox.Checked) dir = ToHtmFile(DefListDir) + @"//";
            else dir = @"../Data/";
            // Lv 1 reads only the top level of the folder.
            FileSearch(DefListDir, 1); // Ищем стандартные файлы
            if (FileList.Count() != 0)
            {
                // Old entries are removed only when new files were found. With no files, the js is
                // left unchanged.
                ClearJsDefPlList();
                SortFileList(); // Сортировка списка файлов
                // If the header is missing, FindIndex gives -1 and num becomes 0, so the entries
                // go to the top of the file.
                int num = JsList.FindIndex(x => x == "  playList: [") + 1;
                List<string> N = new List<string>(); // Список воспроизведения
                foreach (FileListClass P in FileList)
                    N.Add("  {'icon': iconImage, 'title': '" + P.Name +
                        "', 'file': '" + dir + P.File.LastOf('\\').Replace("'", "%27") + "'},");

                JsList.InsertRange(num, N);
                if(SaveJsFile())
                    richTextBoxInfo.Text += "\nAddDefList JsFileSave " + N.Count().ToString();
                else richTextBoxInfo.Text += "\nAddDefaultList JsFileSave Лажа";
            }
        }

        // Добавляем стандартный список в функцию проигрывания
        private void DefaultList_Click(object sender, EventArgs e)
        {
            // If SearchStr is absent, IndexOf gives -1 and the cut keeps the first five characters
            // before "DATA\..." is appended.
            AddDefaultList(LinkFile.Text.Substring(0, LinkFile.Text.ToLower().IndexOf(SearchStr) + 6) +
                @"DATA\Js\player\Data");
        }

        // Поиск файлов
        public void FileSearch(string dir, int Lv)
        {
            // A missing folder adds nothing. Entries are appended, and FileList is never cleared
            // here.
            if (System.IO.Directory.Exists(@dir))
            {
                // Lv 0 searches all subfolders and any other value searches only the top level.
                // The two branches are otherwise the same.
                string[] FilesTyp = { "*.mp4", "*.mp3", "*.wav", "*.webm" }; // Расширения файлов
                string ListName = "";
                DirectoryInfo DI = new DirectoryInfo(dir);
                if (Lv == 0)
                {
                    // Runs one GetFiles per pattern and merges the results. Distinct on FileInfo
                    // objects compares references, not paths.
                    var Files = FilesTyp.SelectMany(fi => DI.GetFiles(fi, SearchOption.AllDirectories)).Distinct().ToArray();

                    if (Files.Length != 0)
                    {
                        for (int i = 0; i < Files.Length; ++i)
                        {
                            // The title is the file name without its extension, passed through
                            // TextCorrect. The path is kept in full, with '/' turned into '\'.
                            ListName = Path.GetFileNameWithoutExtension(Files[i].FullName).TextCorrect();
                            FileListClass FList = new FileListClass(ListName, Files[i].FullName.Replace('/', '\\'),
                                Path.GetExtension(Files[i].FullName));
                            FileList.Add(FList);
                        }
                    }
                }
                else
                {
                    var Files = FilesTyp.SelectMany(fi => DI.GetFiles(fi, SearchOption.TopDirectoryOnly)).Distinct().ToArray();

                    if (Files.Length != 0)
                    {
                        for (int i = 0; i < Files.Length; ++i)
                        {
                            ListName = Path.GetFileNameWithoutExtension(Files[i].FullName).TextCorrect();
                            FileListClass FList = new FileListClass(ListName, Files[i].FullName.Replace('/', '\\'),
                                Path.GetExtension(Files[i].FullName));
                            FileList.Add(FList);
                        }
                    }
                }
            }
        }

        // Поиск заданной строки txt в списке функции проигрывания 
        int FindNButtnJs(string buttn)
        {
            // i is the getElementById line of the handler written by SaveButtnes. Then come
            // preventDefault, delall and "AP.update([", so i+4 is the first entry line, or "]);"
            // when the playlist is empty. Returns -1 when no line holds that id.
            int n = -1;
            for (int i = 0; i < JsList.Count(); i++)
                if (JsList[i].IndexOf("getElementById('" + buttn + "')") > -1)
                {
                    n = i+4;
                    break;
                }
            return n;
        }

        // Поиск заданной строки txt в списке функции проигрывания 
        int FindNJs(string txt)
        {
            // Returns the first line that contains txt as a substring, or -1 when none does.
            int n = -1;
            for (int i = 0; i < JsList.Count(); i++)
                if (JsList[i].IndexOf(txt) > -1)
                {
                    n = i;
                    break;
                }
            return n;
        }

        // Поиск заданной строки txt в списке кнопок
        int FindNInd(string txt)
        {
            // Same first-substring search as FindNJs, but over the html lines.
            int n = -1;
            for (int i = 0; i < IndList.Count(); i++)
                if (IndList[i].IndexOf(txt) > -1)
                {
                    n = i;
                    break;
                }
            return n;
        }

        private void GetLoadFile_Click(object sender, EventArgs e)
        {
            // Shows whatever FileEdit reports as the first autoload file, or a not-found message
            // when it returns null or empty.
            string s = FileEdit.GetAutoLoadeFirstFile();
            if (!String.IsNullOrEmpty(s))
                rTBFile.Text = "LoadeFile:\n" + s;
            else rTBFile.Text = "LoadeFile не найден!!!";
        }

        private void LinKPlayer_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Autosave runs only when neither path box is red and Kn mode is off, since Kn mode
            // switches LinkFile to MDir's own Link file.
            if ((LinkFile.BackColor != System.Drawing.Color.Red) && (LinkJsFile.BackColor != System.Drawing.Color.Red) && 
                !KNCheckBox.Checked)
            {
                // The current Link path is saved if its file exists. Otherwise OldLinkFile, the
                // last one that loaded, is checked again and saved. The order is the Link path and
                // then MDir, the same order ALoade reads back.
                if (System.IO.File.Exists(LinkFile.Text) && LinkFile.Text.Length != 0)
                {
                    string[] s = { LinkFile.Text, MDir };
                    FileEdit.AutoSave(s);
                }
                else
                {
                    if (CheckLinkFile(OldLinkFile))
                    {
                        string[] s = { OldLinkFile, MDir };
                        FileEdit.AutoSave(s);
                    }
                }
            }
        }

        private void LinKPlayer_Load(object sender, EventArgs e)
        {
            ALoade();
        }

        // Загружаем Link файл LinkFile.Text;
        private void LinkFile_TextChanged(object sender, EventArgs e)
        {
            // Runs on every change to the text, including each keystroke and each programmatic
            // set. The js is loaded before the html, and buttons are built only after both have
            // loaded.
            richTextBoxInfo.Clear();
            if (CheckLinkFile(LinkFile.Text))
            {
                if (LoadJsFile()) // Загружаем js
                {
                    richTextBoxInfo.Text += "JsFile Loaded";
                    if (LoadIndFile()) // Загружаем html   
                    {
                        richTextBoxInfo.Text += "\nIndFile Loaded";
                        OldLinkFile = LinkFile.Text;
                        MainFlTrue();
                        // Rebuilds ButtnList from the html button lines. It does not read the js
                        // playlists.
                        LoadButtn(); // Создаем кнопки из html файла
                    }
                    else richTextBoxInfo.Text += "Проблемки LoadIndFile";
                }
                else
                {
                    richTextBoxInfo.Text = "Проблемки LoadJsFile";
                    MainFlFalse();
                }
            }
            else
            {
                // On failure it reports each missing file separately. For the js and html it uses
                // the paths from the last successful check.
                if (!System.IO.File.Exists(LinkFile.Text))
                    richTextBoxInfo.Text = "LinkFolder " + LinkFile.Text + " нет";
                if (!System.IO.File.Exists(IndFile))
                    richTextBoxInfo.Text += "\nIndFile " + IndFile + " нет";
                if (!System.IO.File.Exists(JsFile))
                    richTextBoxInfo.Text += "\nJsFile " + JsFile + " нет";
                MainFlFalse();
            }
        }

        // Загружаем кнопки из html файла
        bool LoadButtn()
        {
            bool Fl = false;
            if (IndList.Count() != 0)
            {
                // For each '<button id="' line, Id is the text up to the next quote, and Name is
                // the text between '">' and the next '<'. For example, `<button id="rock"
                // ...>Rock</button>` gives Id "rock" and Name "Rock". Returns true for any
                // non-empty IndList, even one with no buttons.
                ButtnList.Clear();
                foreach (string str in IndList)
                    if (str.IndexOf("<button id=\"") != -1)
                    {
                        string Id = str.Substring(str.IndexOf("id=\"") + 4);
                        string txt = str.Substring(str.IndexOf("\">") + 2);
                        txt = txt.Substring(0, txt.IndexOf("<"));
                        Id = Id.Substring(0, Id.IndexOf("\""));
                        // Loaded buttons get the form's FileList by reference. Their real
                        // playlists stay in the js lines.
                        ButtnClass B = new ButtnClass(Id, txt, FileList);
                        ButtnList.Add(B);
                    }
                Fl = true;
            }
            return Fl;
        }

        // Загружаем файл html
        bool LoadIndFile()
        {
            bool Fl = false;
            // The list is cleared first, so a missing file leaves IndList empty and returns false.
            IndList.Clear();
            if (System.IO.File.Exists(IndFile))
            {
                var strings = File.ReadAllLines(@IndFile, Encoding.UTF8);
                foreach (string S in strings) IndList.Add(S);
                if (IndList.Count() > 0) Fl = true;
            }
            return Fl;
        }

        // Загружаем файл Js
        bool LoadJsFile()
        {
            bool Fl = false;
            JsList.Clear();
            if (System.IO.File.Exists(JsFile))
            {
                // Existence is checked on JsFile but the read uses LinkJsFile.Text. CheckLinkFile
                // sets both to the same path.
                var strings = File.ReadAllLines(@LinkJsFile.Text, Encoding.UTF8);
                foreach (string S in strings) JsList.Add(S);
                if (JsList.Count() > 0) Fl = true;
            }
            return Fl;
        }

        // Устанавливаем основные панели на не активные
        void MainFlFalse()
        {
            MainFl = false;
            ChoseFQsave.Enabled = MainFl;
            DefaultList.Enabled = MainFl;
        }

        // Устанавливаем основные панели на активные
        void MainFlTrue()
        {
            MainFl = true;
            ChoseFQsave.Enabled = MainFl;
            DefaultList.Enabled = MainFl;
        }

        private void MList_Click(object sender, EventArgs e)
        {
            // Проверяем директорию с файлами
            if (!System.IO.Directory.Exists(@MDir)) 
                ShowFolderDialog();
            if (System.IO.Directory.Exists(@MDir))
            {
                // In Kn mode, the default playList in the js is first rewritten from the top-level
                // files of MDir.
                if(KNCheckBox.Checked) AddDefaultList(@MDir);

                // All existing buttons are removed from both files, and the files saved, before
                // the rebuild.
                DelAllButtn();
                string s = "";
                DirectoryInfo MainDir = new DirectoryInfo(@MDir);
                // Each direct subfolder of MDir becomes one button, with its files searched
                // recursively. A subfolder with no media files gets no button.
                foreach (DirectoryInfo d in MainDir.GetDirectories())
                {
                    string DDir = FileEdit.DirFile(MDir, d.Name);
                    FileList.Clear();
                    FileSearch(DDir, 0); // Ищем файлы
                    if (FileList.Count() != 0)
                    {
                        SortFileList(); // Сортируем

                        // Copies are needed because FileList is cleared for the next folder.
                        // Apostrophes are encoded as %27 in both title and path.
                        List<FileListClass> NFileList = new List<FileListClass>();

                        foreach(FileListClass F in FileList)
                        {
                            string fname = F.Name.Replace("'", "%27");
                            string fFile = F.File.Replace("'", "%27");
                            FileListClass N = new FileListClass(fname, fFile, F.Rsh);
                            NFileList.Add(N);
                        }

                        // Folders whose names give the same id, such as "A B" and "ab", keep only
                        // the first. AddButtn refuses the later one.
                        AddButtn(d.Name, NFileList);// Добавляем кнопку
                    }
                }

                // Shows one "id | file count" line per button.
                foreach (ButtnClass B in ButtnList) s += B.Id + " | " + B.ListCount().ToString() + "\n";
                rTBFile.Text = s;
                SaveButtnes();
            }
        }

        // Сохраняем кнопки в файлы JsFile, IndFile
        void Pusk()
        {
            rTBFile.Clear();
            richTextBoxInfo.Clear();
            // Adds "NewList" to ButtnList only. AddFilesInButtn then looks for the "newlist"
            // handler in JsList, so the js must already contain it.
            AddButtn("NewList");
            AddFilesInButtn("NewList"); // Добавляем файлы на кнопку
        }

        private void Puskk_Click(object sender, EventArgs e)
        {
            Pusk();
        }

        // Сохраняем кнопки в файлы JsFile, IndFile
        bool SaveButtnes()
        {
            bool Fl = false;
            int i = 0, h = 0;
            int n1 = FindNJs("// TEST: update playlist");
            int n2 = FindNInd("<!-- Test update playlist -->") + 1;
            if (ButtnList.Count() != 0)
            {
                // Buttons with i up to n form the left column and later ones the right column,
                // each 20px lower than the one before. With 5 buttons n is 2: i 0..2 sit left at
                // tops 20, 40 and 60, and i 3 and 4 sit right at 40 and 60.
                int n = ButtnList.Count()/2;
                // Both delete calls also save the files. The files are written again after the
                // loop.
                DelAllIndButtn(); // Удаляем все кнопки индекштмл
                DelAllJsButtn(); // Удаляем все кнопки функции проигрывания
                                // Запись в Инд и Джс файлы
                foreach (ButtnClass buttn in ButtnList)
                {
                    // Buttons with empty lists are skipped and do not advance i, so the layout
                    // counts only buttons that are written.
                    if (buttn.ListCount() != 0)
                    {
                        if (i > n)
                        {
                            h = 20 + (i-n) * 20;
                            IndList.Insert(n2 + i, "<button id=\"" + buttn.Id + 
                                "\" style = \"position: absolute; z-index:99999; top: " + h.ToString() + 
                                "px; right: 20px;\">" + buttn.Name + "</button>");
                        }
                        else
                        {
                            h = 20 + i * 20;
                            IndList.Insert(n2 + i, "<button id=\"" + buttn.Id + 
                                "\" style = \"position: absolute; z-index:99999; top: " + h.ToString() + 
                                "px; left: 20px;\">" + buttn.Name + "</button>");
                        }
                        // Each handler is appended at the end of JsList in the line shape that
                        // FindNButtnJs and ClearJsButnPlList depend on. That shape is the id line,
                        // three fixed lines, the entries, and then "]);".
                        JsList.Add("document.getElementById('" + buttn.Id + @"').addEventListener('click', function(e) {");
                        JsList.Add("e.preventDefault();");
                        JsList.Add("AP.delall();");
                        JsList.Add("AP.update([");
                        for(int f = 0; f < buttn.ListCount(); f++)
                        {
                            JsList.Add("  {'icon': iconImage, 'title': '" + buttn.GetListElmName(f) + 
                                "', 'file': '" + ToHtmFile(buttn.GetListElmFile(f)) + "'},");
                        }
                        JsList.Add("]);");
                        JsList.Add(@"})" + "\n");
                        i++;
                    }
                }
                SaveIndFile();
                SaveJsFile();
            }
            return Fl;
        }

        // Сохраняем файл Js
        bool SaveJsFile()
        {
            bool Fl = false;
            if (System.IO.File.Exists(JsFile))
            {
                // FileMode.Truncate needs an existing file, hence the Exists check. Other
                // processes may still read the file while it is being written.
                FileStream fs = new FileStream(JsFile,
                        FileMode.Truncate, FileAccess.Write, FileShare.Read);
                StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                foreach (string S in JsList) sw.WriteLine(S);
                // Disposing the writer flushes it and also closes the FileStream beneath it.
                sw.Dispose();

                Fl = true;
            }
            return Fl;
        }

        // Сохраняем файл html
        bool SaveIndFile()
        {
            bool Fl = false;
            if (System.IO.File.Exists(IndFile))
            {
                // Same truncate-and-rewrite as SaveJsFile, for the html lines.
                FileStream fs = new FileStream(IndFile,
                        FileMode.Truncate, FileAccess.Write, FileShare.Read);
                StreamWriter sw = new StreamWriter(fs, Encoding.UTF8);
                foreach (string S in IndList) sw.WriteLine(S);
                sw.Dispose();
                Fl = true;
            }
            return Fl;
        }

        // Показ списка файлов в окошке
        public void ShowFileList()
        {
            rTBFile.Clear();
            int f = 0;
            // Each line shows the list index, the title and the full path, in the current FileList
            // order.
            if (FileList.Count() != 0)
                foreach (FileListClass F in FileList)
                    rTBFile.Text = rTBFile.Text + f++ + "|" + F.Name + "|" + F.File + "\n";
        }

        public void ShowButtnList()
        {
            rTBFile.Clear();
            int i = 0;
            // Each line shows the index, the id and the caption of a button.
            if (ButtnList.Count() != 0)
                foreach (ButtnClass B in ButtnList)
                    rTBFile.Text = rTBFile.Text + i++ + "|" + B.Id + "|" + B.Name + "\n";
        }

        private void SortList_Click(object sender, EventArgs e)
        {
            SortFileList(); // Сортировка списка файлов
            ShowFileList();
        }

        // Сортировка КН плееров
        public void KnSortFileList()
        {
            // SDT[0] requires at least one file. SortFileList calls this only after checking that
            // FileList is not empty.
            List<StrInfo> F = TextEdit.TextDivision(FileList.Select(x => x.Name).ToList());
            List<string> SDT = F.Select(x => x.DivisionText).ToList();
            if (SDT[0] == @"arslongavitabrevisest" || SDT[0] == "01" || SDT[0] == @"001 durellg 3 bileta" || SDT[0] == "001")
            { }
        }

        // Сортировка списка файлов
        public void SortFileList()
        {
            if (FileList.Count() != 0)
            {
                if (KNCheckBox.Checked)
                {
                    // s is taken from the first file's path using LastOf and FirstOf, and d counts
                    // the subfolders of MDir\s. GetDirectories throws if that folder does not
                    // exist.
                    string s = FileList[0].File.LastOf(MDir + "\\");
                    s = s.FirstOf('\\');
                    int d = System.IO.Directory.GetDirectories(MDir + "\\" + s).Count();
                        // With no subfolders, or an empty s, the Kn-specific KnSortFileList path
                        // is taken instead of prefixing the names.
                        if(d == 0 || s.Length == 0)
                    {
                        KnSortFileList();

                    }
                    else
                    {
                    string Fname = string.Empty;
                    foreach (FileListClass File in FileList)
                    {
                        // Otherwise each name is prefixed, once, with the file's path below that
                        // subfolder. This makes the sort follow folder order before file name.
                        Fname = File.File.LastOf(s + "\\").TextCorrect() + ".";
                        if (!File.Name.StartsWith(Fname))
                            File.Name = Fname + File.Name;
                    }
                    }
                }
                // Null names sort first, and other names use culture-sensitive CompareTo.
                // List.Sort is not stable, so entries with equal names may swap places.
                FileList.Sort(delegate (FileListClass x, FileListClass y)
                {
                    if (x.Name == null && y.Name == null) return 0;
                    else if (x.Name == null) return -1;
                    else if (y.Name == null) return 1;
                    else return x.Name.CompareTo(y.Name);
                });
            }
        }

        // Окно выбора директории
        protected string ShowFolderDialog()
        {
            // Returns MDir unchanged when the dialog is cancelled. On OK, MDir and the label are
            // updated, with '/' normalized to '\'.
            using (FolderBrowserDialog FB = new FolderBrowserDialog())
            {
                FB.ShowNewFolderButton = false;
                FB.Description = "Нужен путь к файлам";
                if (FB.ShowDialog() == DialogResult.OK)
                {
                    MDir = FB.SelectedPath.Replace('/', '\\');
                    labelMdir.Text = MDir;
                }
            }
            return MDir;
        }

        private void KNCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (KNCheckBox.Checked)
            {
                rTBFile.Text = "Книжный формат записи";
                // Kn mode disables Puskk. It remembers the current Link path and switches to MDir
                // + SearchStr when that file passes CheckLinkFile. Setting the text reloads the
                // player through LinkFile_TextChanged.
                Puskk.Enabled = false;
                rTBFile.Text = rTBFile.Text + "\n MDir " + MDir;
                KnOldLinkFile = LinkFile.Text;
                string s = MDir + SearchStr;
                if (File.Exists(s)) {
                    if (CheckLinkFile(s))
                    {
                        LinkFile.Text = s;
                    }
                }
                DefaultList.Enabled = false; // после загрузки Link файла, которая его включает
            }
            else
            {
                // Restoring the saved text reloads the previous player through
                // LinkFile_TextChanged.
                LinkFile.Text = KnOldLinkFile;
                rTBFile.Text = "Книжный формат записи отключен";
                DefaultList.Enabled = true;
                Puskk.Enabled = true;
            }
        }

        // Обрезка полного пути до Html/
        string ToHtmFile(string HtmFile)
        {
            // An empty path is returned unchanged. Otherwise the number of "../" steps comes from
            // the backslashes in IndFile. With IndFile
            // "d:\p\link\DATA\Js\player\audio-player-html5\index.html" (7 backslashes),
            // "d:\m\a.mp3" becomes six "../" followed by "m/a.mp3".
            if (HtmFile.Length != 0)
            {
                string sa = "";
                int l = StringExtension.QuantityOf(IndFile, '\\');
                for (int i = 0; i < l - 1; i++) sa += "../";
                if (!FileEdit.IsSameDisk(HtmFile, LinkFile.Text))
                    HtmFile = "../" + sa + HtmFile;
                else HtmFile = sa + HtmFile.Substring(3);
                HtmFile = HtmFile.Replace('\\', '/');
                HtmFile = HtmFile.Replace("'", "%27");
            }
            return HtmFile;
        }

        private void WindowsForm_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect. For anything else Effect stays None, so the
            // drop is refused.
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = DragDropEffects.Copy;
        }

        // Добавляет папку или файлы в список файлов
        private void WindowsForm_DragDrop(object sender, DragEventArgs e)
        {
            richTextBoxInfo.Text = "";
            bool fl = false;

            string[] Rsh = { ".mpg", ".avi", ".mp4", ".mp3", ".wav", ".webm", ".htm" }; // Расширения файлов 

            // Folders are searched recursively through FileSearch, which uses its own extension
            // list. Single files are checked against Rsh instead, which also allows .mpg, .avi and
            // .htm.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (string s in files)
            {
                FileAttributes attr = System.IO.File.GetAttributes(s);
                if ((attr & FileAttributes.Directory) == FileAttributes.Directory)
                    FileSearch(s, 0);
                else
                {
                    fl = false;
                    foreach (string str in Rsh)
                    { // Проверка на тип файла
                        if (System.IO.Path.GetExtension(s).ToLower() == str) fl = true;
                    }
                    // The info box is overwritten with each dropped file's extension, so earlier
                    // lines for this drop are lost.
                    richTextBoxInfo.Text = System.IO.Path.GetExtension(s).ToLower();
                    if (fl)
                    {
                        // The link.htm name comparison is case-sensitive. Any other .htm file is
                        // added to FileList as a playlist entry.
                        if ((System.IO.Path.GetExtension(s).ToLower() == ".htm") && (System.IO.Path.GetFileName(s) == "link.htm"))
                            LinkFile.Text = s.Replace('/', '\\');
                        else
                        {
                            // Dropped files keep their raw file name as the title, without the
                            // TextCorrect step that FileSearch applies.
                            FileListClass F = new FileListClass(System.IO.Path.GetFileNameWithoutExtension(s), s.Replace('/', '\\'), System.IO.Path.GetExtension(s));
                            FileList.Add(F);
                            richTextBoxInfo.Text += "\n" + s;
                        }
                    }
                }
            }
            // The list is shown in the order it was added, not sorted.
            ShowFileList();
        }
    }
}
