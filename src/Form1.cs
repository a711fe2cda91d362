using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ZXing;
using ZXing.QrCode.Internal;

namespace QRtest
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// This holds the whole converted text from the most recent run.
        /// </summary>
        string _strIsh = string.Empty;

        public Form1()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            if (textBox1.Text == string.Empty)
            {
                // 引数足りない
                MessageBox.Show("RARファイルを指定してね");
                return;
            }
            if (textBox_saveFolder.Text == string.Empty)
            {
                // 引数足りない
                MessageBox.Show("出力フォルダを指定してね");
                return;
            }

            //RARファイルのフォルダ　取り出し
            var rarPath = Path.GetDirectoryName(textBox1.Text);
            //RARファイルのファイル名　取り出し
            var rarFileName = Path.GetFileNameWithoutExtension(textBox1.Text);
            //拡張子をishに置き換え
            var ishPath = Path.Combine(rarPath, rarFileName + ".ish");

            //前回のishファイルを削除
            if (File.Exists(ishPath))
                File.Delete(ishPath);

            //rarファイルからish形式に変換
            var ish = runIsh(textBox1.Text);

            //ishファイルが作られるまで待つ
            //10秒待つ
            var cnt = 0;
            // The loop runs at most ten times with a one-second pause; once ish.exe has exited and
            // the file is there, break leaves cnt at 10 or less, so only a full timeout leaves cnt
            // at 11.
            while (cnt++ < 10)
            {
                if (ish.HasExited && File.Exists(ishPath))
                    break;
                System.Threading.Thread.Sleep(1000);
            }
            if (cnt > 10)
            {
                // 10秒経過後もishファイルが作られない
                MessageBox.Show("ishファイルが作成されないため終了");
                return;
            }


            //ファイル出力先フォルダを初期化
            delFileInFolder(textBox_saveFolder.Text);
            System.Threading.Thread.Sleep(1000);


            //ish形式ファイルをStringに変換
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            // The code-page provider must be registered before this call, because .NET 7 has no
            // shift_jis encoding built in.
            StreamReader sr = new StreamReader(ishPath, Encoding.GetEncoding("shift_jis"));
            _strIsh = sr.ReadToEnd();
            sr.Close();

            //行を分割
            string[] strArray = _strIsh.Split(new[] { "\r\n" }, StringSplitOptions.None);

            //個数分繰り返し
            string tempStr = string.Empty;
            int pngCnt = 0;

            //24行毎に分割しQRを作成する
            const int QR_1CNT = 24;
            for (int i = 0; i < strArray.Length; i++)
            {
                tempStr = tempStr + strArray[i] + "\n";

                // Every 24th line closes a chunk, and the last line closes whatever remains; 50
                // lines give images _000, _001 and _002 holding 24, 24 and 2 lines.
                if (((i + 1) % QR_1CNT) == 0 || i == (strArray.Length - 1)) 
                { 
                    //QRコード作成
                    var pngPath = Path.Combine(textBox_saveFolder.Text, rarFileName + pngCnt.ToString("_000") + ".png");
                    makeQR(tempStr, pngPath);

                    //文字列クリア
                    tempStr = string.Empty;
                    pngCnt++;
                }
            }

            //中間ファイルを削除
            File.Delete(ishPath);

            MessageBox.Show("終了しました");
        }

        private void delFileInFolder(string path)
        {
            DirectoryInfo di = new DirectoryInfo(path);
            // Only files at the top level are deleted; a missing directory is created first.
            di.Create();
            foreach (FileInfo fi in di.GetFiles())
            {
                fi.Delete();
            }
        }

        private void makeQR(string strData, string pngPath)
        {
            //QRコード情報
            BarcodeWriter writer = new BarcodeWriter();
            writer.Format = ZXing.BarcodeFormat.QR_CODE;
            // 幅600、高さ600(ピクセル)
            writer.Options.Height = 600;
            writer.Options.Width = 600;
            // 余白を2に設定
            writer.Options.Margin = 2;
            //エンコード情報格納
            writer.Options.Hints.Add(ZXing.EncodeHintType.CHARACTER_SET, "shift_jis");
            //誤り訂正
            writer.Options.Hints.Add(ZXing.EncodeHintType.ERROR_CORRECTION, ErrorCorrectionLevel.M);
            // QRコードを作成
            using (Bitmap image = writer.Write(strData))
            {
                // 作成したQRコードを指定したパスに保存。
                image.Save(pngPath, System.Drawing.Imaging.ImageFormat.Png);
            }
        }

        private void button2_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // OKボタンがクリックされたとき
                // 「開く」を選んだときの処理
                this.textBox1.Text = openFileDialog1.FileName;
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
            if (folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // OKボタンがクリックされたとき
                // フォルダを選んだときの処理
                this.textBox_saveFolder.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        //ish.exeで変換
        private Process runIsh(string fileFullPath)
        {
            // The process starts and is not awaited, so button1_Click has to poll until it has
            // exited and written the output file.
            return Process.Start(@".\tools\ish.exe", "-ss -m -n \"" + fileFullPath + "\"");
        }

    }
}
