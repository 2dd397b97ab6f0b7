namespace ex_recovery
{
    partial class Form1
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.CheckBox1 = new System.Windows.Forms.CheckBox();
            this.CheckBox2 = new System.Windows.Forms.CheckBox();
            this.CheckBox3 = new System.Windows.Forms.CheckBox();
            this.CheckBox4 = new System.Windows.Forms.CheckBox();
            this.CheckBox5 = new System.Windows.Forms.CheckBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.TextBox4 = new System.Windows.Forms.TextBox();
            this.ListBox1 = new System.Windows.Forms.ListBox();
            this.ListBox2 = new System.Windows.Forms.ListBox();
            this.Button1 = new System.Windows.Forms.Button();
            this.ProgressBar1 = new System.Windows.Forms.ProgressBar();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.ListBox3 = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            // 
            // CheckBox1
            // 
            this.CheckBox1.AutoSize = true;
            this.CheckBox1.Location = new System.Drawing.Point(12, 12);
            this.CheckBox1.Name = "CheckBox1";
            this.CheckBox1.Text = "コマンドプロンプトを表示";
            // 
            // CheckBox2
            // 
            this.CheckBox2.AutoSize = true;
            this.CheckBox2.Location = new System.Drawing.Point(12, 36);
            this.CheckBox2.Name = "CheckBox2";
            this.CheckBox2.Text = "リネームせずリストに追加";
            // 
            // CheckBox3
            // 
            this.CheckBox3.AutoSize = true;
            this.CheckBox3.Location = new System.Drawing.Point(12, 60);
            this.CheckBox3.Name = "CheckBox3";
            this.CheckBox3.Text = "リネームしてリストにも追加";
            // 
            // CheckBox4
            // 
            this.CheckBox4.AutoSize = true;
            this.CheckBox4.Location = new System.Drawing.Point(240, 12);
            this.CheckBox4.Name = "CheckBox4";
            this.CheckBox4.Text = "log.txtに記録";
            // 
            // CheckBox5
            // 
            this.CheckBox5.AutoSize = true;
            this.CheckBox5.Location = new System.Drawing.Point(240, 36);
            this.CheckBox5.Name = "CheckBox5";
            this.CheckBox5.Text = "除外フォルダを使う";
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Location = new System.Drawing.Point(240, 63);
            this.Label1.Name = "Label1";
            this.Label1.Text = "wait(ms)";
            // 
            // TextBox4
            // 
            this.TextBox4.Location = new System.Drawing.Point(310, 60);
            this.TextBox4.Name = "TextBox4";
            this.TextBox4.Size = new System.Drawing.Size(80, 19);
            this.TextBox4.Text = "0";
            // 
            // ListBox1
            // 
            this.ListBox1.Location = new System.Drawing.Point(12, 90);
            this.ListBox1.Name = "ListBox1";
            this.ListBox1.Size = new System.Drawing.Size(300, 160);
            // 
            // ListBox2
            // 
            this.ListBox2.Location = new System.Drawing.Point(320, 90);
            this.ListBox2.Name = "ListBox2";
            this.ListBox2.Size = new System.Drawing.Size(300, 160);
            // 
            // Button1
            // 
            this.Button1.Location = new System.Drawing.Point(12, 258);
            this.Button1.Name = "Button1";
            this.Button1.Size = new System.Drawing.Size(120, 23);
            this.Button1.Text = "リストをリネーム";
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // ProgressBar1
            // 
            this.ProgressBar1.Location = new System.Drawing.Point(140, 258);
            this.ProgressBar1.Name = "ProgressBar1";
            this.ProgressBar1.Size = new System.Drawing.Size(380, 23);
            // 
            // Label2
            // 
            this.Label2.AutoSize = true;
            this.Label2.Location = new System.Drawing.Point(530, 263);
            this.Label2.Name = "Label2";
            this.Label2.Text = "0";
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.Location = new System.Drawing.Point(580, 263);
            this.Label3.Name = "Label3";
            this.Label3.Text = "0";
            // 
            // ListBox3
            // 
            this.ListBox3.Location = new System.Drawing.Point(12, 290);
            this.ListBox3.Name = "ListBox3";
            this.ListBox3.Size = new System.Drawing.Size(608, 150);
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(632, 452);
            this.Controls.Add(this.CheckBox1);
            this.Controls.Add(this.CheckBox2);
            this.Controls.Add(this.CheckBox3);
            this.Controls.Add(this.CheckBox4);
            this.Controls.Add(this.CheckBox5);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.TextBox4);
            this.Controls.Add(this.ListBox1);
            this.Controls.Add(this.ListBox2);
            this.Controls.Add(this.Button1);
            this.Controls.Add(this.ProgressBar1);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.ListBox3);
            this.Name = "Form1";
            this.Text = "ex_recovery";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.CheckBox CheckBox1;
        public System.Windows.Forms.CheckBox CheckBox2;
        public System.Windows.Forms.CheckBox CheckBox3;
        public System.Windows.Forms.CheckBox CheckBox4;
        public System.Windows.Forms.CheckBox CheckBox5;
        private System.Windows.Forms.Label Label1;
        public System.Windows.Forms.TextBox TextBox4;
        public System.Windows.Forms.ListBox ListBox1;
        public System.Windows.Forms.ListBox ListBox2;
        public System.Windows.Forms.Button Button1;
        private System.Windows.Forms.ProgressBar ProgressBar1;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label3;
        public System.Windows.Forms.ListBox ListBox3;
    }
}
