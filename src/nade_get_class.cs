/*
 * Guesses a file's real type from its first bytes. nade_get reads up to 16 bytes and tries the
 * table rows in order. It returns the extension list of the first match, "?" when nothing matches,
 * or "" when the file cannot be read.
 */
using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace ex_recovery
{
    public class nade_get_class
    {
        delegate void del_mes (string mes_del, int select);

        Form1 _Form1;
        public nade_get_class(Form1 form1)
        {
            _Form1 = form1;
        }

        //先頭バイト列のパターンと拡張子（よく使う方が先）
        static readonly string[,] hyou =
        {
            { "^\xFF\xD8\xFF", "jpg,jpeg" },
            { "^\x89PNG\r\n\x1A\n", "png" },
            { "^GIF8", "gif" },
            { "^BM", "bmp" },
            { "^%PDF", "pdf" },
            { "^PK\x03\x04", "zip" },
            { "^Rar!\x1A\x07", "rar" },
            { "^7z\xBC\xAF\x27\x1C", "7z" },
            { "^ID3", "mp3" },
            { "^RIFF.{4}WAVE", "wav" },
            { "^RIFF.{4}AVI ", "avi" },
            { "^MZ", "exe" },
        };

        //ファイルの先頭を読んで拡張子を返す、不明は"?"、読めなければ""
        public string nade_get(string file_path)
        {
            byte[] head = new byte[16];
            try
            {
                using (FileStream fs = File.OpenRead(file_path))
                {
                    // A file shorter than 16 bytes leaves zeros at the end of head. Every pattern
                    // is anchored with ^, so those zeros do not affect a match.
                    fs.Read(head, 0, head.Length);
                }
            }
            catch (Exception ex)
            {
                _Form1.Invoke(new del_mes(_Form1.mes1_kansu), ex.Message, 2);
                return "";
            }

            // ISO-8859-1 maps each byte to one char of the same value, so the \x escapes in the
            // patterns compare raw bytes.
            string sentou = Encoding.GetEncoding("iso-8859-1").GetString(head);
            for (int i = 0; i < hyou.GetLength(0); i++)
            {
                // Singleline lets . match a 0x0A byte inside a RIFF size field.
                if (Regex.IsMatch(sentou, hyou[i, 0], RegexOptions.Singleline))
                {
                    ex_write ex_write_f = new ex_write(_Form1);
                    // Only the first extension of the row is passed on, while the full comma list
                    // is returned.
                    ex_write_f.ex_write_sub(hyou[i, 1].Split(',')[0]);
                    return hyou[i, 1];
                }
            }
            return "?";
        }
    }
}
