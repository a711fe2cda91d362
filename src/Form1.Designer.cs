using System.Drawing;
using System.Windows.Forms;

namespace QRtest
{
    partial class Form1
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            button1 = new Button();
            textBox1 = new TextBox();
            button2 = new Button();
            openFileDialog1 = new OpenFileDialog();
            textBox_saveFolder = new TextBox();
            button3 = new Button();
            label1 = new Label();
            label2 = new Label();
            folderBrowserDialog1 = new FolderBrowserDialog();
            SuspendLayout();
            // 
            // button1
            // 
            button1.Location = new Point(72, 309);
            button1.Name = "button1";
            button1.Size = new Size(564, 79);
            button1.TabIndex = 1;
            button1.Text = "QRコード作成";
            button1.UseVisualStyleBackColor = true;
            button1.Click += button1_Click;
            // 
            // textBox1
            // 
            textBox1.Location = new Point(26, 57);
            textBox1.Name = "textBox1";
            textBox1.Size = new Size(643, 31);
            textBox1.TabIndex = 3;
            textBox1.Text = ".\\Form1.rar";
            // 
            // button2
            // 
            button2.Location = new Point(431, 94);
            button2.Name = "button2";
            button2.Size = new Size(243, 44);
            button2.TabIndex = 4;
            button2.Text = "RARファイル選択";
            button2.UseVisualStyleBackColor = true;
            button2.Click += button2_Click;
            // 
            // openFileDialog1
            // 
            openFileDialog1.DefaultExt = "rar";
            openFileDialog1.FileName = "*.rar";
            // 
            // textBox_saveFolder
            // 
            textBox_saveFolder.Location = new Point(32, 192);
            textBox_saveFolder.Name = "textBox_saveFolder";
            textBox_saveFolder.Size = new Size(643, 31);
            textBox_saveFolder.TabIndex = 5;
            textBox_saveFolder.Text = ".\\output\\";
            // 
            // button3
            // 
            button3.Location = new Point(431, 229);
            button3.Name = "button3";
            button3.Size = new Size(238, 44);
            button3.TabIndex = 6;
            button3.Text = "出力フォルダ選択";
            button3.UseVisualStyleBackColor = true;
            button3.Click += button3_Click;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(28, 29);
            label1.Name = "label1";
            label1.Size = new Size(84, 25);
            label1.TabIndex = 7;
            label1.Text = "rarファイル";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(32, 164);
            label2.Name = "label2";
            label2.Size = new Size(101, 25);
            label2.TabIndex = 8;
            label2.Text = "出力フォルダ";
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(10F, 25F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(715, 456);
            Controls.Add(label2);
            Controls.Add(label1);
            Controls.Add(button3);
            Controls.Add(textBox_saveFolder);
            Controls.Add(button2);
            Controls.Add(textBox1);
            Controls.Add(button1);
            Name = "Form1";
            Text = "Form1";
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Button button1;
        private PictureBox pictureBox1;
        private TextBox textBox1;
        private Button button2;
        private OpenFileDialog openFileDialog1;
        private TextBox textBox_saveFolder;
        private Button button3;
        private Label label1;
        private Label label2;
        private FolderBrowserDialog folderBrowserDialog1;
    }
}
