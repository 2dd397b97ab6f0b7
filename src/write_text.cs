/*
 * Appends one line to a file as Shift_JIS, creating the file when it is absent.
 */
using System;
using System.IO;
using System.Text;

namespace ex_recovery
{
    public class write_text
    {
        delegate void del_mes (string mes_del, int select);

        Form1 _Form1;
        public write_text(Form1 form1)
        {
            _Form1 = form1;
        }

        //Shift_JISで追記、ファイルがなければ作成
        public void write_text_sub(string file, string line)
        {
            try
            {
                File.AppendAllText(file, line + Environment.NewLine, Encoding.GetEncoding("shift_jis"));
            }
            catch (Exception ex)
            {
                // A failure is reported to the form's message list instead of being thrown; Invoke
                // marshals the call to the UI thread.
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
            }
        }
    }
}
