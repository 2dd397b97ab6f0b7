/*
 * Drives Form1 end to end in a fresh temporary folder per test, covering batch and review
 * renaming, the wait setting, saved options, exclusion, logging and signature detection. Files are
 * written with chosen leading bytes, and the rename results are checked on disk and in the list
 * boxes. Work that runs on background threads is awaited by pumping the message loop, so that
 * their Invoke calls get processed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using ex_recovery;
using Xunit;

public class Tests
{
    static readonly Encoding sjis = Encoding.GetEncoding("shift_jis");
    readonly string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());

    public Tests()
    {
        Directory.CreateDirectory(dir);
        // Form1 reads and writes 設定.txt, 除外フォルダ.txt, log.txt and 拡張子.txt by relative path.
        // Switching the current directory keeps each test's files apart.
        Environment.CurrentDirectory = dir;
    }

    /// <summary>
    /// The default header is detected as png. ISO-8859-1 turns each char into one byte of the same
    /// value.
    /// </summary>
    string Write(string name, string head = "\x89PNG\r\n\x1A\n0000")
    {
        string path = Path.Combine(dir, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, Encoding.GetEncoding("iso-8859-1").GetBytes(head));
        return path;
    }

    static Form1 Open(params string[] files)
    {
        Form1 f = new Form1();
        // cmds is replaced before Show, because Show raises Load, which reads cmds to decide
        // whether to start the batch.
        f.cmds = new[] { "ex_recovery.exe" }.Concat(files).ToArray();
        f.Show();
        return f;
    }

    static void Pump(Func<bool> done)
    {
        Stopwatch sw = Stopwatch.StartNew();
        while (!done() && sw.ElapsedMilliseconds < 10000)
        {
            // DoEvents runs queued Invoke calls from worker threads. The loop gives up after 10
            // seconds, so a hang fails on the assertion instead of blocking.
            Application.DoEvents();
        }
    }

    static string Messages(Form1 f)
    {
        return string.Join("\n", f.ListBox3.Items.Cast<string>());
    }

    [Fact]
    public void Batch_renames_detected_files_skips_the_rest_and_closes()
    {
        string a = Write("a.txt"), b = Write("b.bin", "%PDF-1.4"), c = Write("c.png"), d = Write("d.txt", "hello");
        Form1 f = Open(a, b, c, d);
        // With no review option checked, the batch ends by closing the form.
        Pump(() => f.IsDisposed);
        Assert.True(f.IsDisposed);
        Assert.True(File.Exists(Path.Combine(dir, "a.png")) && File.Exists(Path.Combine(dir, "b.pdf")));
        Assert.True(File.Exists(c) && File.Exists(d));
        Assert.Contains(c + "：正しい拡張子です。スルーします。", Messages(f));
        Assert.Contains(d + "：拡張子を取得できませんでした。", Messages(f));
    }

    [Fact]
    public void Review_lists_pairs_and_Button1_renames_them()
    {
        string a = Write("a.txt"), b = Write("b.bin", "%PDF-1.4");
        Form1 f = Open();
        f.CheckBox2.Checked = true;
        f.cmds = new[] { "ex_recovery.exe", a, b };
        // Called directly on the test thread, so the listing is complete when it returns; with
        // CheckBox2 on, the files are listed but not renamed.
        new henkan_class(f).hikisu_foreach();
        Assert.False(f.IsDisposed);
        Assert.True(File.Exists(a) && File.Exists(b));
        Assert.Equal(Path.Combine(dir, "b.pdf"), f.ListBox2.Items[1].ToString().Replace('\\', '/'));

        f.Button1.PerformClick();
        Pump(() => Messages(f).Contains("終了しました"));
        Assert.True(File.Exists(Path.Combine(dir, "a.png")) && File.Exists(Path.Combine(dir, "b.pdf")));

        f.CheckBox2.Checked = false;
        f.CheckBox3.Checked = true;
        new henkan_class(f).henkan(Write("b.txt"));
        Assert.True(File.Exists(Path.Combine(dir, "b.png")));
        // CheckBox3 renames and also lists, adding a third pair to the two listed earlier.
        Assert.Equal(3, f.ListBox1.Items.Count);

        f.list_box(Write("c.txt"), Path.Combine(dir, "c.png"));
        f.list_box(Write("d.txt"), Path.Combine(dir, "d.png"));
        f.TextBox4.Text = "300";
        f.Button1.PerformClick();
        Pump(() => File.Exists(Path.Combine(dir, "c.png")));
        // The 300 ms wait leaves time to stop the run after c is renamed, so d.txt must remain.
        f.stop_flag = "stop";
        Pump(() => f.ListBox3.Items.Cast<string>().Count(m => m == "終了しました") == 2);
        Assert.True(File.Exists(Path.Combine(dir, "d.txt")));
    }

    [Fact]
    public void Wait_is_taken_and_a_non_number_is_reported()
    {
        Form1 f = Open();
        f.TextBox4.Text = "abc";
        // A non-numeric wait is reported, yet the rename still happens.
        new henkan_class(f).henkan(Write("a.txt"));
        Assert.Contains("waitに数字以外の文字列があると思われます。", Messages(f));
        Assert.True(File.Exists(Path.Combine(dir, "a.png")));

        f.TextBox4.Text = "400";
        Stopwatch sw = Stopwatch.StartNew();
        new henkan_class(f).henkan(Write("b.txt"));
        Assert.True(sw.ElapsedMilliseconds >= 400);
    }

    [Fact]
    public void Options_are_kept_for_the_next_run()
    {
        Form1 f = Open();
        f.CheckBox2.Checked = true;
        f.CheckBox4.Checked = true;
        f.TextBox4.Text = "250";
        f.Close();
        Form1 g = Open();
        Assert.Equal(new[] { false, true, false, true, false }, new[] { g.CheckBox1, g.CheckBox2, g.CheckBox3, g.CheckBox4, g.CheckBox5 }.Select(c => c.Checked));
        Assert.Equal("250", g.TextBox4.Text);
    }

    [Fact]
    public void Unreadable_file_and_taken_target_are_skipped()
    {
        Form1 f = Open();
        string missing = Path.Combine(dir, "missing.txt");
        // A missing file yields "" from nade_get, giving the skip message.
        new henkan_class(f).henkan(missing);
        Assert.Contains(missing + "：拡張子を取得できませんでした。スルーします。", Messages(f));

        string a = Write("a.txt");
        Write("a.png", "taken");
        new henkan_class(f).henkan(a);
        Assert.True(File.Exists(a));
        Assert.Contains("同一ファイル名のファイルが変換先にあるのでスルーします。", Messages(f));
    }

    [Fact]
    public void Safe_name_rule_refuses_device_names()
    {
        Assert.True(henkan_class.FileUtil.IsSafePath("con_file", true));
        Assert.False(henkan_class.FileUtil.IsSafePath("con", true));
        Assert.False(henkan_class.FileUtil.IsSafePath("nul.old", true));
        Assert.False(henkan_class.FileUtil.IsSafePath("", true));
    }

    [Fact]
    public void Signatures_give_the_usual_extension_first()
    {
        Form1 f = Open();
        nade_get_class n = new nade_get_class(f);
        Assert.Equal("jpg,jpeg", n.nade_get(Write("a", "\xFF\xD8\xFF\xE0")));
        // The size field holds a 0x0A byte, which checks that . in the WAVE pattern matches it.
        Assert.Equal("wav", n.nade_get(Write("b", "RIFF\n\0\0\0WAVEfmt ")));
        Assert.Equal("avi", n.nade_get(Write("c", "RIFF\0\0\0\0AVI LIST")));
        Assert.Equal("7z", n.nade_get(Write("d", "7z\xBC\xAF\x27\x1C")));
        Assert.Equal("?", n.nade_get(Write("e", "RIFF\0\0\0\0XXXX")));
    }

    [Fact]
    public void Device_named_file_goes_to_the_shell_rename()
    {
        Form1 f = Open();
        new henkan_class(f).henkan(Write("con.txt"));
        // The test polls for con.png instead of checking right after henkan returns.
        Pump(() => File.Exists(Path.Combine(dir, "con.png")));
        Assert.True(File.Exists(Path.Combine(dir, "con.png")));

        string p = Write("nul.50%.txt");
        new henkan_class(f).henkan(p);
        Assert.True(File.Exists(p));
        Assert.Contains("ファイル名に使用できない文字が含まれています。", Messages(f));
    }

    [Fact]
    public void Log_line_is_written_for_each_rename()
    {
        Form1 f = Open();
        f.CheckBox4.Checked = true;
        string a = Write("a.txt");
        new henkan_class(f).henkan(a);
        Assert.Equal(a + "を" + dir + "\\a.pngにリネーム", File.ReadAllLines("log.txt", sjis).Single());
    }

    [Fact]
    public void Excluded_folder_is_left_alone()
    {
        // The file must exist before Open, because the Form1 constructor reads it; the blank line
        // is filtered out.
        File.WriteAllLines("除外フォルダ.txt", new[] { "", "/ng_dir/" }, sjis);
        Form1 f = Open();
        f.CheckBox5.Checked = true;
        string ng = Write("ng_dir/a.txt"), ok = Write("ok_dir/b.txt");
        new henkan_class(f).henkan(ng);
        new henkan_class(f).henkan(ok);
        Assert.True(File.Exists(ng));
        Assert.True(File.Exists(Path.Combine(dir, "ok_dir/b.png")));
        Assert.Contains("除外フォルダにヒットしたので終了します。", Messages(f));
    }

    [Fact]
    public void Each_detected_type_is_recorded_once()
    {
        File.WriteAllText("拡張子.txt", "");
        Form1 f = Open();
        new henkan_class(f).henkan(Write("a.txt"));
        new henkan_class(f).henkan(Write("b.txt"));
        // Two png files leave a single line in 拡張子.txt.
        Assert.Equal(new[] { "png" }, File.ReadAllLines("拡張子.txt", sjis));
    }
}
