/*
 * Carries out renames queued in Form1's list boxes: each path in ListBox1 is moved to the ListBox2
 * entry at the same position. horyu_sub sets stop_flag and end_flag to "start" and sends the item
 * count and 0 to prog2. It then walks the list, reporting through Invoke and pausing for the
 * TextBox4 wait after each existing file. stop_flag is checked after every item, and end_flag
 * becomes "end" once the loop finishes or breaks. Moves that succeed are appended to log.txt when
 * CheckBox4 is set.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;

namespace ex_recovery
{
    public class horyu_class
    {
        Form1 _Form1;

        //Form1からの引き継ぎ
        public horyu_class(Form1 form1)
        {
            _Form1 = form1;
        }

        private delegate void progDelegate(int del1, int del2);

        private delegate void del_mes(string mes_del, int select);






        public void horyu_sub()
        {
            _Form1.stop_flag = "start";
            _Form1.end_flag = "start";

            int i;

            i = 0;

            _Form1.Invoke(new progDelegate(_Form1.prog2), new object[] { _Form1.ListBox1.Items.Count, 2 });
            _Form1.Invoke(new progDelegate(_Form1.prog2), new object[] { 0, 1 });
            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { _Form1.ListBox1.Items.Count.ToString(), 4 });


            int j;

            j = 0;



            foreach (string k in _Form1.ListBox1.Items)
            {


                // j is 1-based and is sent to prog2 and mes1_kansu before the item is handled, so
                // it counts items started, including missing files.
                j = j + 1;//進捗の数字オブジェクト

                //プログレスバー用の代入
                _Form1.Invoke(new progDelegate(_Form1.prog2), new object[] { j, 3 });

                //msg1に進捗の数字オブジェクト
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { Convert.ToString(j), 5 });



                // A missing path gets no message and no wait, but i still advances below, so
                // ListBox2 stays paired with ListBox1.
                if (File.Exists(k) == true)
                {
                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { k + "を" + Convert.ToString(_Form1.ListBox2.Items[i]) + "にリネーム", 2 });

                    try
                    {
                        // A failed move is reported and not logged, and the loop goes on to the next
                        // pair.
                        System.IO.File.Move(k, Convert.ToString(_Form1.ListBox2.Items[i]));

                        if (_Form1.CheckBox4.Checked == true)
                        {
                            txt_write("log.txt", k + "を" + _Form1.ListBox2.Items[i] + "にリネーム");
                        }
                    }
                    catch (Exception ex)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
                    }


                    _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { "wait開始", 2 });

                    try
                    {

                        Thread.Sleep(int.Parse(_Form1.TextBox4.Text));
                    }
                    catch (Exception ex)
                    {
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
                        _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { "waitに数字以外の文字列があると思われます。", 2 });

                    }
                }


                i = i + 1;




                //停止処理
                if (_Form1.stop_flag == "stop")
                {
                    // stop_flag is read only between items, so a stop request lets the current
                    // move and wait finish first.
                    break;
                }




            }

            _Form1.end_flag = "end";

            _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { "終了しました", 2 });


        }

        //logの作成

        private void txt_write(string uketori1, string uketori2)
        {

            StreamWriter file = null;
            try
            {
                file = new StreamWriter(uketori1, true, Encoding.GetEncoding("shift_jis"));
                file.WriteLine(uketori2);
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), new object[] { ex.Message, 2 });
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }

            }

        }


    }
}
