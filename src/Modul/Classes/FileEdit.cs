using System;
using System.IO;

namespace WindowsFormsApplication1.Modul.Classes
{
    class FileEdit
    {
        // Файл автозагрузки в папке запуска программы
        const string AutoLoadeFile = "AutoLoade.txt";

        // Текст файла автозагрузки ("" если файла нет)
        public string AutoLoade()
        {
            string _Result = "";
            if (File.Exists(AutoLoadeFile))
                _Result = File.ReadAllText(AutoLoadeFile);
            return _Result;
        }

        // Запись частей через '\r' в файл автозагрузки
        public void AutoSave(string[] parts)
        {
            File.WriteAllText(AutoLoadeFile, String.Join("\r", parts));
        }

        // Путь к файлу автозагрузки ("" если файла нет)
        public string GetAutoLoadeFirstFile()
        {
            string _Result = "";
            if (File.Exists(AutoLoadeFile))
                _Result = Path.GetFullPath(AutoLoadeFile);
            return _Result;
        }

        // Проверка директории
        public bool ChkDir(string dir)
        {
            return Directory.Exists(dir);
        }

        // Папка и имя через один обратный слеш
        public string DirFile(string dir, string name)
        {
            return dir.TrimEnd('\\') + "\\" + name;
        }

        // Оба пути на одном диске вида "d:\"
        public bool IsSameDisk(string File1, string File2)
        {
            return IsDisk(File1) && IsDisk(File2) &&
                char.ToLower(File1[0]) == char.ToLower(File2[0]);
        }

        static bool IsDisk(string File)
        {
            return File.Length >= 3 && char.IsLetter(File[0]) && File[1] == ':' && File[2] == '\\';
        }
    }
}
