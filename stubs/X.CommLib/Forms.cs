// Stand-in for the maker's X.CommLib (not served by any registry): the Windows Forms helpers
// that HtmlGather calls.
using System;
using System.Linq;
using System.Windows.Forms;

namespace X.CommLib.Ctrl.Forms
{
    public static class WinFormExtension
    {
        /// <summary>
        /// Runs action on the control's UI thread, at once when already on it.
        /// </summary>
        public static void Invoke(this Control control, MethodInvoker action)
        {
            if (control.InvokeRequired)
                control.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Makes column fill the list's width left by the other columns, never narrower than
        /// minWidth, now and whenever the list is resized.
        /// </summary>
        public static void SetListViewColumnAutoWidth(this ListView listView, ColumnHeader column, int minWidth)
        {
            EventHandler fit = (sender, e) =>
            {
                var others = listView.Columns.Cast<ColumnHeader>().Where(c => c != column).Sum(c => c.Width);
                column.Width = Math.Max(minWidth, listView.ClientSize.Width - others);
            };
            listView.Resize += fit;
            fit(listView, EventArgs.Empty);
        }
    }

    public static class MessageBoxHelper
    {
        public static void ShowInfo(IWin32Window owner, string message, string title)
        {
            MessageBox.Show(owner, message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void ShowError(IWin32Window owner, string message, Exception exception, bool isShowException)
        {
            var text = isShowException && exception != null ? message + Environment.NewLine + exception.Message : message;
            MessageBox.Show(owner, text, message, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
