/*
 * Renames a file by running the command interpreter named by the ComSpec variable with a quoted
 * rename command. The form's CheckBox1 decides whether a console window appears. is_quotable
 * screens both names before the command line is built. Any exception is reported through the
 * form's mes1_kansu with code 2. If the source file does not exist, nothing happens and nothing is
 * reported.
 */
using System;

namespace ex_recovery
{
    public class cmd_rename
    {
        Form1 _Form1;
        public cmd_rename(Form1 form1)
        {
            _Form1 = form1;
        }

        delegate void del_mes (string mes_del, int select);

        //リネームのサブルーチン
        public void rename(string before,string after)
        {
            if (System.IO.File.Exists(before))
            {
                try
                {
                    
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    p.StartInfo.FileName = System.Environment.GetEnvironmentVariable("ComSpec");

                    //シェル機能を使用しない
                    p.StartInfo.UseShellExecute = false;

                    //出力を読み取れるようにする
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardInput = false;

                    // When CheckBox1 is checked, the console window is shown; when it is
                    // unchecked, it is hidden.
                    if(_Form1.CheckBox1.Checked)
                    {
                        p.StartInfo.CreateNoWindow = false;
                    }
                    if (_Form1.CheckBox1.Checked == false)
                    {
                        //ウィンドウを表示しないようにする
                        p.StartInfo.CreateNoWindow = true;
                    }

                    // The check comes before Start, so a rejected name never launches a process.
                    if (!is_quotable(before) || !is_quotable(after))
                    {
                        throw new ArgumentException("ファイル名に使用できない文字が含まれています。");
                    }

                    // For example, before "C:\a b.txt" and after "c.txt" give /c rename "C:\a
                    // b.txt" "c.txt", and the quotes keep names with spaces as single arguments.
                    p.StartInfo.Arguments = "/c rename \"" + before + "\" \"" + after + "\"";
                    // The shell is waited on and then released; a failed rename still reports
                    // nothing here.
                    p.Start();
                    p.WaitForExit();
                    p.Close();

                }

                catch (Exception ex)
                {
                    // Invoke runs the form's message routine on its UI thread, so errors can still
                    // be shown when rename runs on another thread.
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                }
             }
         }

        //引用符で囲んだコマンド引数として渡せる名前かどうか
        private static bool is_quotable(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }
            foreach (char ch in name)
            {
                // A quote would end the quoted argument early, and % would let cmd expand
                // environment variables inside the name.
                if (ch == '"' || ch == '%' || char.IsControl(ch))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
