using System;
using System.Windows.Forms;
using HtmlGather.MathRules;
using X.CommLib.Miscellaneous;

namespace HtmlGather
{
    /// <summary>
    /// 匹配规则编辑窗口
    /// </summary>
    public class RuleForm : Form
    {
        /// <summary>
        /// 各匹配类型第一个字段的标题, 按 MatchType 的顺序
        /// </summary>
        private static readonly string[] FirstFieldTitles = { "开始文本:", "CSS选择器:", "正则表达式:", "XPath:" };

        private IMatchRule _MatchRule;

        public RuleForm()
        {
            InitializeComponent();
            // Items follow enum order, so SelectedIndex equals (int)MatchType; ShowRule,
            // CreateRule and FirstFieldTitles all rely on this.
            _TypeCombo.Items.AddRange(Array.ConvertAll((MatchType[])Enum.GetValues(typeof(MatchType)), EnumExtensions<MatchType>.GetDescription));
            // This fires TypeCombo_SelectedIndexChanged, which gives _LabelFirst its only text.
            _TypeCombo.SelectedIndex = 0;
        }

        /// <summary>
        /// 编辑的规则; 确定后为新建的规则, 取消时保持原样
        /// </summary>
        public IMatchRule MatchRule
        {
            get { return _MatchRule; }
            set
            {
                _MatchRule = value;
                ShowRule(value);
            }
        }

        private void ShowRule(IMatchRule rule)
        {
            var text = rule as TextMatchRule;
            var css = rule as CssMatchRule;
            var regex = rule as RegextMatchRule;
            var xpath = rule as XpathMatchRule;
            _PropertyText.Text = rule == null ? string.Empty : rule.Property;
            // A null rule shows empty fields with text matching selected.
            _TypeCombo.SelectedIndex = rule == null ? 0 : (int)rule.Type;
            // Only text rules use the second field; every other kind clears it.
            _FirstText.Text = text != null ? text.BeginText : css != null ? css.Css : regex != null ? regex.Pattern : xpath != null ? xpath.Xpath : string.Empty;
            _SecondText.Text = text != null ? text.EndText : string.Empty;
        }

        private IMatchRule CreateRule()
        {
            string property = _PropertyText.Text;
            // Any index that is not CSS, regex or XPath falls back to a text rule.
            switch ((MatchType)_TypeCombo.SelectedIndex)
            {
                case MatchType.MatchCss:
                    return new CssMatchRule { Property = property, Css = _FirstText.Text };
                case MatchType.MatchRegex:
                    return new RegextMatchRule { Property = property, Pattern = _FirstText.Text };
                case MatchType.MatchXpath:
                    return new XpathMatchRule { Property = property, Xpath = _FirstText.Text };
                default:
                    return new TextMatchRule { Property = property, BeginText = _FirstText.Text, EndText = _SecondText.Text };
            }
        }

        private void TypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 只有文本匹配需要结束文本
            _LabelFirst.Text = FirstFieldTitles[_TypeCombo.SelectedIndex];
            bool isText = _TypeCombo.SelectedIndex == (int)MatchType.MatchText;
            _LabelSecond.Visible = isText;
            _SecondText.Visible = isText;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // Runs before the dialog closes with OK. Cancel leaves _MatchRule as the setter left
            // it, so the caller gets the original rule back.
            _MatchRule = CreateRule();
        }

