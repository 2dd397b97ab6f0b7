/*
 * Decides, for each file path it is given, the new extension from nade_get_class's result, then
 * either renames the file to that extension or hands the old and new paths to Form1's list_box.
 * hikisu_foreach feeds the command-line paths after the first through henkan, then invokes the
 * form's win_exit. Every form update goes through Invoke. Form1 checkboxes steer each file:
 * exclusion patterns, list-only, rename plus list, and appending to log.txt. FileUtil decides
 * whether the base name goes to File.Move or to cmd_rename.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Text.RegularExpressions;

namespace ex_recovery
{
    public class henkan_class
    {
        Form1 _Form1;

        //Form1からの引き継ぎ
        public henkan_class(Form1 form1)
        {
            _Form1 = form1;
        }

        //一括変換開始
        //デリゲートのデリゲート

        private delegate void del_listbox_add(string del1, string del2);

        private delegate void del_mes(string mes_del, int select);

        private delegate void del_without_argument();


        /// <summary>
        /// i starts counting at 1, so the first element of cmds is skipped: cmds {a, b, c} runs
        /// henkan on b and c only. Afterwards win_exit is invoked only when cmds has at least one
        /// element, and any exception it raises is shown as a message.
        /// </summary>
        public void hikisu_foreach()
        {
            int i = 0;

            //第一引数もfile名として取り出しているので省く
            foreach (string f in _Form1.cmds)
            {
                i = i + 1;

                if (i != 1)
                {
                    henkan(f);
                }
            }

            if (_Form1.cmds != null)
            {
                //cmdsの要素取り出しがなければ色の変更とか終了作業もしない
                try
                {
                    //要素がある場合の処理
                    if (_Form1.cmds.Length != 0)
                    {
                        _Form1.Invoke(new del_without_argument(_Form1.win_exit));
                    }

                }
                catch (Exception ex)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
                }
            }
        }

        //送られてきたファイルに対する処理、引数はファイルパス
        public void henkan(string file_path)
        {
            //除外フォルダにファイルパスがヒットした場合、処理を終了する
            if (_Form1.CheckBox5.Checked == true)
            {
                // This new Form1 is used only to read its ng_dir entries. Each entry is a
                // case-insensitive regular expression tried against the whole path, so it can
                // match anywhere in it.
                Form1 frm1 = new Form1();
                foreach (string f in frm1.ng_dir)
                {

                    if (Regex.IsMatch(file_path, f, RegexOptions.IgnoreCase) == true)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { "除外フォルダにヒットしたので終了します。", 2 });

                        // A match also sets stop_flag to "stop", which horyu_sub checks after each
                        // item to end its loop.
                        _Form1.stop_flag = "stop";

                        return;
                    }
                }
            }


            string filename;//_Form1コンポーネントファイル名

            string filedir;//フォルダ名

            string kakuchousi;//_Form1コンポーネント拡張子（変換前）

            filename = "";
            filedir = "";
            // kakuchousi keeps its dot (".jpg") for the comparison with the new extension further
            // down. If the name or folder lookup throws, those values stay empty and processing
            // goes on.
            kakuchousi = Path.GetExtension(file_path);//拡張子

            try
            {
                filename = Path.GetFileNameWithoutExtension(file_path);//ファイル名
                filedir = Path.GetDirectoryName(file_path);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
            }


            String kakuchousi_alter;

            String file_alter;//ファイル名+変換後拡張子


            file_alter = "";
            kakuchousi_alter = "";

            nade_get_class nade_get_f = new nade_get_class(_Form1);
            // nade_get's string becomes the new extension; everything from the first comma on is
            // dropped, so "jpg,jpeg" becomes "jpg".
            kakuchousi_alter = nade_get_f.nade_get(file_path);



            //余分な物を削除
            kakuchousi_alter = Regex.Replace(kakuchousi_alter, ",.*", "");

            if (String.IsNullOrEmpty(kakuchousi_alter) == true)
            {

                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { file_path + "：拡張子を取得できませんでした。スルーします。", 2 });
                //拡張子を取得できなかった場合
                return;
            }


            try
            {
                // A question mark anywhere in the result stops this file, just as an empty result
                // does.
                if (Regex.IsMatch(kakuchousi_alter, "\\?", RegexOptions.IgnoreCase) == true)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { file_path + "：拡張子を取得できませんでした。", 2 });
                    //拡張子を取得できなかった場合
                    return;

                }

            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
            }

            // The comparison is case-sensitive: "a.jpg" with result "jpg" is skipped, but "a.JPG"
            // with the same result goes on to the rename steps.
            if ("." + kakuchousi_alter == kakuchousi)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { file_path + "：正しい拡張子です。スルーします。", 2 });
                return;
            }


            // Only the extension changes: "C:\pics\a.txt" with result "png" gives "C:\pics\a.png".
            file_alter = filedir + "\\" + filename + "." + kakuchousi_alter;

            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { "wait開始", 2 });

            try
            {
                // TextBox4 holds the pause in milliseconds before each file is handled. Text that
                // does not parse is reported, and the file is then handled without a pause.
                Thread.Sleep(int.Parse(_Form1.TextBox4.Text));
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { "waitに数字以外の文字列があると思われます。", 2 });
            }

            // With CheckBox2 set, nothing is renamed here; the pair is only passed to list_box.
            // CheckBox3 in the other branch both lists and renames.
            if (_Form1.CheckBox2.Checked == true)
            {

                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { file_path + "をリストボックスに追加します", 2 });
                _Form1.Invoke(new del_listbox_add(_Form1.list_box), new object[] { file_path, file_alter });

            }
            else
            {

                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { file_path + "を" + file_alter + "にリネーム", 2 });

                if (_Form1.CheckBox3.Checked == true)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { file_path + "をリストボックスに追加します", 2 });
                    _Form1.Invoke(new del_listbox_add(_Form1.list_box), new object[] { file_path, file_alter });
                }


                // A path that no longer exists is skipped silently after the rename message has
                // already appeared. The check below uses the base name without extension: invalid
                // characters or a device name such as "con" send the file to cmd_rename instead of
                // File.Move.
                if (File.Exists(file_path) == true)
                {
                    //lnkファイル対策
                    if (FileUtil.IsSafePath(filename, true) == true)
                    {
                        //ファイル名判定して実行
                        if (File.Exists(file_alter) == true)
                        {
                            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { file_alter + ":同一ファイル名のファイルが変換先にあるのでスルーします。", 2 });
                            return;
                        }
                        else
                        {
                            try
                            {
                                // The log entry is written only when Move returns. A failure is
                                // shown as a message and not logged, and an existing target is
                                // never overwritten.
                                System.IO.File.Move(file_path, file_alter);

                                if (_Form1.CheckBox4.Checked == true)
                                {
                                    txt_write("log.txt", file_path + "を" + file_alter + "にリネーム");
                                }
                            }
                            catch (Exception ex)
                            {
                                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
                            }

                        }
                    }
                    else
                    {
                        cmd_rename cmd_rename_f = new cmd_rename(_Form1);
                        // cmd_rename gets "*." plus the new extension rather than the full target
                        // path. The log line is written as soon as rename returns.
                        cmd_rename_f.rename(file_path, "*." + kakuchousi_alter);

                        if (_Form1.CheckBox4.Checked == true)
                        {
                            txt_write("log.txt", file_path + "を" + file_alter + "にリネーム");
                        }
                    }
                }

            }
        }

        //logの作成
        private void txt_write(string uketori1, string uketori2)
        {

            StreamWriter file = null;
            try
            {
                // The file is opened for appending in Shift_JIS and created if missing. A bare
                // name like "log.txt" resolves against the process's current directory.
                file = new StreamWriter(uketori1, true, Encoding.GetEncoding("shift_jis"));
                file.WriteLine(uketori2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
            }
            finally
            {
                // Close sits in finally so the handle is released even when WriteLine throws. file
                // stays null if the constructor itself failed.
                if (file != null)
                {
                    file.Close();
                }

            }

        }

        /// <summary>
        /// ファイル・ディレクトリ関係の汎用処理をまとめたクラス
        /// </summary>
        public class FileUtil
        {
            /// <summary>
            /// 安全なファイル名（ディレクトリ名）かどうかを調べる
            /// </summary>
            /// <param name="path">ファイル名</param>
            /// <param name="isFileName">ファイル名かどうか</param>
            /// <returns>安全ならばtrue</returns>
            public static bool IsSafePath(string path, bool isFileName)
            {
                // The method returns false for null or empty, for any character that .NET rejects
                // in a file name (or in a path when isFileName is false), and for a device name
                // forming a whole segment. For example, "CON", "con.txt" and "dir\COM1" fail,
                // while "CONSOLE" passes, because the device name must be followed by a dot, a
                // separator or the end.
                if (string.IsNullOrEmpty(path))
                {
                    return false;
                }

                //使用できない文字が使われているか調べる
                char[] fileNameChars;
                if (isFileName)
                {
                    fileNameChars = Path.GetInvalidFileNameChars();
                }
                else
                {
                    fileNameChars = Path.GetInvalidPathChars();
                }
                if (path.IndexOfAny(fileNameChars) >= 0)
                {
                    //使用できない文字が見つかったら、安全でない
                    return false;
                }

                //デバイス名をチェック
                if (Regex.IsMatch(path,
                    @"(^|\\|/)(CON|PRN|AUX|NUL|CLOCK\$|COM[0-9]|LPT[0-9])(\.|\\|/|$)", RegexOptions.IgnoreCase))
                {
                    return false;
                }

                return true;
            }
        }


    }
}
