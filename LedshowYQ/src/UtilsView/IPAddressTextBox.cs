/*
 * A WinForms user control for editing an IPv4 address in four text boxes, ip1 to ip4, each up to
 * three characters, with dot labels between them on a white panel. Text joins the four parts into
 * a dotted string when read, and splits a dotted string back into them when set. Shared helpers
 * handle KeyPress filtering, KeyDown navigation and Leave checks, and pick the current part by
 * comparing the box's Name. Each part's TextChanged resets an unparsable or over-255 value to
 * "255" and then raises the control's own TextChanged. When IsCheckIP is "YES", leaving a part
 * checks the combined address against GobalData's screen nodes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using LedshowYQ.Model;

namespace LedshowYQ.UtilsView
{
    public class IPAddressTextBox : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Both Text accessors write this cache, and the setter's last step always stores the raw
        /// incoming value, even when it was rejected.
        /// </summary>
        private string text = null;
        [Browsable(true), Category("属性已更改")]
        public new event System.EventHandler TextChanged;
        /// <summary>
        /// Hosts the four part boxes and the three dot labels, and fills the control because it is
        /// anchored on all four sides.
        /// </summary>
        private System.Windows.Forms.Panel ipAddrPanel;
        /// <summary>
        /// The helpers find a part by comparing Name with "ip1" to "ip4". Renaming a box's Name in
        /// the designer silently breaks its navigation and checks.
        /// </summary>
        private System.Windows.Forms.TextBox ip4;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox ip3;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox ip2;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox ip1;
        /// <summary>
        /// Hides UserControl.Text so that designers and callers get the address assembled from the
        /// parts instead of the control's own caption.
        /// </summary>
        [Description("与空间关联的文本"), Browsable(true), Category("外观")]
        public new string Text
        {
            get
            {
                // The getter always rebuilds the address from the four parts, so any part left
                // empty yields "" rather than a partial address.
                if (ip1.Text.Length == 0 || ip2.Text.Length == 0 || ip3.Text.Length == 0 || ip4.Text.Length == 0)
                {
                    this.text = "";
                    return this.text;
                }
                else
                {
                    this.text = Convert.ToInt32(ip1.Text) + "." + Convert.ToInt32(ip2.Text) + "." + Convert.ToInt32(ip3.Text) + "." + Convert.ToInt32(ip4.Text);
                    return this.text;
                }
            }
            set
            {
                if (value != null)
                {
                    string[] ipArr = value.Split('.');

                    // Holds the parsed numbers only for the range test. The text boxes receive the
                    // original strings.
                    int[] ipValueArr = new int[4];

                    // Any count of dot-separated pieces other than four clears every part; a null
                    // value leaves the parts as they are.
                    if (ipArr.Length == 4)
                    {
                        bool result = true;
                        for (int i = 0; i < 4; i++)
                        {
                            // After the first failure, && skips the remaining TryParse calls.
                            // Their slots stay 0, which does no harm because result is already
                            // false.
                            result = result && int.TryParse(ipArr[i], out ipValueArr[i]);
                        }
                        // The parts are only filled when all four parse and each is at most 255;
                        // the raw strings go in, so "007" stays "007".
                        if (result && ipValueArr[0] <= 255 && ipValueArr[1] <= 255 && ipValueArr[2] <= 255 && ipValueArr[3] <= 255)
                        {
                            // Each assignment raises that part's TextChanged, so one set can fire
                            // this control's TextChanged up to four times.
                            ip1.Text = ipArr[0];
                            ip2.Text = ipArr[1];
                            ip3.Text = ipArr[2];
                            ip4.Text = ipArr[3];
                        }
                    }
                    else
                    {
                        // Each clear raises that part's TextChanged. An empty part passes the
                        // range check, so no message box appears.
                        ip1.Text = "";
                        ip2.Text = "";
                        ip3.Text = "";
                        ip4.Text = "";
                        this.text = "";
                    }
                }
                // The getter never reads this field, so the stored string does not affect what
                // Text returns.
                this.text = value;
            }
        }

        /// <summary>
        /// 当前选中的屏体ID
        /// </summary>
        public string SelectScreenNodeKey { get; set; }

        /// <summary>
        /// 判断输入ip是否合法 YES OR NO
        /// </summary>
        public string IsCheckIP { get; set; }

        /// <summary>
        /// Designer container. Dispose releases it only when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run first, because Text and every handler dereference ip1 to
        /// ip4, which it creates and wires.
        /// </summary>
        public IPAddressTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shared by the four KeyPress handlers. Digits and backspace (char 8) reach the box. '.',
        /// '\'' and '(' jump to the next part without being typed. Every other character is
        /// swallowed, which also keeps the letters used for navigation in OnIPKeyDown out of the
        /// text.
        /// </summary>
        private void MaskIPAddr(TextBox textBox, KeyPressEventArgs e)
        {
            if (Char.IsDigit(e.KeyChar) || e.KeyChar == AsciiChars.Backspace)
            {
                if (e.KeyChar != AsciiChars.Backspace && textBox.Text.Length == 2)
                {
                    string s1 = textBox.Text + e.KeyChar;
                }
                else if (e.KeyChar == AsciiChars.Backspace)
                {
                    // Backspace in an already empty part steps back to the previous part; ip1 has
                    // no previous part.
                    if (textBox.Name == "ip4" && textBox.Text.Length == 0)
                    {
                        this.ip3.Focus();
                    }
                    else if (textBox.Name == "ip3" && textBox.Text.Length == 0)
                    {
                        this.ip2.Focus();
                    }
                    else if (textBox.Name == "ip2" && textBox.Text.Length == 0)
                    {
                        this.ip1.Focus();
                    }
                }
            }
            else if (e.KeyChar == '.' || e.KeyChar == '\'' || e.KeyChar == '(')
            {
                if (textBox.Name == "ip1")
                {
                    this.ip2.Focus();
                    // Selecting all text in the next part lets the digits typed after the
                    // separator replace its old value instead of being appended.
                    this.ip2.SelectAll();
                }
                else if (textBox.Name == "ip2")
                {
                    this.ip3.Focus();
                    this.ip3.SelectAll();
                }
                else if (textBox.Name == "ip3")
                {
                    this.ip4.Focus();
                    this.ip4.SelectAll();
                }
                // In ip4 the separator has no next part to move to, so it is only swallowed.
                e.Handled = true;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each KeyPress wrapper passes its own box instead of casting sender, so MaskIPAddr always
        /// knows which part it is in.
        /// </summary>
        private void OnIP1KeyPress(object sender, KeyPressEventArgs e)
        {
            MaskIPAddr(ip1, e);
        }

        private void OnIP2KeyPress(object sender, KeyPressEventArgs e)
        {
            MaskIPAddr(ip2, e);
        }

        private void OnIP3KeyPress(object sender, KeyPressEventArgs e)
        {
            MaskIPAddr(ip3, e);
        }

        private void OnIP4KeyPress(object sender, KeyPressEventArgs e)
        {
            MaskIPAddr(ip4, e);
        }

        /// <summary>
        /// MaxLength 3 still allows up to 999, so values above 255 are caught here. Writing "255"
        /// raises this handler again, and that value passes.
        /// </summary>
        private void OnIP1TextChanged(object sender, EventArgs e)
        {
            int value;
            // An empty part is allowed, and the || short-circuit skips parsing it. For example,
            // "300" parses but exceeds 255, so a message is shown and the part is reset.
            if (ip1.Text.Length != 0 && (!int.TryParse(ip1.Text, out value) || value > 255))
            {
                MessageBox.Show(ip1.Text + @"不是一个有效项目。请指定一个介于 1 和 255 之间的数值。");
                // Writing "255" re-enters this handler, which passes and raises the control's
                // TextChanged. The outer call then raises it again, so one bad entry fires it
                // twice.
                this.ip1.Text = "255";
                // Returns focus to the corrected part so the user can retype it right away.
                this.ip1.Focus();
            }
            // Despite its name, OnResize raises this control's TextChanged, with the control as
            // sender.
            this.OnResize(this, new System.EventArgs());
        }
        /// <summary>
        /// Same check and reset as ip1, applied to ip2. The handlers for ip3 and ip4 below follow
        /// the same pattern.
        /// </summary>
        private void OnIP2TextChanged(object sender, EventArgs e)
        {
            int value;
            if (ip2.Text.Length != 0 && (!int.TryParse(ip2.Text, out value) || value > 255))
            {
                MessageBox.Show(ip2.Text + @"不是一个有效项目。请指定一个介于 1 和 255 之间的数值。");
                this.ip2.Text = "255";
                this.ip2.Focus();
            }
            this.OnResize(this, new System.EventArgs());
        }

        private void OnIP3TextChanged(object sender, EventArgs e)
        {
            int value;
            if (ip3.Text.Length != 0 && (!int.TryParse(ip3.Text, out value) || value > 255))
            {
                MessageBox.Show(ip3.Text + @"不是一个有效项目。请指定一个介于 0 和 255 之间的数值。");
                this.ip3.Text = "255";
                this.ip3.Focus();
            }
            this.OnResize(this, new System.EventArgs());
        }

        private void OnIP4TextChanged(object sender, EventArgs e)
        {
            int value;
            if (ip4.Text.Length != 0 && (!int.TryParse(ip4.Text, out value) || value > 255))
            {
                MessageBox.Show(ip4.Text + @"不是一个有效项目。请指定一个介于 0 和 255 之间的数值。");
                this.ip4.Text = "255";
                this.ip4.Focus();
            }
            this.OnResize(this, new System.EventArgs());
        }

        /// <summary>
        /// The check runs only when IsCheckIP equals "YES" exactly, case-sensitively. Null, empty
        /// or "yes" skip it. The combined Text is passed, not just this part.
        /// </summary>
        private void OnIP1Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.IsCheckIP) && this.IsCheckIP.Equals("YES"))
            {
                OnCheckInputIP(this.ip1, this.Text);
            }
        }

        private void OnIP2Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(IsCheckIP) && IsCheckIP.Equals("YES"))
            {
                OnCheckInputIP(this.ip2, this.Text);
            }
        }

        private void OnIP3Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.IsCheckIP) && this.IsCheckIP.Equals("YES"))
            {
                OnCheckInputIP(this.ip3, this.Text);
            }
        }

        private void OnIP4Leave(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(this.IsCheckIP) && this.IsCheckIP.Equals("YES"))
            {
                OnCheckInputIP(this.ip4, this.Text);
            }
        }

        /// <summary>
        /// Runs on leaving a part. ip is the combined Text, so it is empty whenever any part is
        /// empty, and otherwise it splits into exactly four pieces. If the part's value is valid,
        /// focus moves to the next part even when the user left for another control.
        /// </summary>
        private void OnCheckInputIP(TextBox textBox, string ip)
        {
            // Exceptions from parsing or from the GobalData calls are caught and shown as a
            // message box. They are not rethrown, so the Leave event always completes.
            try
            {
                if (string.IsNullOrEmpty(ip))
                {
                    return;
                }
                string[] ipArr = ip.Split('.');
                if (textBox.Name == "ip1")
                {
                    if (int.Parse(ipArr[0]) > 255)
                    {
                        MessageBox.Show(ipArr[0] + @"不是一个有效项目。请指定一个介于 1 和 255 之间的数值。");
                        this.ip1.Text = "255";
                        this.ip1.Focus();
                        // Returning here skips the address-conflict check until the part holds a
                        // value in range.
                        return;
                    }
                    this.ip2.Focus();
                    this.ip2.SelectAll();
                }
                else if (textBox.Name == "ip2")
                {
                    if (int.Parse(ipArr[1]) > 255)
                    {
                        MessageBox.Show(ipArr[1] + @" 不是一个有效项目。请指定一个介于 1 和 255 之间的数值。");
                        this.ip2.Text = "255";
                        this.ip2.Focus();
                        return;
                    }
                    this.ip3.Focus();
                    this.ip3.SelectAll();
                }
                else if (textBox.Name == "ip3")
                {
                    if (int.Parse(ipArr[2]) > 255)
                    {
                        MessageBox.Show(ipArr[2] + @" 不是一个有效项目。请指定一个介于 0 和 255 之间的数值。");
                        this.ip3.Text = "255";
                        this.ip3.Focus();
                        return;
                    }
                    this.ip4.Focus();
                    this.ip4.SelectAll();
                }
                else if (textBox.Name == "ip4")
                {
                    // ip4 has no next part to move to, so after its range test control falls
                    // straight through to the conflict check.
                    if (int.Parse(ipArr[3]) > 255)
                    {
                        MessageBox.Show(ipArr[3] + @" 不是一个有效项目。请指定一个介于 0 和 255 之间的数值。");
                        this.ip4.Text = "255";
                        this.ip4.Focus();
                        return;
                    }
                }
                // The conflict check runs only on a well-formed address. When it reports a clash,
                // a localized prompt is shown and ip4 is reselected.
                if (LedshowYQ.GobalData.IsIP(ip))
                {
                    ScreenNode sNode;
                    //判断IP地址重复性
                    if (LedshowYQ.GobalData.OnDetermineIPInfoNoConflict(this.SelectScreenNodeKey, ip, LedshowYQ.GobalData.ScreenNodes, this.ip4, out sNode, ""))
                    {

                    }
                    else
                    {
                        string strinfo = LedshowYQ.GobalData.allcatalog.GetString("The IP address information is invalid, please re-enter!");
                        string title = LedshowYQ.GobalData.allcatalog.GetString("Prompt");
                        MessageBox.Show(strinfo, title, MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                        // ip4 is reselected whichever part was being left, so the user lands on
                        // the last part to correct the address.
                        this.ip4.Focus();
                        this.ip4.SelectAll();
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception's own message is shown with no title or icon, unlike the conflict
                // prompt above.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Its two parameters make this an overload, not an override of
        /// Control.OnResize(EventArgs), so real resizing never calls it. Only the part TextChanged
        /// handlers do, always passing this as sender.
        /// </summary>
        protected void OnResize(object sender, EventArgs e)
        {
            // With no subscriber the event is null, so the check keeps edits from throwing.
            if (this.TextChanged != null)
            {
                this.TextChanged(sender, e);
            }
        }

        /// <summary>
        /// Marks the arrow keys as input keys so KeyDown receives them instead of the container
        /// using them to move focus.
        /// </summary>
        private void OnPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // All four parts share this handler through PreviewKeyDown.
            if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up || e.KeyCode == Keys.Left || e.KeyCode == Keys.Right))
            {
                e.IsInputKey = true;
            }

        }

        /// <summary>
        /// S, Down, D and Right move to the next part; A, Left, W and Up move to the previous one.
        /// Focus stays put at ip4 going forward and at ip1 going back.
        /// </summary>
        private void OnIPKeyDown(TextBox textBox, KeyEventArgs e)
        {
            // Letter keys reach KeyDown even though MaskIPAddr swallows them in KeyPress, which
            // lets S, A, D and W work as navigation keys without appearing in the text.
            if (e.KeyCode == Keys.S || e.KeyCode == Keys.Down)
            {
                if (textBox.Name == "ip1")
                {
                    this.ip2.Focus();
                    this.ip2.SelectAll();
                }
                else if (textBox.Name == "ip2")
                {
                    this.ip3.Focus();
                    this.ip3.SelectAll();
                }
                else if (textBox.Name == "ip3")
                {
                    this.ip4.Focus();
                    this.ip4.SelectAll();
                }
            }

            // These are separate if statements, not else-if. A key code matches at most one of
            // them, so the order does not change the outcome.
            if (e.KeyCode == Keys.A || e.KeyCode == Keys.Left)
            {
                if (textBox.Name == "ip2")
                {
                    this.ip1.Focus();
                    this.ip1.SelectAll();
                }
                else if (textBox.Name == "ip3")
                {
                    this.ip2.Focus();
                    this.ip2.SelectAll();
                }
                else if (textBox.Name == "ip4")
                {
                    this.ip3.Focus();
                    this.ip3.SelectAll();
                }

            }

            // Non-short-circuit | gives the same result as || for these two bool tests.
            if (e.KeyCode == Keys.D | e.KeyCode == Keys.Right)
            {
                if (textBox.Name == "ip1")
                {
                    this.ip2.Focus();
                    this.ip2.SelectAll();
                }
                else if (textBox.Name == "ip2")
                {
                    this.ip3.Focus();
                    this.ip3.SelectAll();
                }
                else if (textBox.Name == "ip3")
                {
                    this.ip4.Focus();
                    this.ip4.SelectAll();
                }
            }

            if (e.KeyCode == Keys.W || e.KeyCode == Keys.Up)
            {
                if (textBox.Name == "ip2")
                {
                    this.ip1.Focus();
                    this.ip1.SelectAll();
                }
                else if (textBox.Name == "ip3")
                {
                    this.ip2.Focus();
                    this.ip2.SelectAll();
                }
                else if (textBox.Name == "ip4")
                {
                    this.ip3.Focus();
                    this.ip3.SelectAll();
                }
            }
        }

        /// <summary>
        /// Like the KeyPress wrappers, each KeyDown wrapper names its own box, and OnIPKeyDown
        /// dispatches on that box's Name.
        /// </summary>
        private void OnIP1KeyDown(object sender, KeyEventArgs e)
        {
            OnIPKeyDown(ip1, e);
        }

        private void OnIP2KeyDown(object sender, KeyEventArgs e)
        {
            OnIPKeyDown(ip2, e);
        }

        private void OnIP3KeyDown(object sender, KeyEventArgs e)
        {
            OnIPKeyDown(ip3, e);
        }

        private void OnIP4KeyDown(object sender, KeyEventArgs e)
        {
            OnIPKeyDown(ip4, e);
        }

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The components container is released only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // base.Dispose must run in both cases so the base control can release its own
            // resources.
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ipAddrPanel = new System.Windows.Forms.Panel();
            this.ip4 = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.ip3 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.ip2 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.ip1 = new System.Windows.Forms.TextBox();
            this.ipAddrPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ipAddrPanel
            // 
            this.ipAddrPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.ipAddrPanel.BackColor = System.Drawing.Color.White;
            this.ipAddrPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.ipAddrPanel.Controls.Add(this.ip4);
            this.ipAddrPanel.Controls.Add(this.label21);
            this.ipAddrPanel.Controls.Add(this.ip3);
            this.ipAddrPanel.Controls.Add(this.label20);
            this.ipAddrPanel.Controls.Add(this.ip2);
            this.ipAddrPanel.Controls.Add(this.label19);
            this.ipAddrPanel.Controls.Add(this.ip1);
            this.ipAddrPanel.Location = new System.Drawing.Point(-1, -1);
            this.ipAddrPanel.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ipAddrPanel.Name = "ipAddrPanel";
            this.ipAddrPanel.Size = new System.Drawing.Size(129, 26);
            this.ipAddrPanel.TabIndex = 39;
            // 
            // ip4
            // 
            this.ip4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ip4.BackColor = System.Drawing.Color.White;
            this.ip4.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ip4.Location = new System.Drawing.Point(98, 3);
            this.ip4.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ip4.MaxLength = 3;
            this.ip4.Name = "ip4";
            this.ip4.Size = new System.Drawing.Size(23, 18);
            this.ip4.TabIndex = 6;
            this.ip4.Text = "192";
            this.ip4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ip4.TextChanged += new System.EventHandler(this.OnIP4TextChanged);
            this.ip4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnIP4KeyDown);
            this.ip4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnIP4KeyPress);
            this.ip4.Leave += new System.EventHandler(this.OnIP4Leave);
            this.ip4.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label21.BackColor = System.Drawing.Color.White;
            this.label21.Location = new System.Drawing.Point(89, 3);
            this.label21.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(9, 15);
            this.label21.TabIndex = 5;
            this.label21.Text = ".";
            // 
            // ip3
            // 
            this.ip3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ip3.BackColor = System.Drawing.Color.White;
            this.ip3.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ip3.Location = new System.Drawing.Point(66, 3);
            this.ip3.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ip3.MaxLength = 3;
            this.ip3.Name = "ip3";
            this.ip3.Size = new System.Drawing.Size(23, 18);
            this.ip3.TabIndex = 4;
            this.ip3.Text = "192";
            this.ip3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ip3.TextChanged += new System.EventHandler(this.OnIP3TextChanged);
            this.ip3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnIP3KeyDown);
            this.ip3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnIP3KeyPress);
            this.ip3.Leave += new System.EventHandler(this.OnIP3Leave);
            this.ip3.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label20.BackColor = System.Drawing.Color.White;
            this.label20.Location = new System.Drawing.Point(57, 3);
            this.label20.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(9, 15);
            this.label20.TabIndex = 3;
            this.label20.Text = ".";
            // 
            // ip2
            // 
            this.ip2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ip2.BackColor = System.Drawing.Color.White;
            this.ip2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ip2.Location = new System.Drawing.Point(34, 3);
            this.ip2.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ip2.MaxLength = 3;
            this.ip2.Name = "ip2";
            this.ip2.Size = new System.Drawing.Size(23, 18);
            this.ip2.TabIndex = 2;
            this.ip2.Text = "192";
            this.ip2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ip2.TextChanged += new System.EventHandler(this.OnIP2TextChanged);
            this.ip2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnIP2KeyDown);
            this.ip2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnIP2KeyPress);
            this.ip2.Leave += new System.EventHandler(this.OnIP2Leave);
            this.ip2.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // label19
            // 
            this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.label19.BackColor = System.Drawing.Color.White;
            this.label19.Location = new System.Drawing.Point(25, 3);
            this.label19.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(9, 15);
            this.label19.TabIndex = 1;
            this.label19.Text = ".";
            // 
            // ip1
            // 
            this.ip1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.ip1.BackColor = System.Drawing.Color.White;
            this.ip1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ip1.Location = new System.Drawing.Point(2, 3);
            this.ip1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ip1.MaxLength = 3;
            this.ip1.Name = "ip1";
            this.ip1.Size = new System.Drawing.Size(23, 18);
            this.ip1.TabIndex = 0;
            this.ip1.Text = "192";
            this.ip1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.ip1.TextChanged += new System.EventHandler(this.OnIP1TextChanged);
            this.ip1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnIP1KeyDown);
            this.ip1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnIP1KeyPress);
            this.ip1.Leave += new System.EventHandler(this.OnIP1Leave);
            this.ip1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.OnPreviewKeyDown);
            // 
            // IPAddressTextBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ipAddrPanel);
            this.Font = new System.Drawing.Font("微软雅黑", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,((byte)(134)));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.Name = "IPAddressTextBox";
            this.Size = new System.Drawing.Size(127, 24);
            this.ipAddrPanel.ResumeLayout(false);
            this.ipAddrPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