        private void InitializeComponent()
        {
            this._LabelProperty = new DevComponents.DotNetBar.LabelX();
            this._PropertyText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._LabelType = new DevComponents.DotNetBar.LabelX();
            this._TypeCombo = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this._LabelFirst = new DevComponents.DotNetBar.LabelX();
            this._FirstText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._LabelSecond = new DevComponents.DotNetBar.LabelX();
            this._SecondText = new DevComponents.DotNetBar.Controls.TextBoxX();
            this._BtnOk = new DevComponents.DotNetBar.ButtonX();
            this._BtnCancel = new DevComponents.DotNetBar.ButtonX();
            this.SuspendLayout();
            // 
            // _LabelProperty
            // 
            this._LabelProperty.Location = new System.Drawing.Point(12, 15);
            this._LabelProperty.Size = new System.Drawing.Size(90, 23);
            this._LabelProperty.Text = "属性名称:";
            this._LabelProperty.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _PropertyText
            // 
            this._PropertyText.Location = new System.Drawing.Point(108, 15);
            this._PropertyText.Name = "_PropertyText";
            this._PropertyText.Size = new System.Drawing.Size(280, 21);
            this._PropertyText.TabIndex = 0;
            // 
            // _LabelType
            // 
            this._LabelType.Location = new System.Drawing.Point(12, 44);
            this._LabelType.Size = new System.Drawing.Size(90, 23);
            this._LabelType.Text = "匹配类型:";
            this._LabelType.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _TypeCombo
            // 
            this._TypeCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._TypeCombo.Location = new System.Drawing.Point(108, 44);
            this._TypeCombo.Name = "_TypeCombo";
            this._TypeCombo.Size = new System.Drawing.Size(280, 21);
            this._TypeCombo.TabIndex = 1;
            this._TypeCombo.SelectedIndexChanged += new System.EventHandler(this.TypeCombo_SelectedIndexChanged);
            // 
            // _LabelFirst
            // 
            this._LabelFirst.Location = new System.Drawing.Point(12, 73);
            this._LabelFirst.Size = new System.Drawing.Size(90, 23);
            this._LabelFirst.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _FirstText
            // 
            this._FirstText.Location = new System.Drawing.Point(108, 73);
            this._FirstText.Name = "_FirstText";
            this._FirstText.Size = new System.Drawing.Size(280, 21);
            this._FirstText.TabIndex = 2;
            // 
            // _LabelSecond
            // 
            this._LabelSecond.Location = new System.Drawing.Point(12, 102);
            this._LabelSecond.Size = new System.Drawing.Size(90, 23);
            this._LabelSecond.Text = "结束文本:";
            this._LabelSecond.TextAlignment = System.Drawing.StringAlignment.Far;
            // 
            // _SecondText
            // 
            this._SecondText.Location = new System.Drawing.Point(108, 102);
            this._SecondText.Name = "_SecondText";
            this._SecondText.Size = new System.Drawing.Size(280, 21);
            this._SecondText.TabIndex = 3;
            // 
            // _BtnOk
            // 
            this._BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this._BtnOk.Location = new System.Drawing.Point(232, 140);
            this._BtnOk.Name = "_BtnOk";
            this._BtnOk.Size = new System.Drawing.Size(75, 23);
            this._BtnOk.TabIndex = 4;
            this._BtnOk.Text = "确定";
            this._BtnOk.Click += new System.EventHandler(this.BtnOk_Click);
            // 
            // _BtnCancel
            // 
            this._BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._BtnCancel.Location = new System.Drawing.Point(313, 140);
            this._BtnCancel.Name = "_BtnCancel";
            this._BtnCancel.Size = new System.Drawing.Size(75, 23);
            this._BtnCancel.TabIndex = 5;
            this._BtnCancel.Text = "取消";
            // 
            // RuleForm
            // 
            this.AcceptButton = this._BtnOk;
            this.CancelButton = this._BtnCancel;
            this.ClientSize = new System.Drawing.Size(404, 178);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this._LabelProperty, this._PropertyText, this._LabelType, this._TypeCombo,
            this._LabelFirst, this._FirstText, this._LabelSecond, this._SecondText,
            this._BtnOk, this._BtnCancel});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RuleForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "匹配规则";
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.LabelX _LabelProperty;
        private DevComponents.DotNetBar.Controls.TextBoxX _PropertyText;
        private DevComponents.DotNetBar.LabelX _LabelType;
        private DevComponents.DotNetBar.Controls.ComboBoxEx _TypeCombo;
        private DevComponents.DotNetBar.LabelX _LabelFirst;
        private DevComponents.DotNetBar.Controls.TextBoxX _FirstText;
        private DevComponents.DotNetBar.LabelX _LabelSecond;
        private DevComponents.DotNetBar.Controls.TextBoxX _SecondText;
        private DevComponents.DotNetBar.ButtonX _BtnOk;
        private DevComponents.DotNetBar.ButtonX _BtnCancel;
    }
}
