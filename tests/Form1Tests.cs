using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QRtest.Tests
{
    public class Form1Tests : IDisposable
    {
        readonly Form1 form = new Form1();
        readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        readonly List<string> messages = new List<string>();

        public Form1Tests()
        {
            Directory.CreateDirectory(dir);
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
        // OK (or Cancel), and the text of each message box is kept in messages.
        void Click(string button, bool ok = true)
        {
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (dialog == null)
                    return;
                var text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                    messages.Add((string)text.GetValue(dialog));
                (ok ? dialog.AcceptButton : dialog.CancelButton).PerformClick();
            };
            timer.Start();
            Field<Button>(button).PerformClick();
            timer.Dispose();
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
    }
}
