namespace AudioConvert
{
    using System.ComponentModel;
    using System.Windows.Forms;

    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Panel plTop;
        private ComboBox cbChannelCounts;
        private Label label3;
        private ComboBox cbBitDepths;
        private Label label2;
        private ComboBox cbSampleRates;
        private Label label1;
        private Button btnStartCombine;
        private Button btnDeleteTask;
        private Button btnNewTask;
        private Label label6;
        private Label label5;
        private ListView lvTask;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private Button btnSaveTask;
        private Button btnOpenTask;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ToolStripStatusLabel lbTask;
        private Button btnAddTask;
        private Button btnSaveTaskAs;
        private ToolStripStatusLabel lbInfo;
        private TextBox txtDir;
        private Button btnDir;
        private Button btnPlay;
        private Button btnPause;
        private ToolStripProgressBar PB1;
        private ToolStripProgressBar PB3;
        private ToolStripStatusLabel lbWork;
        private Panel panel1;
        private CheckBox chkQuality;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.plTop = new System.Windows.Forms.Panel();
            this.chkQuality = new System.Windows.Forms.CheckBox();
            this.txtDir = new System.Windows.Forms.TextBox();
            this.btnDir = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.cbChannelCounts = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbBitDepths = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbSampleRates = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnStartCombine = new System.Windows.Forms.Button();
            this.btnNewTask = new System.Windows.Forms.Button();
            this.btnDeleteTask = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnSaveTaskAs = new System.Windows.Forms.Button();
            this.btnAddTask = new System.Windows.Forms.Button();
            this.btnSaveTask = new System.Windows.Forms.Button();
            this.btnOpenTask = new System.Windows.Forms.Button();
            this.lvTask = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label5 = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbTask = new System.Windows.Forms.ToolStripStatusLabel();
            this.lbInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.PB1 = new System.Windows.Forms.ToolStripProgressBar();
            this.lbWork = new System.Windows.Forms.ToolStripStatusLabel();
            this.PB3 = new System.Windows.Forms.ToolStripProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.plTop.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // plTop
            // 
            this.plTop.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.plTop.Controls.Add(this.chkQuality);
            this.plTop.Controls.Add(this.txtDir);
            this.plTop.Controls.Add(this.btnDir);
            this.plTop.Controls.Add(this.label6);
            this.plTop.Controls.Add(this.cbChannelCounts);
            this.plTop.Controls.Add(this.label3);
            this.plTop.Controls.Add(this.cbBitDepths);
            this.plTop.Controls.Add(this.label2);
            this.plTop.Controls.Add(this.cbSampleRates);
            this.plTop.Controls.Add(this.label1);
            this.plTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.plTop.Font = new System.Drawing.Font("微软雅黑", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.plTop.Location = new System.Drawing.Point(3, 3);
            this.plTop.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.plTop.Name = "plTop";
            this.plTop.Padding = new System.Windows.Forms.Padding(1);
            this.plTop.Size = new System.Drawing.Size(680, 68);
            this.plTop.TabIndex = 0;
            // 
            // chkQuality
            // 
            this.chkQuality.AutoSize = true;
            this.chkQuality.Location = new System.Drawing.Point(574, 6);
            this.chkQuality.Name = "chkQuality";
            this.chkQuality.Size = new System.Drawing.Size(101, 24);
            this.chkQuality.TabIndex = 14;
            this.chkQuality.Text = "MP3高品质";
            this.chkQuality.UseVisualStyleBackColor = true;
            this.chkQuality.CheckedChanged += new System.EventHandler(this.chkQuality_CheckedChanged);
            // 
            // txtDir
            // 
            this.txtDir.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDir.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtDir.Location = new System.Drawing.Point(173, 36);
            this.txtDir.Name = "txtDir";
            this.txtDir.Size = new System.Drawing.Size(501, 23);
            this.txtDir.TabIndex = 13;
            this.txtDir.TextChanged += new System.EventHandler(this.txtDir_TextChanged);
            // 
            // btnDir
            // 
            this.btnDir.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDir.Location = new System.Drawing.Point(4, 35);
            this.btnDir.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDir.Name = "btnDir";
            this.btnDir.Size = new System.Drawing.Size(166, 25);
            this.btnDir.TabIndex = 12;
            this.btnDir.Text = "选择转换后文件存放目录";
            this.btnDir.UseVisualStyleBackColor = true;
            this.btnDir.Click += new System.EventHandler(this.btnDir_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 7);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(93, 20);
            this.label6.TabIndex = 9;
            this.label6.Text = "转换参数设置";
            // 
            // cbChannelCounts
            // 
            this.cbChannelCounts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbChannelCounts.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbChannelCounts.FormattingEnabled = true;
            this.cbChannelCounts.Location = new System.Drawing.Point(485, 5);
            this.cbChannelCounts.Name = "cbChannelCounts";
            this.cbChannelCounts.Size = new System.Drawing.Size(80, 25);
            this.cbChannelCounts.TabIndex = 8;
            this.cbChannelCounts.SelectedIndexChanged += new System.EventHandler(this.cbChannelCounts_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(432, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 20);
            this.label3.TabIndex = 7;
            this.label3.Text = "声道数";
            // 
            // cbBitDepths
            // 
            this.cbBitDepths.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBitDepths.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbBitDepths.FormattingEnabled = true;
            this.cbBitDepths.Location = new System.Drawing.Point(331, 5);
            this.cbBitDepths.Name = "cbBitDepths";
            this.cbBitDepths.Size = new System.Drawing.Size(80, 25);
            this.cbBitDepths.TabIndex = 6;
            this.cbBitDepths.SelectedIndexChanged += new System.EventHandler(this.cbBitDepths_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(266, 7);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 20);
            this.label2.TabIndex = 5;
            this.label2.Text = "采样深度";
            // 
            // cbSampleRates
            // 
            this.cbSampleRates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSampleRates.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbSampleRates.FormattingEnabled = true;
            this.cbSampleRates.Location = new System.Drawing.Point(173, 5);
            this.cbSampleRates.Name = "cbSampleRates";
            this.cbSampleRates.Size = new System.Drawing.Size(80, 25);
            this.cbSampleRates.TabIndex = 4;
            this.cbSampleRates.SelectedIndexChanged += new System.EventHandler(this.cbSampleRates_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(117, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 20);
            this.label1.TabIndex = 3;
            this.label1.Text = "采样率";
            // 
            // btnStartCombine
            // 
            this.btnStartCombine.Enabled = false;
            this.btnStartCombine.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnStartCombine.Location = new System.Drawing.Point(359, 1);
            this.btnStartCombine.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnStartCombine.Name = "btnStartCombine";
            this.btnStartCombine.Size = new System.Drawing.Size(64, 26);
            this.btnStartCombine.TabIndex = 2;
            this.btnStartCombine.Text = "开始转换";
            this.btnStartCombine.UseVisualStyleBackColor = true;
            this.btnStartCombine.Click += new System.EventHandler(this.btnStartCombine_Click);
            // 
            // btnNewTask
            // 
            this.btnNewTask.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnNewTask.Location = new System.Drawing.Point(128, 1);
            this.btnNewTask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnNewTask.Name = "btnNewTask";
            this.btnNewTask.Size = new System.Drawing.Size(42, 26);
            this.btnNewTask.TabIndex = 0;
            this.btnNewTask.Text = "新建";
            this.btnNewTask.UseVisualStyleBackColor = true;
            this.btnNewTask.Click += new System.EventHandler(this.btnNewTask_Click);
            // 
            // btnDeleteTask
            // 
            this.btnDeleteTask.Enabled = false;
            this.btnDeleteTask.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnDeleteTask.Location = new System.Drawing.Point(216, 1);
            this.btnDeleteTask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnDeleteTask.Name = "btnDeleteTask";
            this.btnDeleteTask.Size = new System.Drawing.Size(42, 26);
            this.btnDeleteTask.TabIndex = 1;
            this.btnDeleteTask.Text = "删除";
            this.btnDeleteTask.UseVisualStyleBackColor = true;
            this.btnDeleteTask.Click += new System.EventHandler(this.btnDeleteTask_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPlay.Location = new System.Drawing.Point(425, 1);
            this.btnPlay.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(42, 26);
            this.btnPlay.TabIndex = 13;
            this.btnPlay.Text = "播放";
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // btnPause
            // 
            this.btnPause.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPause.Location = new System.Drawing.Point(469, 1);
            this.btnPause.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(42, 26);
            this.btnPause.TabIndex = 12;
            this.btnPause.Text = "停止";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnSaveTaskAs
            // 
            this.btnSaveTaskAs.Enabled = false;
            this.btnSaveTaskAs.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveTaskAs.Location = new System.Drawing.Point(304, 1);
            this.btnSaveTaskAs.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveTaskAs.Name = "btnSaveTaskAs";
            this.btnSaveTaskAs.Size = new System.Drawing.Size(53, 26);
            this.btnSaveTaskAs.TabIndex = 13;
            this.btnSaveTaskAs.Text = "另存为";
            this.btnSaveTaskAs.UseVisualStyleBackColor = true;
            this.btnSaveTaskAs.Click += new System.EventHandler(this.btnSaveTaskAs_Click);
            // 
            // btnAddTask
            // 
            this.btnAddTask.Enabled = false;
            this.btnAddTask.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddTask.Location = new System.Drawing.Point(172, 1);
            this.btnAddTask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAddTask.Name = "btnAddTask";
            this.btnAddTask.Size = new System.Drawing.Size(42, 26);
            this.btnAddTask.TabIndex = 12;
            this.btnAddTask.Text = "增加";
            this.btnAddTask.UseVisualStyleBackColor = true;
            this.btnAddTask.Click += new System.EventHandler(this.btnAddTask_Click);
            // 
            // btnSaveTask
            // 
            this.btnSaveTask.Enabled = false;
            this.btnSaveTask.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSaveTask.Location = new System.Drawing.Point(260, 1);
            this.btnSaveTask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSaveTask.Name = "btnSaveTask";
            this.btnSaveTask.Size = new System.Drawing.Size(42, 26);
            this.btnSaveTask.TabIndex = 9;
            this.btnSaveTask.Text = "保存";
            this.btnSaveTask.UseVisualStyleBackColor = true;
            this.btnSaveTask.Click += new System.EventHandler(this.btnSaveTask_Click);
            // 
            // btnOpenTask
            // 
            this.btnOpenTask.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnOpenTask.Location = new System.Drawing.Point(84, 1);
            this.btnOpenTask.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOpenTask.Name = "btnOpenTask";
            this.btnOpenTask.Size = new System.Drawing.Size(42, 26);
            this.btnOpenTask.TabIndex = 8;
            this.btnOpenTask.Text = "打开";
            this.btnOpenTask.UseVisualStyleBackColor = true;
            this.btnOpenTask.Click += new System.EventHandler(this.btnOpenTask_Click);
            // 
            // lvTask
            // 
            this.lvTask.AllowDrop = true;
            this.lvTask.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvTask.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3,
            this.columnHeader4});
            this.lvTask.FullRowSelect = true;
            this.lvTask.GridLines = true;
            this.lvTask.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvTask.HideSelection = false;
            this.lvTask.Location = new System.Drawing.Point(5, 30);
            this.lvTask.MultiSelect = false;
            this.lvTask.Name = "lvTask";
            this.lvTask.Size = new System.Drawing.Size(669, 132);
            this.lvTask.TabIndex = 7;
            this.lvTask.UseCompatibleStateImageBehavior = false;
            this.lvTask.View = System.Windows.Forms.View.Details;
            this.lvTask.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.lvTask_ItemDrag);
            this.lvTask.SelectedIndexChanged += new System.EventHandler(this.lvTask_SelectedIndexChanged);
            this.lvTask.DragDrop += new System.Windows.Forms.DragEventHandler(this.lvTask_DragDrop);
            this.lvTask.DragEnter += new System.Windows.Forms.DragEventHandler(this.lvTask_DragEnter);
            this.lvTask.DragOver += new System.Windows.Forms.DragEventHandler(this.lvTask_DragOver);
            this.lvTask.DragLeave += new System.EventHandler(this.lvTask_DragLeave);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "序号";
            this.columnHeader3.Width = 39;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "源文件列表";
            this.columnHeader4.Width = 605;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(2, 6);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(80, 17);
            this.label5.TabIndex = 6;
            this.label5.Text = "转换任务编辑";
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.GripMargin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.lbTask,
            this.lbInfo,
            this.PB1,
            this.lbWork,
            this.PB3});
            this.statusStrip1.Location = new System.Drawing.Point(3, 245);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Padding = new System.Windows.Forms.Padding(1, 0, 12, 0);
            this.statusStrip1.Size = new System.Drawing.Size(680, 23);
            this.statusStrip1.TabIndex = 4;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(56, 18);
            this.toolStripStatusLabel1.Text = "转换任务";
            // 
            // lbTask
            // 
            this.lbTask.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.lbTask.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            this.lbTask.ForeColor = System.Drawing.Color.Blue;
            this.lbTask.Name = "lbTask";
            this.lbTask.Size = new System.Drawing.Size(36, 18);
            this.lbTask.Text = "任务";
            // 
            // lbInfo
            // 
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(471, 18);
            this.lbInfo.Text = "如果满意，接受5--50元赞助：支付宝owner@mail.example 户名：张三  QQ123456789";
            // 
            // PB1
            // 
            this.PB1.Name = "PB1";
            this.PB1.Size = new System.Drawing.Size(88, 17);
            this.PB1.Value = 100;
            this.PB1.Visible = false;
            // 
            // lbWork
            // 
            this.lbWork.Name = "lbWork";
            this.lbWork.Size = new System.Drawing.Size(0, 18);
            // 
            // PB3
            // 
            this.PB3.Name = "PB3";
            this.PB3.Size = new System.Drawing.Size(52, 17);
            this.PB3.Value = 100;
            this.PB3.Visible = false;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnPlay);
            this.panel1.Controls.Add(this.btnPause);
            this.panel1.Controls.Add(this.btnStartCombine);
            this.panel1.Controls.Add(this.btnSaveTaskAs);
            this.panel1.Controls.Add(this.btnNewTask);
            this.panel1.Controls.Add(this.btnAddTask);
            this.panel1.Controls.Add(this.btnDeleteTask);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.lvTask);
            this.panel1.Controls.Add(this.btnSaveTask);
            this.panel1.Controls.Add(this.btnOpenTask);
            this.panel1.Location = new System.Drawing.Point(3, 75);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(680, 168);
            this.panel1.TabIndex = 5;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(686, 269);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.plTop);
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(702, 308);
            this.Name = "Form1";
            this.Padding = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.Text = "音频文件批量转MP3工具 - 永久免费";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Form1_KeyDown);
            this.plTop.ResumeLayout(false);
            this.plTop.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
