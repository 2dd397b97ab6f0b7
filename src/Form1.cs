/*
 * Hosts the options, the before/after lists and the message list, and hands the work to background
 * threads. Load restores six settings from 設定.txt. When paths were passed, it also starts
 * henkan_class.hikisu_foreach, and Button1 starts horyu_class.horyu_sub. mes1_kansu, list_box and
 * prog2 touch controls, so calls from those threads have to go through Invoke. Closing writes the
 * settings back in the same order.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ex_recovery
{
    public partial class Form1 : Form
    {
        //コマンドライン引数（先頭はプログラム自身）
        public string[] cmds = Environment.GetCommandLineArgs();

        //除外フォルダのパターン
        public string[] ng_dir = new string[0];

        /// <summary>
        /// Tests set this to "stop" while a Button1 run waits between renames. The run then reports
        /// 終了しました and leaves the remaining pairs unrenamed.
        /// </summary>
        public string stop_flag;

        public string end_flag;

        public Form1()
        {
            InitializeComponent();

            //除外フォルダ.txtの空行以外を読み込む
            if (File.Exists("除外フォルダ.txt"))
            {
                // The path is relative, so it resolves against the current directory.
                // Whitespace-only lines are dropped because Trim is applied before the comparison,
                // but kept lines stay untrimmed.
                ng_dir = File.ReadAllLines("除外フォルダ.txt", Encoding.GetEncoding("shift_jis")).Where(f => f.Trim() != "").ToArray();
            }
        }

        //メッセージ 2:メッセージ欄に追加 4:全体数 5:進捗数
        public void mes1_kansu(string mes_del, int select)
        {
            if (select == 2)
            {
                ListBox3.Items.Add(mes_del);
                // Scrolls to keep the newest message visible. Select values other than 2, 4 and 5
                // change nothing.
                ListBox3.TopIndex = ListBox3.Items.Count - 1;
            }
            if (select == 4)
            {
                Label2.Text = mes_del;
            }
            if (select == 5)
            {
                Label3.Text = mes_del;
            }
        }

        //変換前をListBox1、変換後をListBox2に追加
        public void list_box(string del1, string del2)
        {
            ListBox1.Items.Add(del1);
            ListBox2.Items.Add(del2);
        }

        //プログレスバー 1:0に戻す 2:最大値 3:現在値
        public void prog2(int del1, int del2)
        {
            if (del2 == 1)
            {
                ProgressBar1.Value = 0;
            }
            if (del2 == 2)
            {
                // ProgressBar rejects a Value above Maximum, so code 2 must arrive before code 3
                // sends a larger value.
                ProgressBar1.Maximum = del1;
            }
            if (del2 == 3)
            {
                ProgressBar1.Value = del1;
            }
        }

        //リストで確認する場合は閉じない
        public void win_exit()
        {
            if (CheckBox2.Checked == false && CheckBox3.Checked == false)
            {
                // Close raises FormClosing, so the settings are saved on this path as well.
                this.Close();
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            //設定の読み込み
            if (File.Exists("設定.txt"))
            {
                bool_to_text btt = new bool_to_text();
                string[] ret = File.ReadAllLines("設定.txt", Encoding.GetEncoding("shift_jis"));
                // Needs at least six lines, in the order Form1_FormClosing writes them.
                CheckBox1.Checked = btt.to_bool(ret[0]);
                CheckBox2.Checked = btt.to_bool(ret[1]);
                CheckBox3.Checked = btt.to_bool(ret[2]);
                CheckBox4.Checked = btt.to_bool(ret[3]);
                CheckBox5.Checked = btt.to_bool(ret[4]);
                TextBox4.Text = ret[5];
            }

            //引数があれば一括変換
            if (cmds.Length > 1)
            {
                henkan_class henkan_f = new henkan_class(this);
                // cmds[0] is the program itself, so a Length above 1 means at least one path was
                // given.
                new Thread(henkan_f.hikisu_foreach).Start();
            }
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            horyu_class horyu_f = new horyu_class(this);
            new Thread(horyu_f.horyu_sub).Start();
        }

        //設定の保存
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            bool_to_text btt = new bool_to_text();
            string[] ret = { btt.to_st(CheckBox1.Checked), btt.to_st(CheckBox2.Checked), btt.to_st(CheckBox3.Checked), btt.to_st(CheckBox4.Checked), btt.to_st(CheckBox5.Checked), TextBox4.Text };
            // Rewrites the whole file as Shift_JIS each time.
            File.WriteAllLines("設定.txt", ret, Encoding.GetEncoding("shift_jis"));
        }
    }
}
