using System;
using System.Collections.Generic;
using System.Linq;
using WindowsFormsApplication1.Modul.Classes;


namespace WindowsFormsApplication1
{
    class TextEdit
    {

        internal List<StrInfo> TextDivision(List<string> strList)
        {
            List<StrInfo> _Result = new List<StrInfo>();

            // An empty list returns an empty result without calling the array overload.
            if (strList.Count > 0)
            {
                string[] Text = new string[strList.Count];
                int Indx =0;
                foreach(string _text in strList)
                {
                    // Each slot gets the corrected form of the entry at the same position.
                    Text[Indx++] = _text.KnTextCorrect();
                }
                _Result = TextDivision(Text);
                
            }
            

            return _Result;
        }

        /// <summary>
        /// Each entry yields one StrInfo in input order, holding its runs split into text and
        /// number lists, the run count, and the runs joined by single spaces.
        /// </summary>
        internal static List<StrInfo> TextDivision(string[] TextList)
        {
            List<StrInfo> _Result = new List<StrInfo>();
            foreach (string Txt in TextList)
            {
                StrInfo strInfo = new StrInfo {Text = Txt };

                /* 
                    The following variables will be used when
                    dividing the text string into individual digits
                    and characters found in the sequence, as each type
                    was found in the sequence

                    By default,
                    ‘False’ value is to detect the characters in the string.
                    
                    meanwhile,
                    ‘True’ value is used to detect numbers / digits in the sequence.
                    
                */
                string Chrs = string.Empty;
                string Num = string.Empty;
                string Txts = string.Empty;
                int NElem = 0;
                bool Current = false;
                bool Previous = false;
                List<string> _TextList = new List<string>();
                List<string> _NumberList = new List<string>();


                    // An empty text skips the loop entirely, leaving DivisionText empty, NOfElem
                    // at 0 and both lists empty.
                    for (int i = 0; i < strInfo.Text.Length; i++)
                    {
                        // Only the ASCII digits '0' to '9' start a number run; other Unicode
                        // digits count as characters.
                        if (strInfo.Text[i] >= '0' && strInfo.Text[i] <= '9') // check if it is digits or not
                        {
                            Num = Num + strInfo.Text[i];
                            Current = true; // the value changes to ‘True’ to detect numbers
                        }
                        else
                        {
                            Chrs = Chrs + strInfo.Text[i];
                            Current = false; // the value changes to ‘False’ to detect characters
                        }
                        
                        if (i != 0)
                        {
                            if (Current != Previous)
                            {
                                // The following counts how many different elements 
                                // are found in a sequence, eg. ‘abc222’,
                                // from the example above, we conclude that two elements
                                // are found, namely: ‘abc’ and ‘222’
                                NElem++;
                                // The run that just ended is of the previous character's kind; the
                                // current character was already appended to the other buffer, so
                                // only the finished buffer is flushed and cleared.
                                if (Previous)
                                {
                                    // This process will automatically divide the sequence with a ‘SPACE’
                                    // used to detect the character and characters found in the sequence.

                                    // from the example above : ‘abc222’, after being processed
                                    // at the beginning of the output ‘abc 222’.
                                    Txts = Txts + Num + " "; 
                                    _NumberList.Add(Num);
                                    Num = string.Empty;
                                }
                                else
                                {
                                    Txts = Txts + Chrs + " ";
                                    _TextList.Add(Chrs);
                                    Chrs = string.Empty;
                                }
                            }
                        }

                        if (i == strInfo.Text.Length - 1)
                        {
                            // for the last character reduction,
                            // the value can be two things, which are characters and digits / numbers
                            
                            if (Current == true) // as a number / number
                            {
                                Txts = Txts + Num;
                                _NumberList.Add(Num);
                                // The last run never sees a kind change, so it is flushed and
                                // counted here; for "abc222" this gives 2 runs and "abc 222". A
                                // single-character text counts as 1 run.
                                NElem++; // NElem value was previously incremented 
                                         // when the loop was different, 
                                         // but because at the end it does not create 
                                         // a loop difference then the value will not be added,
                                         // then simply add it.
                            }
                            else // as a character
                            {
                                Txts = Txts + Chrs;
                                _TextList.Add(Chrs);
                                NElem++; // conditions the same as above
                            }
                            
                        }

                        Previous = Current;
                    }

                    strInfo.TextList = _TextList;
                    strInfo.NumberList = _NumberList;
                    strInfo.DivisionText = Txts;
                    strInfo.NOfElem = NElem;
                    // Every processed entry is also echoed to the console as "text => divided
                    // text".
                    Console.WriteLine(strInfo.Text + " => " + strInfo.DivisionText);
                    _Result.Add(strInfo);
            }

        return _Result;
        }

        public string TextBetween(string Txt, string Fr, string To)
        {
            string _Result = "";
            // An empty text or marker, or a missing Fr, gives an empty string.
            if (Txt.Length != 0 && Fr.Length != 0 && To.Length != 0)
            {
                if (Txt.IndexOf(Fr) != -1)
                {
                    // The search uses the first occurrence of Fr; the result starts right after
                    // it.
                    _Result = Txt.Substring(Txt.IndexOf(Fr) + Fr.Length);

                    // If To does not follow Fr, everything after Fr is returned. If To comes right
                    // after Fr, the result is empty. For "a[x]b" with "[" and "]" the result is
                    // "x".
                    if (_Result.IndexOf(To) != -1)
                        _Result = _Result.Substring(0, _Result.IndexOf(To));
                }
            }

            return _Result;
        }
    }
}
