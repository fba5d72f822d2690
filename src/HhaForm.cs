/*
 * Lets the user pick a .hhp help project and compiles it through the native HHA_CompileHHP entry
 * point in hha.dll, then reports the result in a message box. Clicking the button calls Compile,
 * which shows a file dialog and passes the chosen path plus two delegates bound to GetInfo1 and
 * GetInfo2. Each callback stores the text it receives in log1 or log2, so each field holds only
 * the latest message.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DrariRix
{
    public class HhaForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnCompile;
        /// <summary>
        /// Callback signature marshalled to the native compiler, which calls it with a log string
        /// and gets back a bool.
        /// </summary>
        private delegate bool GetInfo(string log);

        public HhaForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each call to GetInfo1 or GetInfo2 overwrites these, so earlier messages are lost.
        /// </summary>
        string log1;
        string log2;

        [DllImport("hha.dll", EntryPoint = "HHA_CompileHHP")]
        //输入：HHP文件，GetInfo function1, Getinfo function2..
        private static extern bool HHA_CompileHHP(string hhpFile, GetInfo g1, GetInfo g2, int stack);

        //编译缓存过程中的信息
        public bool GetInfo1(string log)
        {
            log1 = log;
            return true;
        }

        public bool GetInfo2(string log)
        {
            log2 = log;
            return true;
        }

        //编译CHM
        public void Compile()
        {
            using (OpenFileDialog openFileDialog = new OpenFileDialog())
            {
                openFileDialog.Filter = "CHM项目文件|*.hhp";
                openFileDialog.ShowDialog();
                // A cancelled dialog leaves FileName empty, so nothing is compiled and no message
                // box appears.
                if (openFileDialog.FileName != "")
                {
                    // The delegates are only referenced for the duration of this call, so the
                    // native side must not invoke them after it returns.
                    // Success is shown only when the compiler reports it.
                    if (HHA_CompileHHP(openFileDialog.FileName,
                                       new GetInfo(GetInfo1),
                                       new GetInfo(GetInfo2), 0))
                    {
                        MessageBox.Show("编译成功");
                    }
                    else
                    {
                        MessageBox.Show("编译失败");
                    }
                }
            }



        }

        private void btnCompile_Click(object sender, EventArgs e)
        {
            Compile();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the single button and wires its Click event to btnCompile_Click, which starts
        /// compilation.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCompile = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnCompile
            // 
            this.btnCompile.Location = new System.Drawing.Point(67, 116);
            this.btnCompile.Name = "btnCompile";
            this.btnCompile.Size = new System.Drawing.Size(163, 23);
            this.btnCompile.TabIndex = 0;
            this.btnCompile.Text = "使用hha编译CHM文件";
            this.btnCompile.UseVisualStyleBackColor = true;
            this.btnCompile.Click += new System.EventHandler(this.btnCompile_Click);
            // 
            // HhaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Controls.Add(this.btnCompile);
            this.Name = "HhaForm";
            this.Text = "HhaForm";
            this.ResumeLayout(false);
        }
    }
}
