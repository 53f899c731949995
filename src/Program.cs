/*
 * Starts the application: sets up Windows Forms rendering, loads an embedded font into
 * CCmnDef.DGV_FONT, shows the splash and runs FormMain's message loop; the static lists hold
 * program-wide clipboard entries and PkgInfo items.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows;
using System.Drawing.Text;

namespace ViCSiM
{
    static class Program
    {
        public static List<KeyValuePair<Type, Object>> Clipboard = new List<KeyValuePair<Type, Object>>();
        public static List<PkgInfo> PkgInfoList = new List<PkgInfo>();

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Loaded before FormMain is created.
            CCmnDef.DGV_FONT = CCmnDef.GetEmbeddedFont("ViCSiM.DroidSansMono.ttf",9);

            FormSplash.ShowSplash();
            System.Windows.Forms.Application.Run(new FormMain());
        }
    }
}
