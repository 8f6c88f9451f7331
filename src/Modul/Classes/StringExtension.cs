using System.Linq;

namespace WindowsFormsApplication1.Modul.Classes
{
    static class StringExtension
    {
        // Часть строки до последнего символа c ("" если его нет)
        public static string FirstOf(this string Txt, char c)
        {
            int n = Txt.LastIndexOf(c);
            return n < 0 ? "" : Txt.Substring(0, n);
        }

        // Часть строки после последнего символа c ("" если его нет)
        public static string LastOf(this string Txt, char c)
        {
            int n = Txt.LastIndexOf(c);
            return n < 0 ? "" : Txt.Substring(n + 1);
        }

        // Часть строки после первого вхождения s ("" если его нет)
        public static string LastOf(this string Txt, string s)
        {
            int n = Txt.IndexOf(s);
            return n < 0 ? "" : Txt.Substring(n + s.Length);
        }

        // Кол-во символов c в строке
        public static int QuantityOf(this string Txt, char c)
        {
            return Txt.Count(x => x == c);
        }

        // Название для плейлиста: без апострофов и обратных слешей, т.к. пишется в '...' JS
        public static string TextCorrect(this string Txt)
        {
            return Txt.Replace("'", "").Replace("\\", "").Trim();
        }

        // Ключ для книжной сортировки: только буквы и цифры в нижнем регистре
        public static string KnTextCorrect(this string Txt)
        {
            return new string(Txt.ToLower().Where(char.IsLetterOrDigit).ToArray());
        }
    }
}
