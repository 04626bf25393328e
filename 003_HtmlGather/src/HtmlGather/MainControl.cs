/*
 * Settings and launch panel for a page crawler. The user edits input and output paths,
 * concurrency, batch size, delay ranges, retry count, an ADSL entry and a list of match rules, all
 * bound to one AppConfig instance. Pressing start copies the rule rows into that config,
 * validates, saves, then runs a BackgroundWorker. The worker configures a PageCrawler from the
 * config, relays its log and progress events, and lets it poll the worker's cancellation flag.
 * Pressing the same button during a run only requests cancellation, and the completion handler
 * reports success or the error.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.Editors;
using X.CommLib;
using X.CommLib.Logs;
using X.CommLib.Ctrl.Forms;
using X.CommLib.Miscellaneous;
using X.CommLib.Net;
using X.CommLib.Net.RasManagement;
using X.CommLib.Threader;
using HtmlGather.Common;
using HtmlGather.MathRules;
using CrawlEngine;
using ParserLib;

namespace HtmlGather
{
    public class MainControl
        : UserControl
        , IWorkLoggingInterface
    {
        /// <summary>
        /// 用于初始化的配置实例
        /// </summary>
        private readonly AppConfig _InitConfigInstance;

        ///  <summary>
        ///  后台任务是否正在运行
        ///  </summary>
        private bool IsBusy
        {
            // Mirrors the worker's state. Editing a rule, by button or double-click, is refused
            // while this is true.
            get { return _BgWorker.IsBusy; }
        }

        /// <summary>
        /// Raised by Log and by relayed crawler events. During a run it fires on the worker thread,
        /// so handlers that touch UI must marshal.
        /// </summary>
        public event LoggingEventHandler OnLogginEvent;

        #region

        /// <summary>
        /// Name/value pair for the ADSL combo. ToString returns Name, so the row text is readable
        /// even without DisplayMember.
        /// </summary>
        private class ComboItem
        {
            public string Name { get; set; }
            public string Value { get; set; }

            public override string ToString()
            {
                return Name;
            }
        }

        /// <summary>
        /// 加载 ADSL 列表
        /// </summary>
        private void LoadAdslNames()
        {
            // The leading "(空)" row has an empty value, so the SelectedValue binding to AdslEntry
            // can hold an empty string and still match a row.
            List<ComboItem> itemList = new List<ComboItem> { new ComboItem { Name = "(空)", Value = string.Empty } };
            Array.ForEach(RasUtility.GetPppoeRasEntrsName(RasDialBookType.Auto), name => itemList.Add(new ComboItem { Name = name, Value = name }));
            _AdslCombo.DisplayMember = "Name";
            _AdslCombo.ValueMember = "Value";
            // DataSource is set after DisplayMember and ValueMember, so the SelectedValue binding
            // resolves against Value.
            _AdslCombo.DataSource = itemList;
        }

        private void LoadTaskNumberList()
        {
            // Items are boxed ints 1..MaxTaskNumber, for example 1..5 if MaxTaskNumber were 5. The
            // SelectedItem binding to TaskNumber only finds a match when the config value lies in
            // this range.
            Enumerable.Range(1, AppConfig.MaxTaskNumber).ToList()
                      .ForEach((n) => _TaskNumberCombo.Items.Add(n));
        }

        #endregion

        ///  <summary>
        ///  构造函数
        ///  </summary>
        public MainControl()
        {
            // The binding source starts with only typeof(AppConfig). This instance is attached in
            // UserControl_Load.
            _InitConfigInstance = new AppConfig();
            InitializeComponent();
        }

        ///  <summary>
        ///  当控件(尤其是窗体)载入时
        ///  </summary>
        private void UserControl_Load(object sender, EventArgs e)
        {
            // 匹配规则
            _MatchRuleList.SetListViewColumnAutoWidth(_MatchRuleClmnUrl, 120);
            // Both combos are filled before the config is attached at the last step, so their
            // SelectedItem and SelectedValue bindings find the rows that match the stored values.
            LoadTaskNumberList();
            LoadAdslNames();
            LoadMatchRules();
            _AppConfigBindingSource.DataSource = _InitConfigInstance;
        }
        private void LoadMatchRules()
        {
            IMatchRule[] matchRules = _InitConfigInstance.MatchRules;
            // A null rule array leaves the list empty. Each row keeps its rule object in Tag.
            if (matchRules == null) return;
            ListViewItem[] items = Array.ConvertAll<IMatchRule, ListViewItem>(matchRules, CreateMatchRuleRow);
            _MatchRuleList.Items.AddRange(items);
        }

        /// <summary>
        /// 保存界面上的设置
        /// </summary>
        public void SaveSettings()
        {
            // The order matters. Rule rows are copied into the config first, Validate then pushes
            // any pending edit in the focused control through its binding, and only then is the
            // config saved.
            SaveBasicSettings();
            this.Validate();
            _InitConfigInstance.Save();
        }

        #region 基本设置

        /// <summary>
        /// 选择协议链接文件路径
        /// </summary>
        private void OnSelectProtocolFilePath_Click(object sender, EventArgs e)
        {
            SelectFilePath(_ProtocolFilePath, _OpenFileDialog);
        }

        /// <summary>
        /// 输出结果文件路径点击时
        /// </summary>
        private void OnOutputFilePath_Click(object sender, EventArgs e)
        {
            SelectFilePath(_OutputFilePath, _SaveFileDialog);
        }
        private void SelectFilePath(TextBoxX pathTextBox, FileDialog dialog)
        {
            // 选择保存文件的路径
            if (dialog.ShowDialog(this) != DialogResult.OK)
                return;
            // WriteValue pushes the chosen path into the config at once, without waiting for the
            // text box to validate.
            pathTextBox.Text = dialog.FileName;
            foreach (Binding bdg in pathTextBox.DataBindings)
                bdg.WriteValue();
        }
        #endregion

        #region 执行

        private void Log(string message, Exception exception = null)
        {
            RaiseLogginEvent(this, new LoggingEventArgs(message, exception));
        }

        private void RaiseLogginEvent(object sender, LoggingEventArgs e)
        {
            // The handler is copied to a local, so an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            LoggingEventHandler handler = OnLogginEvent;
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// 开始或停止扫描
        /// </summary>
        private void BtnStart_Click(object sender, EventArgs e)
        {
            BackgroundWorker objWorker = _BgWorker;
            // 如果正在运行, 那么停止它
            if (objWorker.IsBusy)
            {
                // CancelAsync only sets CancellationPending. The crawler sees it through
                // HasCancelRequest.
                objWorker.CancelAsync();
            }
            else
            {
                // Settings are saved first, so DoWork reads the values currently on screen from
                // _InitConfigInstance.
                SaveSettings();
                objWorker.RunWorkerAsync();
            }
        }
        #endregion

        #region 匹配规则设置
        private void _AddMatchRule_Click(object sender, EventArgs e)
        {
            // A new rule is inserted at index 0, the top of the list.
            ShowMatchRuleRow(null, _MatchRuleList);
        }

        private void _DoubleEditMatchRule_Click(object sender, EventArgs e)
        {
            if (this.IsBusy) return;
            ListViewEx ctrlList = _MatchRuleList;
            ListView.SelectedListViewItemCollection selitems = ctrlList.SelectedItems;
            if (selitems.Count <= 0) return;
            ListViewItem selitem = selitems[0];
            ShowMatchRuleRow(selitem, ctrlList);
        }

        private void ShowMatchRuleRow(ListViewItem selitem, ListView ctrlList)
        {
            // The rule is null when adding and the row's Tag when editing. RuleForm gets the rule
            // to prefill.
            IMatchRule originalRule = selitem == null ? null : selitem.Tag as IMatchRule;
            using (RuleForm frmEditor = new RuleForm { MatchRule = originalRule })
            {
                // A cancelled dialog leaves the list untouched.
                if (frmEditor.ShowDialog(this) != DialogResult.OK) return;

                originalRule = frmEditor.MatchRule;
            }
            ListViewItem newitem = CreateMatchRuleRow(originalRule);
            // The new row takes the old row's place. Editing row 2 inserts at 2, pushing the old
            // row to 3, and the old row is then removed.
            int selindex = selitem == null ? 0 : ctrlList.Items.IndexOf(selitem);
            ctrlList.Items.Insert(selindex, newitem);
            if (selitem != null)
                ctrlList.Items.Remove(selitem);
            newitem.Selected = true;
        }
        private ListViewItem CreateMatchRuleRow(IMatchRule item)
        {
            // The rule itself rides in Tag, and SaveBasicSettings reads it back from there. The
            // columns show Property and the MatchType description.
            return new ListViewItem(new[] { item.Property, EnumExtensions<MatchType>.GetDescription(item.Type) }) { Tag = item };
        }

        private void _DeleteSelectMatchRule_Click(object sender, EventArgs e)
        {
            // The selection is copied to an array first, because removing rows changes
            // SelectedItems while it is being walked.
            ListViewItem[] selitems = new ListViewItem[_MatchRuleList.SelectedItems.Count];
            _MatchRuleList.SelectedItems.CopyTo(selitems, 0);
            Array.ForEach(selitems, (item) => _MatchRuleList.Items.Remove(item));
        }

        #endregion

        /// <summary>
        /// 正在验证规则列表时
        /// </summary>
        private void _MatchRuleList_Validating(object sender, CancelEventArgs e)
        {
            SaveBasicSettings();
        }

        private void SaveBasicSettings()
        {
            // Rules are rebuilt in row order, and rows whose Tag is not an IMatchRule are dropped.
            // The whole config array is replaced each time.
            var lvwitems = _MatchRuleList.Items.OfType<ListViewItem>();
            var rules = lvwitems.Select((item) => item.Tag as IMatchRule).Where((item) => item != null);
            _InitConfigInstance.MatchRules = rules.ToArray();
        }

        #region 后台任务
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The crawler is created outside the try, so the finally can always unsubscribe from
            // it.
            var crawler = new PageCrawler();
            try
            {
                Log("初始化...");
                // This runs on the worker thread. ChangeEnabled marshals its UI work to the
                // control's thread.
                ChangeEnabled(true);
                crawler.OnLogginEvent += RaiseLogginEvent;
                crawler.ProgressChanged += LinkParseProgressChanged;
                crawler.InputFile = _InitConfigInstance.UrlFilePath;
                crawler.OutputFile = _InitConfigInstance.OutputFilePath;
                crawler.UrlBatchSize = _InitConfigInstance.PerBatchNumber;
                crawler.TaskNumber = _InitConfigInstance.TaskNumber;
                // The crawler receives the retry setting plus one. For example, RetryNumber 2
                // becomes RetryCount 3.
                crawler.RetryCount = _InitConfigInstance.RetryNumber + 1;
                crawler.AdslEntry = _InitConfigInstance.AdslEntry;
                crawler.SetRequestDelayRange(_InitConfigInstance.PerLinkMinSleepTime, _InitConfigInstance.PerLinkMaxSleepTime);
                crawler.SetBatchDelayRange(_InitConfigInstance.PerBatchMinSleepTime, _InitConfigInstance.PerBatchMaxSleepTime);
                crawler.CancelCheck = HasCancelRequest;
                crawler.InfoParser = GetPageInfoParser(_InitConfigInstance.MatchRules);
                // An exception from RunCrawl skips the "操作完成" log and leaves DoWork.
                // BackgroundWorker then hands it to RunWorkerCompleted as e.Error.
                crawler.RunCrawl();
                Log("操作完成");
            }
            finally
            {
                // Handlers are detached and controls re-enabled even when the crawl threw.
                crawler.OnLogginEvent -= RaiseLogginEvent;
                crawler.ProgressChanged -= LinkParseProgressChanged;
                ChangeEnabled(false);
            }
        }

        private IPageInfoParser GetPageInfoParser(IMatchRule[] rules)
        {
            // The parser receives the rule array that SaveSettings stored before the run started.
            return new MatchRulePageInfoParser(rules);
        }

        private bool HasCancelRequest()
        {
            return _BgWorker.CancellationPending;
        }

        /// <summary>
        /// 切换控件是否可用
        /// </summary>
        private void ChangeEnabled(bool running)
        {
            // The start button is excluded so it stays clickable as the stop button.
            HashSet<Control> excludes = new HashSet<Control> { _BtnStart };
            HashSet<Type> types = new HashSet<Type> { typeof(TextBoxX), typeof(ButtonX), typeof(IntegerInput), typeof(DoubleInput), typeof(ComboBoxEx) };
            WinFormExtension.Invoke(this, new MethodInvoker(() =>
            {
                // Only direct children whose exact runtime type is in the set are toggled, because
                // GetType is compared rather than checked with is. Labels and the rule list stay
                // enabled.
                var ctrls = this.Controls.OfType<Control>().Where((ctrl) => !excludes.Contains(ctrl)).Where((ctrl) => types.Contains(ctrl.GetType()));
                Array.ForEach(ctrls.ToArray(), (ctrl) => ctrl.Enabled = !running);
                _BtnStart.Text = running ? "停止" : "开始";
                _ProgressBar.Visible = running;
                // The bar is reset to zero both when a run starts and when it ends.
                _ProgressBar.Value = 0;
            }));
        }

        private void LinkParseProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ProgressBarX barX = _ProgressBar;
            barX.Invoke(() =>
            {
                int max = barX.Maximum;
                // The percentage is scaled to the bar's Maximum and clamped. With Maximum 200, 37%
                // gives 74. With Maximum 100, 150% becomes 100 and -5% becomes 0.
                double percent = 1.0 * max * e.ProgressPercentage / 100;
                percent = Math.Min(percent, max);
                percent = Math.Max(0, percent);
                barX.Value = Convert.ToInt32(percent);
            });
        }

        // 执行完成后
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A null Error means DoWork returned normally. Otherwise the exception is both logged
            // and shown with its details.
            Exception error = e.Error;
            if (error == null)
            {
                Log("操作成功完成");
                MessageBoxHelper.ShowInfo(this, "操作成功完成", "操作成功完成");
            }
            else
            {
                Log("执行出错", error);
                MessageBoxHelper.ShowError(this, message: "执行出错", exception: error, isShowException: true);
            }
        }

        private void _AppConfigBindingSource_BindingComplete(object sender, BindingCompleteEventArgs e)
        {

        }

        private void _MatchRuleList_DoubleClick(object sender, EventArgs e)
        {
            // Double-click reuses the edit handler, so the busy check and the single-selection
            // rule apply here too.
            _DoubleEditMatchRule_Click(sender, e);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The components container owns the binding source, so disposing it releases the
            // source.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each editor binds to an AppConfig property through
        /// _AppConfigBindingSource with formatting enabled, and the worker is given
        /// WorkerSupportsCancellation, which CancelAsync requires.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._LabelProtocolFile = new DevComponents.DotNetBar.LabelX();
            this._SelectProtocolFilePath = new DevComponents.DotNetBar.ButtonX();
            this._LabelTaskNumber = new DevComponents.DotNetBar.LabelX();
            this._TaskNumberCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._AppConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this._LabelMatchRules = new DevComponents.DotNetBar.LabelX();
            this._LabelLinkSleep = new DevComponents.DotNetBar.LabelX();
            this._LabelLinkSleepTo = new DevComponents.DotNetBar.LabelX();
            this._LabelPerBatchNumber = new DevComponents.DotNetBar.LabelX();
            this._PerBatchNumberInput = new DevComponents.Editors.IntegerInput();
            this._LabelAdsl = new DevComponents.DotNetBar.LabelX();
            this._AdslCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._LabelPerBatchNumberHint = new DevComponents.DotNetBar.LabelX();
            this._PerLinkMinSleepInput = new DevComponents.Editors.DoubleInput();
            this._PerLinkMaxSleepInput = new DevComponents.Editors.DoubleInput();
            this._LabelLinkSleepUnit = new DevComponents.DotNetBar.LabelX();
            this._LabelBatchSleepUnit = new DevComponents.DotNetBar.LabelX();
            this._PerBatchMaxSleepInput = new DevComponents.Editors.DoubleInput();
            this._PerBatchMinSleepInput = new DevComponents.Editors.DoubleInput();
            this._LabelBatchSleepTo = new DevComponents.DotNetBar.LabelX();
            this._LabelBatchSleep = new DevComponents.DotNetBar.LabelX();
            this._BtnStart = new DevComponents.DotNetBar.ButtonX();
            this._OutputFilePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._LabelOutputFile = new DevComponents.DotNetBar.LabelX();
            this._LabelRetryUnit = new DevComponents.DotNetBar.LabelX();
            this._RetryNumberInput = new DevComponents.Editors.IntegerInput();
            this._LabelRetryNumber = new DevComponents.DotNetBar.LabelX();
            this._MatchRuleList = new DevComponents.DotNetBar.Controls.ListViewEx();
            this._MatchRuleClmnUrl = new System.Windows.Forms.ColumnHeader();
            this._MatchRuleClmnType = new System.Windows.Forms.ColumnHeader();
            this._AddMatchRule = new DevComponents.DotNetBar.ButtonX();
            this._EditMatchRule = new DevComponents.DotNetBar.ButtonX();
            this._OpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this._DeleteSelectMatchRule = new DevComponents.DotNetBar.ButtonX();
            this._SelectOutputFilePath = new DevComponents.DotNetBar.ButtonX();
            this._SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this._BgWorker = new System.ComponentModel.BackgroundWorker();
            this._ProgressBar = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this._ProtocolFilePath = new DevComponents.DotNetBar.Controls.TextBoxX();
            ((System.ComponentModel.ISupportInitialize)(this._AppConfigBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerBatchNumberInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerLinkMinSleepInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerLinkMaxSleepInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerBatchMaxSleepInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerBatchMinSleepInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._RetryNumberInput)).BeginInit();
            this.SuspendLayout();
            // 
            // _LabelProtocolFile
            // 
            this._LabelProtocolFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelProtocolFile.Location = new System.Drawing.Point(37, 26);
            this._LabelProtocolFile.Name = "_LabelProtocolFile";
            this._LabelProtocolFile.Size = new System.Drawing.Size(75, 23);
            this._LabelProtocolFile.TabIndex = 0;
            this._LabelProtocolFile.Text = "链接文件:";
            this._LabelProtocolFile.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _SelectProtocolFilePath
            // 
            this._SelectProtocolFilePath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._SelectProtocolFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._SelectProtocolFilePath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._SelectProtocolFilePath.Location = new System.Drawing.Point(476, 26);
            this._SelectProtocolFilePath.Name = "_SelectProtocolFilePath";
            this._SelectProtocolFilePath.Size = new System.Drawing.Size(75, 23);
            this._SelectProtocolFilePath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._SelectProtocolFilePath.TabIndex = 2;
            this._SelectProtocolFilePath.Text = "浏览...";
            this._SelectProtocolFilePath.Click += new System.EventHandler(this.OnSelectProtocolFilePath_Click);
            // 
            // _LabelTaskNumber
            // 
            this._LabelTaskNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelTaskNumber.Location = new System.Drawing.Point(29, 252);
            this._LabelTaskNumber.Name = "_LabelTaskNumber";
            this._LabelTaskNumber.Size = new System.Drawing.Size(83, 23);
            this._LabelTaskNumber.TabIndex = 3;
            this._LabelTaskNumber.Text = "并发任务数:";
            this._LabelTaskNumber.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _TaskNumberCombo
            // 
            this._TaskNumberCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this._AppConfigBindingSource, "TaskNumber", true));
            this._TaskNumberCombo.DisplayMember = "Text";
            this._TaskNumberCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._TaskNumberCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._TaskNumberCombo.FormattingEnabled = true;
            this._TaskNumberCombo.ItemHeight = 15;
            this._TaskNumberCombo.Location = new System.Drawing.Point(118, 252);
            this._TaskNumberCombo.Name = "_TaskNumberCombo";
            this._TaskNumberCombo.Size = new System.Drawing.Size(352, 21);
            this._TaskNumberCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._TaskNumberCombo.TabIndex = 4;
            // 
            // _AppConfigBindingSource
            // 
            this._AppConfigBindingSource.DataSource = typeof(AppConfig);
            this._AppConfigBindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler(this._AppConfigBindingSource_BindingComplete);
            // 
            // _LabelMatchRules
            // 
            this._LabelMatchRules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelMatchRules.Location = new System.Drawing.Point(37, 84);
            this._LabelMatchRules.Name = "_LabelMatchRules";
            this._LabelMatchRules.Size = new System.Drawing.Size(75, 23);
            this._LabelMatchRules.TabIndex = 5;
            this._LabelMatchRules.Text = "匹配规则:";
            this._LabelMatchRules.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _LabelLinkSleep
            // 
            this._LabelLinkSleep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelLinkSleep.Location = new System.Drawing.Point(16, 279);
            this._LabelLinkSleep.Name = "_LabelLinkSleep";
            this._LabelLinkSleep.Size = new System.Drawing.Size(96, 23);
            this._LabelLinkSleep.TabIndex = 7;
            this._LabelLinkSleep.Text = "链接间隔时间:";
            this._LabelLinkSleep.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _LabelLinkSleepTo
            // 
            this._LabelLinkSleepTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelLinkSleepTo.Location = new System.Drawing.Point(204, 279);
            this._LabelLinkSleepTo.Name = "_LabelLinkSleepTo";
            this._LabelLinkSleepTo.Size = new System.Drawing.Size(38, 23);
            this._LabelLinkSleepTo.TabIndex = 12;
            this._LabelLinkSleepTo.Text = "~";
            // 
            // _LabelPerBatchNumber
            // 
            this._LabelPerBatchNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelPerBatchNumber.Location = new System.Drawing.Point(16, 223);
            this._LabelPerBatchNumber.Name = "_LabelPerBatchNumber";
            this._LabelPerBatchNumber.Size = new System.Drawing.Size(96, 23);
            this._LabelPerBatchNumber.TabIndex = 13;
            this._LabelPerBatchNumber.Text = "每批链接数:";
            this._LabelPerBatchNumber.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _PerBatchNumberInput
            // 
            this._PerBatchNumberInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this._PerBatchNumberInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._PerBatchNumberInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._PerBatchNumberInput.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this._AppConfigBindingSource, "PerBatchNumber", true));
            this._PerBatchNumberInput.Location = new System.Drawing.Point(118, 223);
            this._PerBatchNumberInput.Name = "_PerBatchNumberInput";
            this._PerBatchNumberInput.ShowUpDown = true;
            this._PerBatchNumberInput.Size = new System.Drawing.Size(108, 21);
            this._PerBatchNumberInput.TabIndex = 14;
            // 
            // _LabelAdsl
            // 
            this._LabelAdsl.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelAdsl.Location = new System.Drawing.Point(37, 368);
            this._LabelAdsl.Name = "_LabelAdsl";
            this._LabelAdsl.Size = new System.Drawing.Size(75, 23);
            this._LabelAdsl.TabIndex = 15;
            this._LabelAdsl.Text = "ADSL 连接:";
            this._LabelAdsl.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _AdslCombo
            // 
            this._AdslCombo.DataBindings.Add(new System.Windows.Forms.Binding("SelectedValue", this._AppConfigBindingSource, "AdslEntry", true));
            this._AdslCombo.DisplayMember = "Text";
            this._AdslCombo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this._AdslCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._AdslCombo.FormattingEnabled = true;
            this._AdslCombo.ItemHeight = 15;
            this._AdslCombo.Location = new System.Drawing.Point(118, 368);
            this._AdslCombo.Name = "_AdslCombo";
            this._AdslCombo.Size = new System.Drawing.Size(352, 21);
            this._AdslCombo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._AdslCombo.TabIndex = 16;
            this._AdslCombo.ValueMember = "Value";
            // 
            // _LabelPerBatchNumberHint
            // 
            this._LabelPerBatchNumberHint.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelPerBatchNumberHint.Location = new System.Drawing.Point(232, 221);
            this._LabelPerBatchNumberHint.Name = "_LabelPerBatchNumberHint";
            this._LabelPerBatchNumberHint.Size = new System.Drawing.Size(238, 23);
            this._LabelPerBatchNumberHint.TabIndex = 21;
            this._LabelPerBatchNumberHint.Text = "(每批链接处理完成后暂停)";
            // 
            // _PerLinkMinSleepInput
            // 
            this._PerLinkMinSleepInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this._PerLinkMinSleepInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._PerLinkMinSleepInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._PerLinkMinSleepInput.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this._AppConfigBindingSource, "PerLinkMinSleepTime", true));
            this._PerLinkMinSleepInput.Increment = 1D;
            this._PerLinkMinSleepInput.Location = new System.Drawing.Point(118, 281);
            this._PerLinkMinSleepInput.Name = "_PerLinkMinSleepInput";
            this._PerLinkMinSleepInput.ShowUpDown = true;
            this._PerLinkMinSleepInput.Size = new System.Drawing.Size(80, 21);
            this._PerLinkMinSleepInput.TabIndex = 22;
            // 
            // _PerLinkMaxSleepInput
            // 
            this._PerLinkMaxSleepInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this._PerLinkMaxSleepInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._PerLinkMaxSleepInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._PerLinkMaxSleepInput.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this._AppConfigBindingSource, "PerLinkMaxSleepTime", true));
            this._PerLinkMaxSleepInput.Increment = 1D;
            this._PerLinkMaxSleepInput.Location = new System.Drawing.Point(248, 279);
            this._PerLinkMaxSleepInput.Name = "_PerLinkMaxSleepInput";
            this._PerLinkMaxSleepInput.ShowUpDown = true;
            this._PerLinkMaxSleepInput.Size = new System.Drawing.Size(80, 21);
            this._PerLinkMaxSleepInput.TabIndex = 23;
            // 
            // _LabelLinkSleepUnit
            // 
            this._LabelLinkSleepUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelLinkSleepUnit.Location = new System.Drawing.Point(334, 279);
            this._LabelLinkSleepUnit.Name = "_LabelLinkSleepUnit";
            this._LabelLinkSleepUnit.Size = new System.Drawing.Size(38, 23);
            this._LabelLinkSleepUnit.TabIndex = 24;
            this._LabelLinkSleepUnit.Text = "秒";
            // 
            // _LabelBatchSleepUnit
            // 
            this._LabelBatchSleepUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelBatchSleepUnit.Location = new System.Drawing.Point(334, 310);
            this._LabelBatchSleepUnit.Name = "_LabelBatchSleepUnit";
            this._LabelBatchSleepUnit.Size = new System.Drawing.Size(38, 23);
            this._LabelBatchSleepUnit.TabIndex = 29;
            this._LabelBatchSleepUnit.Text = "秒";
            // 
            // _PerBatchMaxSleepInput
            // 
            this._PerBatchMaxSleepInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this._PerBatchMaxSleepInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._PerBatchMaxSleepInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._PerBatchMaxSleepInput.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this._AppConfigBindingSource, "PerBatchMaxSleepTime", true));
            this._PerBatchMaxSleepInput.Increment = 1D;
            this._PerBatchMaxSleepInput.Location = new System.Drawing.Point(248, 310);
            this._PerBatchMaxSleepInput.Name = "_PerBatchMaxSleepInput";
            this._PerBatchMaxSleepInput.ShowUpDown = true;
            this._PerBatchMaxSleepInput.Size = new System.Drawing.Size(80, 21);
            this._PerBatchMaxSleepInput.TabIndex = 28;
            // 
            // _PerBatchMinSleepInput
            // 
            this._PerBatchMinSleepInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this._PerBatchMinSleepInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._PerBatchMinSleepInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._PerBatchMinSleepInput.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this._AppConfigBindingSource, "PerBatchMinSleepTime", true));
            this._PerBatchMinSleepInput.Increment = 1D;
            this._PerBatchMinSleepInput.Location = new System.Drawing.Point(118, 310);
            this._PerBatchMinSleepInput.Name = "_PerBatchMinSleepInput";
            this._PerBatchMinSleepInput.ShowUpDown = true;
            this._PerBatchMinSleepInput.Size = new System.Drawing.Size(80, 21);
            this._PerBatchMinSleepInput.TabIndex = 27;
            // 
            // _LabelBatchSleepTo
            // 
            this._LabelBatchSleepTo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelBatchSleepTo.Location = new System.Drawing.Point(204, 310);
            this._LabelBatchSleepTo.Name = "_LabelBatchSleepTo";
            this._LabelBatchSleepTo.Size = new System.Drawing.Size(38, 23);
            this._LabelBatchSleepTo.TabIndex = 26;
            this._LabelBatchSleepTo.Text = "~";
            // 
            // _LabelBatchSleep
            // 
            this._LabelBatchSleep.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelBatchSleep.Location = new System.Drawing.Point(16, 310);
            this._LabelBatchSleep.Name = "_LabelBatchSleep";
            this._LabelBatchSleep.Size = new System.Drawing.Size(96, 23);
            this._LabelBatchSleep.TabIndex = 30;
            this._LabelBatchSleep.Text = "批次间隔时间:";
            this._LabelBatchSleep.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _BtnStart
            // 
            this._BtnStart.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._BtnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnStart.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._BtnStart.Location = new System.Drawing.Point(476, 438);
            this._BtnStart.Name = "_BtnStart";
            this._BtnStart.Size = new System.Drawing.Size(75, 23);
            this._BtnStart.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._BtnStart.TabIndex = 31;
            this._BtnStart.Text = "开始";
            this._BtnStart.Click += new System.EventHandler(this.BtnStart_Click);
            // 
            // _OutputFilePath
            // 
            this._OutputFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._OutputFilePath.BackColor = System.Drawing.Color.White;
            this._OutputFilePath.Border.Class = "TextBoxBorder";
            this._OutputFilePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._OutputFilePath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._AppConfigBindingSource, "OutputFilePath", true));
            this._OutputFilePath.DisabledBackColor = System.Drawing.Color.White;
            this._OutputFilePath.ForeColor = System.Drawing.Color.Black;
            this._OutputFilePath.Location = new System.Drawing.Point(118, 55);
            this._OutputFilePath.Name = "_OutputFilePath";
            this._OutputFilePath.PreventEnterBeep = true;
            this._OutputFilePath.Size = new System.Drawing.Size(352, 21);
            this._OutputFilePath.TabIndex = 33;
            this._OutputFilePath.WatermarkText = "输出结果文件路径";
            // 
            // _LabelOutputFile
            // 
            this._LabelOutputFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelOutputFile.Location = new System.Drawing.Point(37, 55);
            this._LabelOutputFile.Name = "_LabelOutputFile";
            this._LabelOutputFile.Size = new System.Drawing.Size(75, 23);
            this._LabelOutputFile.TabIndex = 32;
            this._LabelOutputFile.Text = "输出文件:";
            this._LabelOutputFile.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _LabelRetryUnit
            // 
            this._LabelRetryUnit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelRetryUnit.Location = new System.Drawing.Point(232, 337);
            this._LabelRetryUnit.Name = "_LabelRetryUnit";
            this._LabelRetryUnit.Size = new System.Drawing.Size(75, 23);
            this._LabelRetryUnit.TabIndex = 38;
            this._LabelRetryUnit.Text = "次";
            // 
            // _RetryNumberInput
            // 
            this._RetryNumberInput.BackgroundStyle.Class = "DateTimeInputBackground";
            this._RetryNumberInput.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._RetryNumberInput.ButtonFreeText.Shortcut = DevComponents.DotNetBar.eShortcut.F2;
            this._RetryNumberInput.DataBindings.Add(new System.Windows.Forms.Binding("ValueObject", this._AppConfigBindingSource, "RetryNumber", true));
            this._RetryNumberInput.Location = new System.Drawing.Point(118, 339);
            this._RetryNumberInput.Name = "_RetryNumberInput";
            this._RetryNumberInput.ShowUpDown = true;
            this._RetryNumberInput.Size = new System.Drawing.Size(108, 21);
            this._RetryNumberInput.TabIndex = 37;
            // 
            // _LabelRetryNumber
            // 
            this._LabelRetryNumber.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._LabelRetryNumber.Location = new System.Drawing.Point(16, 339);
            this._LabelRetryNumber.Name = "_LabelRetryNumber";
            this._LabelRetryNumber.Size = new System.Drawing.Size(96, 23);
            this._LabelRetryNumber.TabIndex = 36;
            this._LabelRetryNumber.Text = "重试次数:";
            this._LabelRetryNumber.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _MatchRuleList
            // 
            this._MatchRuleList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._MatchRuleList.BackColor = System.Drawing.Color.White;
            this._MatchRuleList.Border.Class = "ListViewBorder";
            this._MatchRuleList.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._MatchRuleList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._MatchRuleClmnUrl,
            this._MatchRuleClmnType});
            this._MatchRuleList.DisabledBackColor = System.Drawing.Color.Empty;
            this._MatchRuleList.ForeColor = System.Drawing.Color.Black;
            this._MatchRuleList.FullRowSelect = true;
            this._MatchRuleList.GridLines = true;
            this._MatchRuleList.HideSelection = false;
            this._MatchRuleList.Location = new System.Drawing.Point(118, 84);
            this._MatchRuleList.MultiSelect = false;
            this._MatchRuleList.Name = "_MatchRuleList";
            this._MatchRuleList.Size = new System.Drawing.Size(352, 131);
            this._MatchRuleList.TabIndex = 39;
            this._MatchRuleList.UseCompatibleStateImageBehavior = false;
            this._MatchRuleList.View = System.Windows.Forms.View.Details;
            this._MatchRuleList.DoubleClick += new System.EventHandler(this._MatchRuleList_DoubleClick);
            this._MatchRuleList.Validating += new System.ComponentModel.CancelEventHandler(this._MatchRuleList_Validating);
            // 
            // _MatchRuleClmnUrl
            // 
            this._MatchRuleClmnUrl.Text = "属性";
            this._MatchRuleClmnUrl.Width = 155;
            // 
            // _MatchRuleClmnType
            // 
            this._MatchRuleClmnType.Text = "匹配类型";
            this._MatchRuleClmnType.Width = 139;
            // 
            // _AddMatchRule
            // 
            this._AddMatchRule.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._AddMatchRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._AddMatchRule.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._AddMatchRule.Location = new System.Drawing.Point(476, 84);
            this._AddMatchRule.Name = "_AddMatchRule";
            this._AddMatchRule.Size = new System.Drawing.Size(75, 23);
            this._AddMatchRule.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._AddMatchRule.TabIndex = 40;
            this._AddMatchRule.Text = "添加规则";
            this._AddMatchRule.Click += new System.EventHandler(this._AddMatchRule_Click);
            // 
            // _EditMatchRule
            // 
            this._EditMatchRule.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._EditMatchRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._EditMatchRule.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._EditMatchRule.Location = new System.Drawing.Point(476, 113);
            this._EditMatchRule.Name = "_EditMatchRule";
            this._EditMatchRule.Size = new System.Drawing.Size(75, 23);
            this._EditMatchRule.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._EditMatchRule.TabIndex = 41;
            this._EditMatchRule.Text = "编辑规则";
            this._EditMatchRule.Click += new System.EventHandler(this._DoubleEditMatchRule_Click);
            // 
            // _OpenFileDialog
            // 
            this._OpenFileDialog.DefaultExt = "txt";
            this._OpenFileDialog.Filter = "文本文件(*.txt)|*.txt|所有文件(*.*)|*.*";
            this._OpenFileDialog.Title = "选择链接文件";
            // 
            // _DeleteSelectMatchRule
            // 
            this._DeleteSelectMatchRule.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._DeleteSelectMatchRule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._DeleteSelectMatchRule.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._DeleteSelectMatchRule.Location = new System.Drawing.Point(476, 142);
            this._DeleteSelectMatchRule.Name = "_DeleteSelectMatchRule";
            this._DeleteSelectMatchRule.Size = new System.Drawing.Size(75, 23);
            this._DeleteSelectMatchRule.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._DeleteSelectMatchRule.TabIndex = 42;
            this._DeleteSelectMatchRule.Text = "删除";
            this._DeleteSelectMatchRule.Click += new System.EventHandler(this._DeleteSelectMatchRule_Click);
            // 
            // _SelectOutputFilePath
            // 
            this._SelectOutputFilePath.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this._SelectOutputFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._SelectOutputFilePath.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this._SelectOutputFilePath.Location = new System.Drawing.Point(476, 55);
            this._SelectOutputFilePath.Name = "_SelectOutputFilePath";
            this._SelectOutputFilePath.Size = new System.Drawing.Size(75, 23);
            this._SelectOutputFilePath.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this._SelectOutputFilePath.TabIndex = 43;
            this._SelectOutputFilePath.Text = "浏览...";
            this._SelectOutputFilePath.Click += new System.EventHandler(this.OnOutputFilePath_Click);
            // 
            // _SaveFileDialog
            // 
            this._SaveFileDialog.DefaultExt = "csv";
            this._SaveFileDialog.Filter = "CSV 文件(*.csv)|*.csv";
            // 
            // _BgWorker
            // 
            this._BgWorker.WorkerSupportsCancellation = true;
            this._BgWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker_DoWork);
            this._BgWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker_RunWorkerCompleted);
            // 
            // _ProgressBar
            // 
            this._ProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._ProgressBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._ProgressBar.Location = new System.Drawing.Point(37, 438);
            this._ProgressBar.Name = "_ProgressBar";
            this._ProgressBar.Size = new System.Drawing.Size(433, 23);
            this._ProgressBar.TabIndex = 44;
            this._ProgressBar.Text = "progressBarX1";
            this._ProgressBar.Visible = false;
            // 
            // _ProtocolFilePath
            // 
            this._ProtocolFilePath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this._ProtocolFilePath.BackColor = System.Drawing.Color.White;
            this._ProtocolFilePath.Border.Class = "TextBoxBorder";
            this._ProtocolFilePath.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this._ProtocolFilePath.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._AppConfigBindingSource, "UrlFilePath", true));
            this._ProtocolFilePath.DisabledBackColor = System.Drawing.Color.White;
            this._ProtocolFilePath.ForeColor = System.Drawing.Color.Black;
            this._ProtocolFilePath.Location = new System.Drawing.Point(118, 26);
            this._ProtocolFilePath.Name = "_ProtocolFilePath";
            this._ProtocolFilePath.PreventEnterBeep = true;
            this._ProtocolFilePath.Size = new System.Drawing.Size(352, 21);
            this._ProtocolFilePath.TabIndex = 45;
            this._ProtocolFilePath.WatermarkText = "链接列表文件路径";
            // 
            // MainControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this._ProtocolFilePath);
            this.Controls.Add(this._ProgressBar);
            this.Controls.Add(this._SelectOutputFilePath);
            this.Controls.Add(this._DeleteSelectMatchRule);
            this.Controls.Add(this._EditMatchRule);
            this.Controls.Add(this._AddMatchRule);
            this.Controls.Add(this._MatchRuleList);
            this.Controls.Add(this._LabelRetryUnit);
            this.Controls.Add(this._RetryNumberInput);
            this.Controls.Add(this._LabelRetryNumber);
            this.Controls.Add(this._OutputFilePath);
            this.Controls.Add(this._LabelOutputFile);
            this.Controls.Add(this._BtnStart);
            this.Controls.Add(this._LabelBatchSleep);
            this.Controls.Add(this._LabelBatchSleepUnit);
            this.Controls.Add(this._PerBatchMaxSleepInput);
            this.Controls.Add(this._PerBatchMinSleepInput);
            this.Controls.Add(this._LabelBatchSleepTo);
            this.Controls.Add(this._LabelLinkSleepUnit);
            this.Controls.Add(this._PerLinkMaxSleepInput);
            this.Controls.Add(this._PerLinkMinSleepInput);
            this.Controls.Add(this._LabelPerBatchNumberHint);
            this.Controls.Add(this._AdslCombo);
            this.Controls.Add(this._LabelAdsl);
            this.Controls.Add(this._PerBatchNumberInput);
            this.Controls.Add(this._LabelPerBatchNumber);
            this.Controls.Add(this._LabelLinkSleepTo);
            this.Controls.Add(this._LabelLinkSleep);
            this.Controls.Add(this._LabelMatchRules);
            this.Controls.Add(this._TaskNumberCombo);
            this.Controls.Add(this._LabelTaskNumber);
            this.Controls.Add(this._SelectProtocolFilePath);
            this.Controls.Add(this._LabelProtocolFile);
            this.Name = "MainControl";
            this.Size = new System.Drawing.Size(576, 475);
            this.Load += new System.EventHandler(this.UserControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this._AppConfigBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerBatchNumberInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerLinkMinSleepInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerLinkMaxSleepInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerBatchMaxSleepInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._PerBatchMinSleepInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._RetryNumberInput)).EndInit();
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX _LabelProtocolFile;
        private DevComponents.DotNetBar.ButtonX _SelectProtocolFilePath;
        private DevComponents.DotNetBar.LabelX _LabelTaskNumber;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _TaskNumberCombo;
        private DevComponents.DotNetBar.LabelX _LabelMatchRules;
        private DevComponents.DotNetBar.LabelX _LabelLinkSleep;
        private DevComponents.DotNetBar.LabelX _LabelLinkSleepTo;
        private DevComponents.DotNetBar.LabelX _LabelPerBatchNumber;
        private DevComponents.Editors.IntegerInput _PerBatchNumberInput;
        private DevComponents.DotNetBar.LabelX _LabelAdsl;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _AdslCombo;
        private DevComponents.DotNetBar.LabelX _LabelPerBatchNumberHint;
        private DevComponents.Editors.DoubleInput _PerLinkMinSleepInput;
        private DevComponents.Editors.DoubleInput _PerLinkMaxSleepInput;
        private DevComponents.DotNetBar.LabelX _LabelLinkSleepUnit;
        private DevComponents.DotNetBar.LabelX _LabelBatchSleepUnit;
        private DevComponents.Editors.DoubleInput _PerBatchMaxSleepInput;
        private DevComponents.Editors.DoubleInput _PerBatchMinSleepInput;
        private DevComponents.DotNetBar.LabelX _LabelBatchSleepTo;
        private DevComponents.DotNetBar.LabelX _LabelBatchSleep;
        private DevComponents.DotNetBar.ButtonX _BtnStart;
        private DevComponents.DotNetBar.Controls.TextBoxX _OutputFilePath;
        private DevComponents.DotNetBar.LabelX _LabelOutputFile;
        private DevComponents.DotNetBar.LabelX _LabelRetryUnit;
        private DevComponents.Editors.IntegerInput _RetryNumberInput;
        private DevComponents.DotNetBar.LabelX _LabelRetryNumber;
        /// <summary>
        /// This is the single link between the editors and _InitConfigInstance. Setting its
        /// DataSource swaps in the live config.
        /// </summary>
        private System.Windows.Forms.BindingSource _AppConfigBindingSource;
        private DevComponents.DotNetBar.Controls.ListViewEx _MatchRuleList;
        private DevComponents.DotNetBar.ButtonX _AddMatchRule;
        private DevComponents.DotNetBar.ButtonX _EditMatchRule;
        private System.Windows.Forms.OpenFileDialog _OpenFileDialog;
        private DevComponents.DotNetBar.ButtonX _DeleteSelectMatchRule;
        private System.Windows.Forms.ColumnHeader _MatchRuleClmnUrl;
        private System.Windows.Forms.ColumnHeader _MatchRuleClmnType;
        private DevComponents.DotNetBar.ButtonX _SelectOutputFilePath;
        private System.Windows.Forms.SaveFileDialog _SaveFileDialog;
        /// <summary>
        /// DoWork and RunWorkerCompleted are wired in InitializeComponent. IsBusy and
        /// CancellationPending on this worker drive the start/stop toggle.
        /// </summary>
        private System.ComponentModel.BackgroundWorker _BgWorker;
        private DevComponents.DotNetBar.Controls.ProgressBarX _ProgressBar;
        private DevComponents.DotNetBar.Controls.TextBoxX _ProtocolFilePath;
    }
}
