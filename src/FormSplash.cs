/*
 * Shows a borderless splash window at startup and closes it the first time the application goes
 * idle. ShowSplash creates the single instance, hooks Application.Idle, shows and paints the form,
 * pumps pending messages, then blocks the calling thread for one second. The first Idle event
 * closes the form, clears the static reference and unhooks itself, so a later ShowSplash call can
 * show it again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace ViCSiM
{
    public class FormSplash : Form
    {
        //
        // singleton implementation
        //
        static FormSplash _form = null;
        public static FormSplash Form { get { return _form; } }
        public static void ShowSplash()
        {
            if (_form == null)
            {
                Application.Idle += Application_Idle;
                _form = new FormSplash();
                //Show it
                _form.Show();
                _form.Refresh();
                Application.DoEvents();
                // Blocks the calling thread, so the splash stays visible for at least one second.
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// When the Application is finished completing its 
        /// initialization process, it close the splash form.
        /// </summary>
        private static void Application_Idle(object sender, EventArgs e)
        {
            if (_form != null && !_form.IsDisposed)
            {
                _form.Close();
            }

            // Cleared even when the form was already disposed, so ShowSplash's null check allows a
            // new splash.
            _form = null;
            Application.Idle -= Application_Idle;
        }

        //
        // implementation
        //
        private IContainer components;
        private Label label1;
        private Label labelAppVer;

        public FormSplash()
        {
            InitializeComponent();

            // get copyright notice
            AssemblyCopyrightAttribute[] copyRights = (AssemblyCopyrightAttribute[])Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);

            label1.Text = copyRights[0].Copyright;

            // Size Hard Code
            labelAppVer.Text = "Version 1.00";
            Height = 400;
            Width = 500;
        }

        private void FormSplash_Shown(object sender, EventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            label1 = new Label();
            labelAppVer = new Label();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Anchor = AnchorStyles.None;
            label1.BackColor = Color.Transparent;
            label1.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.ImeMode = ImeMode.NoControl;
            label1.Location = new Point(41, 356);
            label1.Margin = new Padding(4, 0, 4, 0);
            label1.Name = "label1";
            label1.Size = new Size(427, 16);
            label1.TabIndex = 17;
            label1.Text = "Copyright(c) 2015 Northwind Systems Ltd. All Right Reserved.";
            label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // labelAppVer
            // 
            labelAppVer.Anchor = AnchorStyles.None;
            labelAppVer.BackColor = Color.Transparent;
            labelAppVer.Font = new Font("Arial", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            labelAppVer.ImeMode = ImeMode.NoControl;
            labelAppVer.Location = new Point(173, 275);
            labelAppVer.Margin = new Padding(4, 0, 4, 0);
            labelAppVer.Name = "labelAppVer";
            labelAppVer.Size = new Size(271, 17);
            labelAppVer.TabIndex = 18;
            labelAppVer.Text = "Version 1.00";
            labelAppVer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // FormSplash
            // 
            AutoScaleMode = AutoScaleMode.None;
            AutoSize = true;
            AutoValidate = AutoValidate.Disable;
            BackgroundImage = Properties.Resources.SPLASH2;
            BackgroundImageLayout = ImageLayout.None;
            ClientSize = new Size(500, 400);
            Controls.Add(labelAppVer);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.None;
            Margin = new Padding(4);
            Name = "FormSplash";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "FormSplash";
            Shown += FormSplash_Shown;
            ResumeLayout(false);
        }
    }
}
