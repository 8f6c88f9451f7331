using System.Collections.Generic;

namespace WindowsFormsApplication1.Modul.Classes
{
    // Строка, разделённая TextEdit.TextDivision на буквы и цифры
    class StrInfo
    {
        public string Text { get; set; } // Исходная строка
        public List<string> TextList { get; set; } // Буквенные части
        public List<string> NumberList { get; set; } // Цифровые части
        public string DivisionText { get; set; } // Части через пробел
        public int NOfElem { get; set; } // Кол-во частей
    }
}
