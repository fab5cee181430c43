/*
 * A WinForms row pair for an advanced organize rule: one row shows a single criterion as a
 * sentence, and a second row holds a plus button that asks the parent rule for a new criterion.
 * The sentence row fills its labels and two inline rich text boxes from CriteriaInUse in
 * RefreshCriteria. A parameter edit starts when a box is entered or its link clicked, which marks
 * the box through its Tag. It is committed by the box's LostFocus handler, which Return and Escape
 * also call. Each commit writes into the criterion, saves the fence's rules, reloads the desktop
 * rules and refreshes the row.
 */
#region

using DesktopDockUI.Helpers;
using DesktopDockUI.Helpers.Controls;
using DesktopDockUI.Simulation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

#endregion

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// Its visible pieces sit in one non-wrapping flow panel, in this order: conjunction, title,
    /// operator link, first parameter, join clause, second parameter, suffix, with a delete icon to
    /// the left.
    /// </summary>
    public class OrganizeRuleCriteriaItem : OrganizeRuleCriteriaBase
    {
        /// <summary>
        /// Serves both as the smallest box width and as padding added to the measured text. A
        /// measured width of 30.4 gives (int)35.4 = 35, and empty text gives 5.
        /// </summary>
        private const int MinBoxWidth = 5;
        private PictureBox DeleteBtn;
        private FlowLayoutPanel flowLayoutPanel1;
        private CustomLabel CriteriaTitle;
        private CustomLinkLabel Operator;
        /// <summary>
        /// True only while RefreshCriteria copies display text into the boxes, so the digit filter
        /// in richTextBox_TextChanged lets placeholder and quoted text through.
        /// </summary>
        private bool allowalpha;
        private CustomLinkLabel Param1;
        private CustomLabel Conjunction;
        private CustomLabel JoinClause;
        private CustomLinkLabel Param2;
        private CustomLabel SuffixClause;

        private System.ComponentModel.IContainer components = null;
        private CustomRichTextBox richTextBox1;
        private CustomRichTextBox richTextBox2;

        public OrganizeRuleCriteriaItem() : this(null, null)
        {
        }

        public OrganizeRuleCriteriaItem(OrganizeRuleAdvanced ParentRule, Criteria CriteriaInUse)
            : base(ParentRule, CriteriaInUse)
        {
            // Every piece starts empty and hidden; RefreshCriteria later shows only the pieces
            // that get text.
            InitializeComponent();

            CriteriaTitle.Text = "";
            Operator.Text = "";
            Param1.Text = "";
            JoinClause.Text = "";
            Param2.Text = "";
            SuffixClause.Text = "";

            Conjunction.Visible = false;
            CriteriaTitle.Visible = false;
            Operator.Visible = false;
            Param1.Visible = false;
            JoinClause.Visible = false;
            Param2.Visible = false;
            SuffixClause.Visible = false;

            // The background comes from an ancestor OrganizePaneElement, which may only be
            // reachable once the row is parented, so it is looked up again when visibility
            // changes.
            VisibleChanged += (a, b) => { UpdateRichTextBkColor(); };

            // Entering a box is treated like clicking its link: it loads the raw stored value and
            // opens an edit session.
            richTextBox1.Enter += Param1_Click;
            richTextBox2.Enter += Param2_Click;

            richTextBox1.TextChanged += richTextBox_TextChanged;
            richTextBox1.LostFocus += richTextBox1_LostFocus;
            // Return commits by calling the LostFocus handler directly. Escape first puts the
            // stored Param back into the box, so the commit that follows writes the unchanged
            // value.
            richTextBox1.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    richTextBox1_LostFocus(richTextBox1, new EventArgs());
                }
                if (e.KeyCode == Keys.Escape)
                {
                    richTextBox1.Text = CriteriaInUse.Param + "";                    
                    richTextBox1_LostFocus(richTextBox1, new EventArgs());
                    e.Handled = true;
                }
            };
            richTextBox2.TextChanged += richTextBox_TextChanged;
            richTextBox2.LostFocus += richTextBox2_LostFocus;
            richTextBox2.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    richTextBox2_LostFocus(richTextBox2, new EventArgs());
                }
                if (e.KeyCode == Keys.Escape)
                {
                    e.Handled = true;
                    richTextBox2.Text = CriteriaInUse.ParamString + "";
                    richTextBox2_LostFocus(richTextBox2, new EventArgs());
                }
            };

            RefreshCriteria();
        }

        /// <summary>
        /// Tag set to a fresh object marks the edit as open. The LostFocus handler saves only while
        /// Tag is non-null and then clears it, so a later focus loss does not save again.
        /// </summary>
        private void Param1_Click(object sender, EventArgs e)
        {
            UpdateRichTextBkColor();
            richTextBox1.ForeColor = Param1.LinkColor;
            richTextBox1.Text = CriteriaInUse.Param + "";            
            richTextBox1.Tag = new object();
        }

        private void Param2_Click(object sender, EventArgs e)
        {
            UpdateRichTextBkColor();
            richTextBox2.ForeColor = Param2.LinkColor;
            richTextBox2.Text = CriteriaInUse.ParamString + "";            
            richTextBox2.Tag = new object();
        }
        
        
            /// <summary>
            /// Commits the first parameter as a ulong. Text that fails to parse, such as an empty
            /// box or a run of digits too large for ulong, keeps the stored value, while "42"
            /// stores 42. The row refreshes whether or not an edit was open.
            /// </summary>
            private void richTextBox1_LostFocus(object sender, EventArgs e)
        {
            if (!(sender is RichTextBox)) return;

            var SegoeUIRichTextBox = (RichTextBox)sender;

            if (richTextBox1.Tag != null)
            {
                richTextBox1.Tag = null;

                ulong val = CriteriaInUse.Param;
                // A failed TryParse zeroes val, so text that is no number keeps the stored value.
                if (!ulong.TryParse(SegoeUIRichTextBox.Text, out val)) val = CriteriaInUse.Param;
                CriteriaInUse.Param = val;
                ParentRule.Fence.AllRules.Save();
                Settings.UpdateDesktop_ReloadRules();
            }
            RefreshCriteria();
            OrganizePaneAdvanced.SetMainPanelActive();
        }

        /// <summary>
        /// Stores the second parameter's text unchanged, empty text included. Here the row
        /// refreshes only when an edit was open.
        /// </summary>
        private void richTextBox2_LostFocus(object sender, EventArgs e)
        {
            if (!(sender is RichTextBox)) return;            

            if (richTextBox2.Tag != null)
            {
                richTextBox2.Tag = null;
                var SegoeUIRichTextBox = (RichTextBox)sender;
                CriteriaInUse.ParamString = SegoeUIRichTextBox.Text;
                RefreshCriteria();
                ParentRule.Fence.AllRules.Save();
                Settings.UpdateDesktop_ReloadRules();
            }
            OrganizePaneAdvanced.SetMainPanelActive();
        }
        
        /// <summary>
        /// Keeps a box numeric when its parameter type is anything other than string, null
        /// included. It then resizes the box to fit its text.
        /// </summary>
        private void richTextBox_TextChanged(object sender, EventArgs e)
        {
            if (!(sender is RichTextBox)) return;
            Type type = typeof (string);

            var SegoeUIRichTextBox = (RichTextBox)sender;

            if (sender == richTextBox1) type = CriteriaInUse.CriteriaParam1Type;
            if (sender == richTextBox2) type = CriteriaInUse.CriteriaParam2Type;

            if (type != typeof (string))
            {
                if (!allowalpha)
                {
                    // "12a3" becomes "123". Assigning Text raises this handler again, and the
                    // second pass finds nothing left to strip.
                    string newtext = Regex.Replace(SegoeUIRichTextBox.Text, @"[^0-9]", "");
                    if (newtext != SegoeUIRichTextBox.Text) SegoeUIRichTextBox.Text = newtext;
                }
            }

            int iWidth = 0;
            // Measures with the box's own graphics and font, so the width follows the text
            // actually drawn.
            using (Graphics graphics = SegoeUIRichTextBox.CreateGraphics())
            {
                iWidth = (int)Math.Max(MinBoxWidth, graphics.MeasureString(SegoeUIRichTextBox.Text,
                    SegoeUIRichTextBox.Font).Width + MinBoxWidth);
            }

            if (SegoeUIRichTextBox.Width != iWidth)
                SegoeUIRichTextBox.Width = iWidth;
        }

        /// <summary>
        /// Walks up the Parent chain to the nearest OrganizePaneElement and copies its ColorInUse
        /// into both boxes. If no such ancestor exists, the colors stay as they are.
        /// </summary>
        private void UpdateRichTextBkColor()
        {
            for (Control T = this; T != null; T = T.Parent)
            {
                if (T is OrganizePaneElement)
                {
                    richTextBox1.BackColor = ((OrganizePaneElement) T).ColorInUse;
                    richTextBox2.BackColor = ((OrganizePaneElement) T).ColorInUse;
                    return;
                }
            }
        }

        #region implemented abstract members of OrganizeRuleCriteriaBase
        public override void RefreshCriteria()
        {
            // Without a parent rule or a criterion there is nothing to show, so the row stays
            // blank.
            if (ParentRule == null || CriteriaInUse == null) return;

            UpdateRichTextBkColor();


            // The conjunction appears for every criterion in the rule's list except the first.
            Conjunction.Visible = ParentRule.RuleInUse.Criterion.Contains(CriteriaInUse) &&
                                  ParentRule.RuleInUse.Criterion.IndexOf(CriteriaInUse) != 0;

            // The operator char is looked up in the verb map. A missing key throws, and the
            // exception is swallowed, leaving the previous operator text.
            try
            {
                Operator.Text = CriteriaInUse.CriteriaOperatorVerbList[CriteriaInUse.Operator];
            }
            catch
            {
            }

            Operator.LinkBehavior = LinkBehavior.HoverUnderline;

            // An uninitialized parameter whose type is set shows a maroon placeholder instead of a
            // value.
            if (!CriteriaInUse.InitializedParam1 && CriteriaInUse.CriteriaParam1Type != null)
            {
                allowalpha = true;
                Param1.Text = "click to enter a value";
                allowalpha = false;
                Param1.LinkBehavior = LinkBehavior.AlwaysUnderline;
                richTextBox1.ForeColor = Color.Maroon;
            }
            else
            {
                Param1.Text = CriteriaInUse.Param + "";
                Param1.LinkBehavior = LinkBehavior.HoverUnderline;

                richTextBox1.ForeColor = Param1.LinkColor;
            }

            JoinClause.Text = CriteriaInUse.CriteriaParamJoinClause;

            // The second parameter also falls back to the placeholder when its stored string is
            // empty.
            if ((!CriteriaInUse.InitializedParam2 || CriteriaInUse.ParamString == "") &&
                CriteriaInUse.CriteriaParam2Type != null)
            {
                allowalpha = true;
                Param2.Text = "click to enter a value";
                allowalpha = false;
                Param2.LinkBehavior = LinkBehavior.AlwaysUnderline;


                richTextBox2.ForeColor = Color.Maroon;
            }
            else
            {
                // Quotes are for display only; Param2_Click reloads the unquoted ParamString for
                // editing.
                Param2.Text = '\''+CriteriaInUse.ParamString+'\'';
                Param2.LinkBehavior = LinkBehavior.HoverUnderline;

                richTextBox2.ForeColor = Param2.LinkColor;
            }

            // With allowalpha off, the digit filter would reduce the placeholder "click to enter a
            // value" in a numeric box to an empty string.
            allowalpha = true;
            richTextBox1.Text = Param1.Text;
            richTextBox2.Text = Param2.Text;
            SuffixClause.Text = CriteriaInUse.CriteriaParamSuffixClause;

            // Each piece is shown only when it has text. The boxes also need a parameter type, so
            // the link labels themselves stay hidden and only lend their text and color.
            CriteriaTitle.Visible = CriteriaTitle.Text != "";
            Operator.Visible = Operator.Text != "";
            richTextBox1.Visible = Param1.Text != "" && CriteriaInUse.CriteriaParam1Type != null;
            JoinClause.Visible = JoinClause.Text != "";
            richTextBox2.Visible = Param2.Text != "" && CriteriaInUse.CriteriaParam2Type != null;
            SuffixClause.Visible = SuffixClause.Text != "";

            // Runs the filter and width logic for both boxes now, while allowalpha is still true,
            // so the widths match the new text.
            richTextBox_TextChanged(richTextBox1, new EventArgs());
            richTextBox_TextChanged(richTextBox2, new EventArgs());

            richTextBox1.Invalidate();
            richTextBox2.Invalidate();

            allowalpha = false;
        }
        #endregion

        #region event handlers
        /// <summary>
        /// Removing the last criterion removes the whole rule through the parent instead of saving
        /// an empty rule.
        /// </summary>
        private void DeleteBtn_Click(object sender, EventArgs e)
        {
            ParentRule.RuleInUse.Criterion.Remove(CriteriaInUse);
            if (ParentRule.RuleInUse.Criterion.Count == 0)
                ParentRule.RemoveRule();
            else
            {
                ParentRule.Fence.AllRules.Save();
                ParentRule.RefreshCriterionList();
                Settings.UpdateDesktop_ReloadRules();
            }
        }

        private void DeleteBtn_MouseEnter(object sender, EventArgs e)
        {
            DeleteBtn.Image = Properties.Resources.CloseIconM;
        }

        private void DeleteBtn_MouseLeave(object sender, EventArgs e)
        {
            DeleteBtn.Image = Properties.Resources.CloseIconD;
        }

        /// <summary>
        /// Builds a menu with one item per operator verb and checks the current one. It shows the
        /// menu only if at least one verb exists.
        /// </summary>
        private void Operator_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ContextMenu OperatorMenu = new ContextMenu();
            foreach (var Verb in CriteriaInUse.CriteriaOperatorVerbList)
            {
                // Copied into locals per iteration so each menu delegate captures its own
                // operator.
                char Operator = Verb.Key;
                string VerbStr = Verb.Value;

                // "&" is doubled so WinForms shows it literally instead of as a mnemonic marker.
                // Picking the current operator does nothing; any other choice saves, refreshes and
                // reloads.
                OperatorMenu.MenuItems.Add(VerbStr.Replace("&", "&&"),
                    delegate
                    {
                        if (CriteriaInUse.Operator == Operator) return;
                        CriteriaInUse.Operator = Operator;
                        ParentRule.Fence.AllRules.Save();
                        RefreshCriteria();
                        Settings.UpdateDesktop_ReloadRules();
                    });
                OperatorMenu.MenuItems[OperatorMenu.MenuItems.Count - 1].Checked
                    = (CriteriaInUse.Operator == Operator);
            }
            if (OperatorMenu.MenuItems.Count > 0)
                OperatorMenu.Show(TopLevelControl,
                    OrganizeRuleAdvanced.GetContextMenuPoint(this));
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container before the base control disposes its children.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.DeleteBtn = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.Conjunction = new DesktopDockUI.Helpers.Controls.CustomLabel();
            this.CriteriaTitle = new DesktopDockUI.Helpers.Controls.CustomLabel();
            this.Operator = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.Param1 = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.richTextBox1 = new DesktopDockUI.Helpers.Controls.CustomRichTextBox();
            this.JoinClause = new DesktopDockUI.Helpers.Controls.CustomLabel();
            this.Param2 = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.richTextBox2 = new DesktopDockUI.Helpers.Controls.CustomRichTextBox();
            this.SuffixClause = new DesktopDockUI.Helpers.Controls.CustomLabel();
            ((System.ComponentModel.ISupportInitialize)(this.DeleteBtn)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // DeleteBtn
            // 
            this.DeleteBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.DeleteBtn.Image = global::DesktopDockUI.Properties.Resources.CloseIconD;
            this.DeleteBtn.Location = new System.Drawing.Point(3, 3);
            this.DeleteBtn.Margin = new System.Windows.Forms.Padding(0);
            this.DeleteBtn.Name = "DeleteBtn";
            this.DeleteBtn.Size = new System.Drawing.Size(14, 14);
            this.DeleteBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.DeleteBtn.TabIndex = 1;
            this.DeleteBtn.TabStop = false;
            this.DeleteBtn.MouseLeave += new System.EventHandler(this.DeleteBtn_MouseLeave);
            this.DeleteBtn.Click += new System.EventHandler(this.DeleteBtn_Click);
            this.DeleteBtn.MouseEnter += new System.EventHandler(this.DeleteBtn_MouseEnter);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.Conjunction);
            this.flowLayoutPanel1.Controls.Add(this.CriteriaTitle);
            this.flowLayoutPanel1.Controls.Add(this.Operator);
            this.flowLayoutPanel1.Controls.Add(this.Param1);
            this.flowLayoutPanel1.Controls.Add(this.richTextBox1);
            this.flowLayoutPanel1.Controls.Add(this.JoinClause);
            this.flowLayoutPanel1.Controls.Add(this.Param2);
            this.flowLayoutPanel1.Controls.Add(this.richTextBox2);
            this.flowLayoutPanel1.Controls.Add(this.SuffixClause);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(21, 0);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.flowLayoutPanel1.Size = new System.Drawing.Size(462, 23);
            this.flowLayoutPanel1.TabIndex = 2;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // Conjunction
            // 
            this.Conjunction.AutoSize = true;
            this.Conjunction.ForeColor = global::System.Drawing.Color.Black;
            this.Conjunction.Location = new global::System.Drawing.Point(0, 1);
            this.Conjunction.Margin = new global::System.Windows.Forms.Padding(0);
            this.Conjunction.Name = "Conjunction";
            this.Conjunction.Size = new global::System.Drawing.Size(28, 22);
            this.Conjunction.TabIndex = 2;
            this.Conjunction.Text = "";
            this.Conjunction.UseCompatibleTextRendering = true;
            // 
            // CriteriaTitle
            // 
            this.CriteriaTitle.AutoSize = true;
            this.CriteriaTitle.ForeColor = global::System.Drawing.Color.Black;
            this.CriteriaTitle.Location = new global::System.Drawing.Point(28, 1);
            this.CriteriaTitle.Margin = new global::System.Windows.Forms.Padding(0);
            this.CriteriaTitle.Name = "CriteriaTitle";
            this.CriteriaTitle.Size = new global::System.Drawing.Size(65, 22);
            this.CriteriaTitle.TabIndex = 1;
            this.CriteriaTitle.Text = "CriteriaTitle";
            this.CriteriaTitle.UseCompatibleTextRendering = true;
            // 
            // Operator
            // 
            this.Operator.ActiveLinkColor = global::System.Drawing.Color.FromArgb(97, 162, 244);
            this.Operator.AutoSize = true;
            this.Operator.Cursor = global::System.Windows.Forms.Cursors.Hand;
            this.Operator.ForeColor = global::System.Drawing.Color.Black;
            this.Operator.LinkBehavior = global::System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.Operator.LinkColor = global::System.Drawing.Color.FromArgb(84, 141, 212);
            this.Operator.Location = new global::System.Drawing.Point(93, 1);
            this.Operator.Margin = new global::System.Windows.Forms.Padding(0);
            this.Operator.Name = "Operator";
            this.Operator.Size = new global::System.Drawing.Size(52, 16);
            this.Operator.TabIndex = 0;
            this.Operator.TabStop = true;
            this.Operator.Text = "Operator";
            this.Operator.VisitedLinkColor = global::System.Drawing.Color.FromArgb(84, 141, 212);
            this.Operator.LinkClicked += new global::System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Operator_LinkClicked);
            // 
            // Param1
            // 
            this.Param1.ActiveLinkColor = global::System.Drawing.Color.FromArgb(97, 162, 244);
            this.Param1.AutoSize = true;
            this.Param1.Cursor = global::System.Windows.Forms.Cursors.IBeam;
            this.Param1.ForeColor = global::System.Drawing.Color.Black;
            this.Param1.LinkBehavior = global::System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.Param1.LinkColor = global::System.Drawing.Color.FromArgb(84, 141, 212);
            this.Param1.Location = new global::System.Drawing.Point(145, 1);
            this.Param1.Margin = new global::System.Windows.Forms.Padding(0);
            this.Param1.Name = "Param1";
            this.Param1.Size = new global::System.Drawing.Size(45, 16);
            this.Param1.TabIndex = 0;
            this.Param1.TabStop = true;
            this.Param1.Text = "Param1";
            this.Param1.VisitedLinkColor = global::System.Drawing.Color.FromArgb(84, 141, 212);
            this.Param1.Click += new global::System.EventHandler(this.Param1_Click);
            // 
            // richTextBox1
            // 
            this.richTextBox1.BackColor = global::System.Drawing.Color.White;
            this.richTextBox1.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.DetectUrls = false;
            this.richTextBox1.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox1.ForeColor = Color.FromArgb(84, 141, 212);
            this.richTextBox1.Location = new global::System.Drawing.Point(191, 2);
            this.richTextBox1.Margin = new global::System.Windows.Forms.Padding(1);
            this.richTextBox1.MaxLength = 99;
            this.richTextBox1.Multiline = false;
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ScrollBars = global::System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new global::System.Drawing.Size(49, 18);
            this.richTextBox1.TabIndex = 3;
            this.richTextBox1.Text = "";
            this.richTextBox1.WordWrap = false;
            // 
            // JoinClause
            // 
            this.JoinClause.AutoSize = true;
            this.JoinClause.ForeColor = global::System.Drawing.Color.Black;
            this.JoinClause.Location = new global::System.Drawing.Point(241, 1);
            this.JoinClause.Margin = new global::System.Windows.Forms.Padding(0);
            this.JoinClause.Name = "JoinClause";
            this.JoinClause.Size = new global::System.Drawing.Size(60, 22);
            this.JoinClause.TabIndex = 1;
            this.JoinClause.Text = "JoinClause";
            this.JoinClause.UseCompatibleTextRendering = true;
            // 
            // Param2
            // 
            this.Param2.ActiveLinkColor = global::System.Drawing.Color.FromArgb(97, 162, 244);
            this.Param2.AutoSize = true;
            this.Param2.Cursor = global::System.Windows.Forms.Cursors.IBeam;
            this.Param2.ForeColor = global::System.Drawing.Color.Black;
            this.Param2.LinkBehavior = global::System.Windows.Forms.LinkBehavior.AlwaysUnderline;
            this.Param2.LinkColor = global::System.Drawing.Color.FromArgb(84, 141, 212);
            this.Param2.Location = new global::System.Drawing.Point(301, 1);
            this.Param2.Margin = new global::System.Windows.Forms.Padding(0);
            this.Param2.Name = "Param2";
            this.Param2.Size = new global::System.Drawing.Size(45, 16);
            this.Param2.TabIndex = 0;
            this.Param2.TabStop = true;
            this.Param2.Text = "Param2";
            this.Param2.VisitedLinkColor = global::System.Drawing.Color.FromArgb(84, 141, 212);
            this.Param2.Click += new global::System.EventHandler(this.Param2_Click);
            // 
            // richTextBox2
            // 
            this.richTextBox2.BackColor = global::System.Drawing.Color.White;
            this.richTextBox2.BorderStyle = global::System.Windows.Forms.BorderStyle.None;
            this.richTextBox2.DetectUrls = false;
            this.richTextBox2.Font = new global::System.Drawing.Font("Segoe UI", 9F, global::System.Drawing.FontStyle.Regular, global::System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.richTextBox2.ForeColor = Color.FromArgb(84, 141, 212);
            this.richTextBox2.Location = new global::System.Drawing.Point(347, 2);
            this.richTextBox2.Margin = new global::System.Windows.Forms.Padding(1);
            this.richTextBox2.MaxLength = 99;
            this.richTextBox2.Multiline = false;
            this.richTextBox2.Name = "richTextBox2";
            this.richTextBox2.ScrollBars = global::System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox2.Size = new global::System.Drawing.Size(46, 18);
            this.richTextBox2.TabIndex = 3;
            this.richTextBox2.Text = "";
            this.richTextBox2.WordWrap = false;
            // 
            // SuffixClause
            // 
            this.SuffixClause.AutoSize = true;
            this.SuffixClause.ForeColor = global::System.Drawing.Color.Black;
            this.SuffixClause.Location = new global::System.Drawing.Point(394, 1);
            this.SuffixClause.Margin = new global::System.Windows.Forms.Padding(0);
            this.SuffixClause.Name = "SuffixClause";
            this.SuffixClause.Size = new global::System.Drawing.Size(68, 22);
            this.SuffixClause.TabIndex = 1;
            this.SuffixClause.Text = "SuffixClause";
            this.SuffixClause.UseCompatibleTextRendering = true;
            // 
            // OrganizeRuleCriteriaItem
            // 
            this.Controls.Add(this.flowLayoutPanel1);
            this.Controls.Add(this.DeleteBtn);
            this.MinimumSize = new System.Drawing.Size(200, 20);
            this.Name = "OrganizeRuleCriteriaItem";
            this.Size = new System.Drawing.Size(483, 24);
            ((System.ComponentModel.ISupportInitialize)(this.DeleteBtn)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }

    /// <summary>
    /// A row holding only a plus icon. Clicking it asks the parent rule to add a criterion, and
    /// nothing happens when no parent rule is set.
    /// </summary>
    public class OrganizeRuleCriteriaPlus : OrganizeRuleCriteriaBase
    {
        private PictureBox AddBtn;

        public OrganizeRuleCriteriaPlus() : this(null, null)
        {
        }

        private System.ComponentModel.IContainer components = null;
        private Panel panel1;

        public OrganizeRuleCriteriaPlus(OrganizeRuleAdvanced ParentRule, Criteria CriteriaInUse)
            : base(ParentRule, CriteriaInUse)
        {
            InitializeComponent();
        }

        private void AddBtn_Click(object sender, EventArgs e)
        {
            // Rows built with the parameterless constructor have no parent rule, so a click on
            // them is ignored.
            if (ParentRule == null) return;
            ParentRule.AddCriteria();
        }

        private void AddBtn_MouseEnter(object sender, EventArgs e)
        {
            // The icon swaps between the M and D images on hover, matching the delete icon's
            // behavior in the criterion row.
            AddBtn.Image = Properties.Resources.PlusIconM;
        }

        private void AddBtn_MouseLeave(object sender, EventArgs e)
        {
            AddBtn.Image = Properties.Resources.PlusIconD;
        }

        /// <summary>
        /// Clean up any resources being used.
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AddBtn = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.AddBtn)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // AddBtn
            // 
            this.AddBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AddBtn.Image = global::DesktopDockUI.Properties.Resources.PlusIconD;
            this.AddBtn.Location = new System.Drawing.Point(3, 3);
            this.AddBtn.Margin = new System.Windows.Forms.Padding(0);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(14, 14);
            this.AddBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.AddBtn.TabIndex = 0;
            this.AddBtn.TabStop = false;
            this.AddBtn.MouseLeave += new System.EventHandler(this.AddBtn_MouseLeave);
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            this.AddBtn.MouseEnter += new System.EventHandler(this.AddBtn_MouseEnter);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AddBtn);
            this.panel1.Location = new System.Drawing.Point(0, 1);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(23, 18);
            this.panel1.TabIndex = 0;
            // 
            // OrganizeRuleCriteriaPlus
            // 
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(100, 16);
            this.Name = "OrganizeRuleCriteriaPlus";
            this.Size = new System.Drawing.Size(100, 20);
            ((System.ComponentModel.ISupportInitialize)(this.AddBtn)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
