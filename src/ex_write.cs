/*
 * Records a file extension in the list file 拡張子.txt, which is read as Shift_JIS. The extension
 * goes to write_text_sub only when no line already equals it. Empty input and a missing list file
 * are both ignored, and exceptions are reported through the form with code 2.
 */
using System;
using System.IO;

namespace ex_recovery
{
    public class ex_write
    {
        delegate void del_mes (string mes_del, int select);

        Form1 _Form1;
        public ex_write(Form1 form1)
        {
            _Form1 = form1;
        }
        public void ex_write_sub(string ex)
        {
            try
            {
                if (string.IsNullOrEmpty(ex))
                {
                    return;
                }


                // The relative path resolves against the current working directory, and the list
                // is never created here.
                if (File.Exists("拡張子.txt"))
                {
                    System.Text.Encoding enc
                    = System.Text.Encoding.GetEncoding("shift_jis");
                    string[] ret = System.IO.File.ReadAllLines("拡張子.txt", enc);

                    // nai stays true until a line matches exactly. The match is case-sensitive, so
                    // ".TXT" and ".txt" are separate entries.
                    bool nai = true;

                    foreach (string retuu in ret)
                    {
                        if (ex == retuu)
                        {
                            nai = false;
                        }      
                     }
                    if (nai)
                    {
                        write_text write_text_f = new write_text(_Form1);
                        write_text_f.write_text_sub("拡張子.txt", ex);
                    }
                }
            }
            catch (Exception error)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), error.Message, 2);
            }
        }
    }
}
