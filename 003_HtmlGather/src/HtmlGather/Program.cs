using System;
using System.Windows.Forms;

namespace HtmlGather
{
    internal static class Program
    {
        /// <summary>
        /// 程序入口: 窗口中放置 MainControl, 日志写到控制台, 关闭时保存设置
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            var mainControl = new MainControl { Dock = DockStyle.Fill };
            mainControl.OnLogginEvent += (sender, e) => Console.WriteLine(e.Exception == null ? e.Message : e.Message + ": " + e.Exception);
            // The client area starts at MainControl's own size, and Fill docking keeps the two
            // equal afterwards.
            var form = new Form { Text = "HtmlGather", ClientSize = mainControl.Size };
            form.Controls.Add(mainControl);
            // Settings are saved on FormClosing, while MainControl is still alive; after Run
            // returns the form is already closed.
            form.FormClosing += (sender, e) => mainControl.SaveSettings();
            Application.Run(form);
        }
    }
}
