/*
 * These tests drive Form1 through its private buttons, dialogs and text boxes, which they reach by
 * reflection. Each test works in its own random temporary folder, whose "out" subfolder already
 * holds stale.txt. Click answers every dialog or message box that opens during a button press and
 * records the message box texts. The tests then check the recorded messages and the files left on
 * disk. The QR test decodes each image and checks that the lines rebuild the original bytes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using ZXing;

namespace QRtest.Tests
{
    public class Form1Tests : IDisposable
    {
        readonly Form1 form = new Form1();
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets a fresh form, folder and
        /// message list.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly string output;
        readonly List<string> messages = new List<string>();

        public Form1Tests()
        {
            // An output folder holding a stale file.
            output = Directory.CreateDirectory(Path.Combine(dir, "out")).FullName;
            File.WriteAllText(Path.Combine(output, "stale.txt"), "");
            // Form1 starts ish.exe by the relative path .\tools\ish.exe, so the working folder
            // must be the one the test binaries run from.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            form.Show();
        }

        public void Dispose()
        {
            form.Close();
            Directory.Delete(dir, true);
        }

        T Field<T>(string name) =>
            (T)typeof(Form1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);

        // Clicks the button; each dialog or message box that opens meanwhile is answered with
        // OK (or Cancel), and the text of each message box (Mono keeps it in msgbox_text) is kept
        // in messages.
        void Click(string button, bool ok = true)
        {
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    // Any open form other than the main one counts as the dialog. When none is
                    // open yet, the tick does nothing and the timer tries again 200 ms later.
                    var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                    if (dialog == null)
                        return;
                    // File and folder dialogs lack this field, so only message boxes add to
                    // messages.
                    var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                    if (text != null)
                        messages.Add((string)text.GetValue(dialog));
                    (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
                };
                timer.Start();
                // PerformClick returns only after every modal dialog it opened has closed.
                // Meanwhile the dialog's own message loop keeps firing the timer's ticks.
                Field<Button>(button).PerformClick();
            }
        }

        [Fact]
        public void ChoosingTheRarFileFillsTextBox1OnOkOnly()
        {
            var rar = Path.Combine(dir, "a.rar");
            File.WriteAllText(rar, "x");
            Field<OpenFileDialog>("openFileDialog1").FileName = rar;
            Click("button2");
            Assert.Equal(rar, Field<TextBox>("textBox1").Text);

            Field<OpenFileDialog>("openFileDialog1").FileName = Path.Combine(dir, "b.rar");
            // Cancelling must leave the earlier choice in place, even though the dialog now holds
            // another file name.
            Click("button2", ok: false);
            Assert.Equal(rar, Field<TextBox>("textBox1").Text);
        }

        [Fact]
        public void ChoosingTheOutputFolderFillsTheSaveFolderOnOkOnly()
        {
            Field<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = dir;
            Click("button3");
            Assert.Equal(dir, Field<TextBox>("textBox_saveFolder").Text);

            Field<FolderBrowserDialog>("folderBrowserDialog1").SelectedPath = Path.GetTempPath();
            Click("button3", ok: false);
            Assert.Equal(dir, Field<TextBox>("textBox_saveFolder").Text);
        }

        void MakeQr(string rar, string saveFolder)
        {
            Field<TextBox>("textBox1").Text = rar;
            Field<TextBox>("textBox_saveFolder").Text = saveFolder;
            Click("button1");
        }

        string[] OutputFiles() => Directory.GetFiles(output).Select(Path.GetFileName).OrderBy(f => f).ToArray();

        [Fact]
        public void MakingTheQrCodesWritesOneImageEvery24LinesOfTheIsh()
        {
            var bytes = new byte[3400];
            // The fixed seed keeps the bytes the same on every run. The 3400 bytes give 4536
            // base64 characters, which is 60 lines of 76. At 24 lines per image, that splits into
            // 24, 24 and 12.
            new Random(1).NextBytes(bytes);
            var rar = Path.Combine(dir, "data.rar");
            File.WriteAllBytes(rar, bytes);

            MakeQr(rar, output);

            Assert.Equal(new[] { "終了しました" }, messages);
            // ish.exe writes data.ish next to the rar, so this checks that the run removes it
            // afterwards.
            Assert.False(File.Exists(Path.Combine(dir, "data.ish")));
            // stale.txt is gone, so a successful run empties the output folder before it writes
            // the images.
            Assert.Equal(new[] { "data_000.png", "data_001.png", "data_002.png" }, OutputFiles());
            var lines = OutputFiles().Select(png =>
            {
                using (var image = new Bitmap(Path.Combine(output, png)))
                    return new BarcodeReader().Decode(image).Text.TrimEnd('\n').Split('\n');
            }).ToArray();
            Assert.Equal(new[] { 24, 24, 12 }, lines.Select(l => l.Length));
            Assert.Equal(bytes, Convert.FromBase64String(string.Concat(lines.SelectMany(l => l))));
        }

        [Fact]
        public void AMissingOutputFolderIsMadeForTheImages()
        {
            var rar = Path.Combine(dir, "data.rar");
            File.WriteAllText(rar, "x");
            var missing = Path.Combine(output, "new");

            MakeQr(rar, missing);

            Assert.Equal(new[] { "終了しました" }, messages);
            Assert.True(File.Exists(Path.Combine(missing, "data_000.png")));
        }

        [Fact]
        public void AnEmptyFieldStopsTheJobBeforeAnythingIsWritten()
        {
            var rar = Path.Combine(dir, "data.rar");
            File.WriteAllText(rar, "x");

            MakeQr("", output);
            MakeQr(rar, "");

            Assert.Equal(new[] { "RARファイルを指定してね", "出力フォルダを指定してね" }, messages);
            // The stale file is still there, so a stopped run neither clears the folder nor writes
            // into it.
            Assert.Equal(new[] { "stale.txt" }, OutputFiles());
            Assert.False(File.Exists(Path.Combine(dir, "data.ish")));
        }

        [Fact]
        public void NoIshWithinTenSecondsEndsTheJob()
        {
            // An .ish left from an earlier run is not taken for ish.exe's output.
            File.WriteAllText(Path.Combine(dir, "missing.ish"), "stale");
            // missing.rar does not exist, so ish.exe fails and writes no new .ish.
            MakeQr(Path.Combine(dir, "missing.rar"), output);

            Assert.Equal(new[] { "ishファイルが作成されないため終了" }, messages);
            Assert.Equal(new[] { "stale.txt" }, OutputFiles());
        }
    }
}
