/*
 * Batch-converts a list of audio files to MP3 and can play the selected file. Each row of lvTask
 * is decoded and resampled by NAudio's Media Foundation classes into an intermediate WAV in the
 * format picked in the three combo boxes. That WAV is then handed to a Shell encoder object, whose
 * Done event advances to the next row. Conversion runs as a callback chain, ProcessTask → Resample
 * → ConvertToMP3 → _lameShell_Done → DoNextTask, and finishes in ConvertOver; bBreak interrupts
 * it. The file list is held by taskGrid and saved as a task file. Window placement, output folder
 * and format choices live in setting, which is loaded in Form1_Load and saved on close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;

using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using NAudio.Wave;


namespace AudioConvert
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Choices for the three combo boxes. setting stores only the selected index into each
        /// array, so reordering these changes what a saved setting means.
        /// </summary>
        int[] SampleRates = new int[] { 8000, 16000, 22050, 32000, 44100, 48000, 88200, 96000 };
        string[] BitDepths = new string[] { "8", "16", "24", "32" };
        string[] ChannelCounts = new string[] { "单声道", "立体声" };

        /// <summary>
        /// Created in Form1_Load, before any handler that writes to it can run with a non-null
        /// value.
        /// </summary>
        Setting setting;
        /// <summary>
        /// True when the hash of the running executable differs from the value stored in setting;
        /// Form1_Load then exits the application.
        /// </summary>
        bool bModified = false;
        /// <summary>
        /// Set when the command line contains autoconvert.txt; Form1_Shown then starts conversion
        /// at once, and ConvertOver exits the application when the run ends.
        /// </summary>
        bool bAutoClose = false;
        public bool bReged = false;
        public String applicationexe = "";

        /// <summary>
        /// Owns the task file behind lvTask; it is replaced on each OpenTask, and
        /// LoadTextFileToGrid redirects its FileName.
        /// </summary>
        myGrid taskGrid;
        /// <summary>
        /// Index of the row being converted; DoNextTask increments it after each finished MP3.
        /// </summary>
        int StartLine = 0;
        /// <summary>
        /// Encoder for the current row, recreated for every file; ConvertOver cancels it and clears
        /// it to null.
        /// </summary>
        Shell _lameShell;
        string taskfile = "";
        /// <summary>
        /// Stop request, set by clicking the start button a second time; it is checked at the next
        /// row and on each encoder progress report.
        /// </summary>
        bool bBreak = false;
        /// <summary>
        /// Armed by the first key of the Ctrl+Alt+Shift sequence handled in Form1_KeyDown.
        /// </summary>
        bool bOrderOK = false;
        /// <summary>
        /// Playback objects for the Play and Stop buttons; both are replaced on each play.
        /// </summary>
        private IWavePlayer wavePlayer;
        private WaveStream reader;

        /// <summary>
        /// Column captions and relative widths handed to myGrid when a task file is loaded.
        /// </summary>
        static string[] title = { "序号", "源文件列表" };
        static float[] titlewidth = { 2.1f, 20.0f };

        public Form1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Saves window placement and options. Bounds are stored only while the window is in the
        /// Normal state, so closing while maximized or minimized keeps the last restored size.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            setting.wMax = this.WindowState == FormWindowState.Maximized;
            if (this.WindowState == FormWindowState.Normal)
            {
                setting.wleft = this.Left;
                setting.wtop = this.Top;
                setting.wwidth = this.Width;
                setting.wheight = this.Height;
            }
            setting.Save();

            // Stops any playback that is still running as the form goes away.
            if (wavePlayer != null)
                wavePlayer.Stop();
        }

        /// <summary>
        /// Startup order matters: settings first, then the executable hash check, then the UI and
        /// task list, and last the optional auto-convert setup.
        /// </summary>
        private void Form1_Load(object sender, EventArgs e)
        {

            // Settings are read from config.cfg beside the executable.
            setting = Setting.LoadSettings(System.Windows.Forms.Application.StartupPath + "\\config.cfg");

            applicationexe = this.GetType().Assembly.Location;
            // Any failure to read the file gives "0", which will not match the stored value.
            string sm = GetMD5HashFromFile(applicationexe);

            //从命令行输入注释值，可以解除绑定
            string[] args = Environment.GetCommandLineArgs();
            // With this specific argument present, the current hash is written into setting as the
            // expected value, so the comparison below passes.
            if (args.Contains("owner@mail.example"))
            {
                setting.nFileSize = sm;
            }

            // With no stored hash, or a stale one, this is true and the application exits after
            // the task has been opened.
            bModified = sm != setting.nFileSize;

            InitPara();
            taskfile = setting.sLastTaskFile;
            if (!File.Exists(taskfile))
                taskfile = System.Windows.Forms.Application.StartupPath + "\\新转换任务.act";
            // Falls back to the default new-task file when the last used task file no longer
            // exists.
            OpenTask();
            // The task is opened before this check, so OpenTask has already run even when the
            // application then exits.
            if (bModified)
            {
                System.Windows.Forms.Application.Exit();
                return;
            }

            //加入命令行转换参数
            if (args.Contains("autoconvert.txt"))
            {
                // Replaces the opened task's rows with the lines of autoconvert.txt; taskGrid
                // exists by now because OpenTask ran above.
                LoadTextFileToGrid(System.Windows.Forms.Application.StartupPath + "\\autoconvert.txt");
                bAutoClose = true;
                // An optional dir=path argument overrides the saved output folder for this run and
                // for later runs.
                if (args.Any(item => item.StartsWith("dir=")))
                {
                    txtDir.Text = GetDesDir(args);
                    setting.sDir = txtDir.Text;
                }
            }
        }

        /// <summary>
        /// Returns the text after the first '=' of the first argument whose key is exactly "dir",
        /// or "" if none. For example, "dir=D:\out" gives "D:\out", but "dir=D:\a=b" gives only
        /// "D:\a", because Split cuts at every '='.
        /// </summary>
        private string GetDesDir(string[] args)
        {
            foreach (string item in args)
            {
                string[] pp = item.Split('=');
                if (pp.Length >= 2 && pp[0] == "dir")
                {
                    return pp[1];
                }
            }
            return "";
        }

        /// <summary>
        /// Restores window geometry and fills the combo boxes from the arrays above. Setting
        /// SelectedIndex raises the SelectedIndexChanged handlers, which write the same index back
        /// into setting. Stored indices outside 0–7, 0–3 or 0–1 make the assignment throw.
        /// </summary>
        private void InitPara()
        {
            EnableEditTask(false);

            this.Left = setting.wleft;
            this.Top = setting.wtop;
            this.Width = setting.wwidth;
            this.Height = setting.wheight;
            if (setting.wMax == true)
                this.WindowState = FormWindowState.Maximized;
            txtDir.Text = setting.sDir;
            chkQuality.Checked = setting.chkQuality;

            cbSampleRates.Items.Clear();
            for (int i = 0; i < SampleRates.Length; i++)
                cbSampleRates.Items.Add(SampleRates[i]);
            cbSampleRates.SelectedIndex = setting.SampleRates;

            cbBitDepths.Items.Clear();
            for (int i = 0; i < BitDepths.Length; i++)
                cbBitDepths.Items.Add(BitDepths[i]);
            cbBitDepths.SelectedIndex = setting.BitDepths;

            cbChannelCounts.Items.Clear();
            for (int i = 0; i < ChannelCounts.Length; i++)
                cbChannelCounts.Items.Add(ChannelCounts[i]);
            cbChannelCounts.SelectedIndex = setting.ChannelCounts;
        }

        /// <summary>
        /// Hashes the file with MD5 and formats each byte XORed with its position as two hex
        /// digits. For example, byte 0x10 at index 1 becomes 0x11 and is written as "11". Any
        /// exception is shown in a message box, and the result is "0".
        /// </summary>
        static String GetMD5HashFromFile(String fileName)
        {
            try
            {
                FileStream file = new FileStream(fileName, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.Read);
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                byte[] retVal = md5.ComputeHash(file);
                file.Close();


                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    // The index is below 16, so the XOR changes only the low bits and the value
                    // still fits in two hex digits.
                    sb.Append((retVal[i] ^ i).ToString("x2"));
                }

                return sb.ToString();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
                return "0";
            }
        }

        //获取一个中文大小
        private float GetOneCharWidth(Font font)
        {
            // Measures one wide CJK character in the given font; LoadTaskGrid passes this width to
            // myGrid.
            Graphics g = this.CreateGraphics();
            SizeF size = g.MeasureString("中", font);
            g.Dispose();
            return size.Width;
        }

        //公共过程
        //信息提示
        private void Hint(string s)
        {
            lbInfo.Text = DateTime.Now.ToLongTimeString() + " " + s;
            lbInfo.Invalidate();
        }

        /// <summary>
        /// Ignores its text and only pumps pending window messages, so the form can repaint and
        /// receive clicks between conversion steps.
        /// </summary>
        private void AddHis(string s)
        {
            Application.DoEvents();
        }

        private void EnableEditTask(bool bedit)
        {

        }

        /// <summary>
        /// Joins the path column of every row with '|'. For example, rows "a.wav" and "b.wav" give
        /// "a.wav|b.wav", and an empty list gives "".
        /// </summary>
        private string MakeItemString(ListView lv)
        {
            string tempstr = "";
            for (int i = 0; i < lv.Items.Count; i++)
            {
                tempstr += lv.Items[i].SubItems[1].Text;
                if (i < lv.Items.Count - 1) tempstr = tempstr + '|';
            }
            return tempstr;
        }

        /// <summary>
        /// Builds one .wav path whose name is the base names of all rows run together. The folder
        /// comes from the first row, or from setting.sDir when that is set. For example, rows
        /// C:\m\x.mp3 and C:\n\y.wma with no folder set give C:\m\xy.wav.
        /// </summary>
        private string MakeFileName(ListView lv)
        {
            string tempstr = "";
            for (int i = 0; i < lv.Items.Count; i++)
            {
                string t = lv.Items[i].SubItems[1].Text;
                if (i == 0)
                {
                    if (setting.sDir == "")
                    {
                        tempstr = Path.GetDirectoryName(t);
                    }
                    else tempstr = setting.sDir;
                    // Appends a backslash when the folder lacks one, so the file name is not glued
                    // onto the folder name.
                    if (tempstr.Substring(tempstr.Length - 1) != "\\") tempstr += "\\";
                }
                tempstr += Path.GetFileNameWithoutExtension(t);
            }
            return tempstr + ".wav";
        }

        /// <summary>
        /// Writes the running numbers into column col, left-padded with ch up to width characters.
        /// With startNo 1, width 3 and '0', the tenth row gets "010". Numbers longer than width are
        /// left unpadded, because l is then negative.
        /// </summary>
        public void SetColNumbers(ListView lv, int col, int startNo, int width, char ch)
        {
            if (col >= lv.Columns.Count) return;
            for (int i = 0; i < lv.Items.Count; i++)
            {
                string s = (startNo + i).ToString();
                int l = width - s.Length;
                for (int j = 0; j < l; j++) s = ch + s;
                lv.Items[i].SubItems[col].Text = s;
            }
        }

        //装载任务表
        private myGrid LoadTaskGrid(string sFn, ListView lvFiles)
        {
            // Gives myGrid the file, the target list view, the column captions and widths, and the
            // measured character width.
            return new myGrid(sFn, lvFiles, title, titlewidth, GetOneCharWidth(lvFiles.Font));
        }
        #region 按钮

        private void btnOpenTask_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "音频转换任务表|*.act";
            openFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                taskfile = openFileDialog1.FileName;
            else return;
            OpenTask();
        }

        private void btnNewTask_Click(object sender, EventArgs e)
        {
            taskfile = System.Windows.Forms.Application.StartupPath + "\\新转换任务.act";
            OpenTask();
        }

        /// <summary>
        /// Loads taskfile into lvTask, enables the task and start buttons, selects the first row if
        /// any, and remembers the file for the next start.
        /// </summary>
        private void OpenTask()
        {
            taskGrid = LoadTaskGrid(taskfile, lvTask);
            lbTask.Text = Path.GetFileName(taskfile);
            btnAddTask.Enabled = true;
            btnDeleteTask.Enabled = true;
            btnSaveTask.Enabled = true;
            btnSaveTaskAs.Enabled = true;
            btnStartCombine.Enabled = true;

            if (lvTask.Items.Count > 0)
                lvTask.Items[0].Selected = true;
            setting.sLastTaskFile = taskfile;
        }

        /// <summary>
        /// A task still on the default new-task path is routed to Save As. After that, the text
        /// copy is written through SaveGridToTextFile even when Save As was cancelled.
        /// </summary>
        private void btnSaveTask_Click(object sender, EventArgs e)
        {
            if (taskGrid == null) return;
            if (taskfile == System.Windows.Forms.Application.StartupPath + "\\新转换任务.act")
            {
                SaveTaskAs();
            }
            else if (taskGrid.SaveGrid())
            {
                Hint("保存任务表成功！" + Path.GetFileName(taskfile));
                lbTask.Text = Path.GetFileName(taskfile);
            }
            else Hint("保存任务表失败！" + Path.GetFileName(taskfile));
            setting.sLastTaskFile = taskfile;
            taskGrid.SaveGridToTextFile(1);
        }

        private void btnSaveTaskAs_Click(object sender, EventArgs e)
        {
            if (taskGrid == null) return;
            SaveTaskAs();
        }

        /// <summary>
        /// Forces the .act extension and refuses, without a message, to save onto the default
        /// new-task path. Only a successful save switches taskfile to the new path.
        /// </summary>
        private void SaveTaskAs()
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Filter = "音频合并任务表|*.act";
            saveFileDialog1.InitialDirectory = System.Windows.Forms.Application.StartupPath;
            saveFileDialog1.FileName = Path.GetFileName(taskfile);
            string path = "";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                path = saveFileDialog1.FileName;
            else return;
            path = Path.ChangeExtension(path, ".act");
            if (path == System.Windows.Forms.Application.StartupPath + "\\新转换任务.act") return;
            if (taskGrid != null)
            {
                if (taskGrid.SaveGrid(path))
                {
                    Hint("保存任务表成功！" + Path.GetFileName(path));
                    taskfile = path;
                    lbTask.Text = Path.GetFileName(taskfile);
                    taskGrid.SaveGridToTextFile(1);//另存时需要同步保存转换任务文件的内容
                }
                else Hint("保存任务表失败！" + Path.GetFileName(path));
            }
        }

        /// <summary>
        /// Appends each chosen file as a row with an empty number cell, then renumbers every row
        /// from 001.
        /// </summary>
        private void btnAddTask_Click(object sender, EventArgs e)
        {
            if (taskGrid == null) return;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = "音频文件|*.mp3;*.wma;*.wav;*.mp4";
            openFileDialog1.Multiselect = true;
            if (openFileDialog1.ShowDialog() != DialogResult.OK) return;
            foreach (string item in openFileDialog1.FileNames)
            {
                string[] strS = { "", item };
                ListViewItem li = new ListViewItem(strS);
                lvTask.Items.Add(li);
            }
            SetColNumbers(lvTask, 0, 1, 3, '0');
        }

        /// <summary>
        /// After removing the selected row, selects the row that moved into its place. For example,
        /// deleting row 2 of 5 selects the old row 3. Deleting the last row leaves nothing
        /// selected, because i then equals Count.
        /// </summary>
        private void btnDeleteTask_Click(object sender, EventArgs e)
        {
            if (taskGrid == null) return;
            if (lvTask.SelectedItems.Count == 0) return;
            int i = lvTask.SelectedItems[0].Index;
            lvTask.Items.RemoveAt(i);
            if (i <= lvTask.Items.Count - 1)
                lvTask.Items[i].Selected = true;
            SetColNumbers(lvTask, 0, 1, 3, '0');
        }

        private void lvTask_ItemDrag(object sender, ItemDragEventArgs e)
        {
            (sender as ListView).DoDragDrop(e.Item, DragDropEffects.Move);
        }


        private void lvTask_DragEnter(object sender, DragEventArgs e)
        {
            // Only list items dragged from within the list are accepted; any other dragged data
            // gets no drop effect.
            e.Effect = e.Data.GetDataPresent(typeof(ListViewItem)) ? e.AllowedEffect : DragDropEffects.None;
        }

        private void lvTask_DragOver(object sender, DragEventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView == null) return;

            // Retrieve the client coordinates of the mouse position.
            Point targetPoint =
                listView.PointToClient(new Point(e.X, e.Y));

            // Retrieve the index of the item closest to the mouse pointer.
            int targetIndex =
                listView.InsertionMark.NearestIndex(targetPoint);

            // Confirm that the mouse pointer is not over the dragged item.
            if (targetIndex > -1)
            {
                // Determine whether the mouse pointer is to the left or
                // the right of the midpoint of the closest item and set
                // the InsertionMark.AppearsAfterItem property accordingly.
                Rectangle itemBounds = listView.GetItemRect(targetIndex);
                // For example, an item whose bounds start at X 0 and are 600 wide has its midpoint
                // at 300. A pointer at X 350 therefore puts the mark after the item.
                if (targetPoint.X > itemBounds.Left + (itemBounds.Width / 2))
                {
                    listView.InsertionMark.AppearsAfterItem = true;
                }
                else
                {
                    listView.InsertionMark.AppearsAfterItem = false;
                }
            }

            // Set the location of the insertion mark. If the mouse is
            // over the dragged item, the targetIndex value is -1 and
            // the insertion mark disappears.
            listView.InsertionMark.Index = targetIndex;
        }

        private void lvTask_DragDrop(object sender, DragEventArgs e)
        {
            ListView listView = sender as ListView;
            if (listView == null) return;
            // Retrieve the index of the insertion mark;
            int targetIndex = listView.InsertionMark.Index;

            // If the insertion mark is not visible, exit the method.
            if (targetIndex == -1)
            {
                return;
            }

            // If the insertion mark is to the right of the item with
            // the corresponding index, increment the target index.
            if (listView.InsertionMark.AppearsAfterItem)
            {
                targetIndex++;
            }

            // Retrieve the dragged item.
            ListViewItem draggedItem =
                (ListViewItem)e.Data.GetData(typeof(ListViewItem));

            // Insert a copy of the dragged item at the target index.
            // A copy must be inserted before the original item is removed
            // to preserve item index values.
            ListViewItem droppedItem = listView.Items.Insert(
                targetIndex, (ListViewItem)draggedItem.Clone());

            // Remove the original copy of the dragged item.
            listView.Items.Remove(draggedItem);

            // Renumbers after the move, because the number column still holds the old order. For
            // example, dragging row 0 to just after row 2 inserts the copy at index 3; removing
            // the original then leaves the item at index 2.
            SetColNumbers(lvTask, 0, 1, 3, '0');
            droppedItem.Selected = true;
        }

        // This event handler hides the insertion mark
        // when the mouse leaves the control.
        private void lvTask_DragLeave(object sender, EventArgs e)
        {
            // Retrieve a reference to the control.
            ListView listView = sender as ListView;

            // Hide the insertion mark.
            listView.InsertionMark.Index = -1;
        }

        /// <summary>
        /// EnableEditTask has an empty body, so selection changes alter nothing visible.
        /// </summary>
        private void lvTask_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableEditTask(false);
            if (lvTask.SelectedItems.Count == 0) return;
            EnableEditTask(true);
        }

        private void cbSampleRates_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each combo box stores its index straight into setting; the null guard covers any
            // change raised before the settings are loaded.
            if (setting != null)
                setting.SampleRates = cbSampleRates.SelectedIndex;
        }

        private void cbBitDepths_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (setting != null)
                setting.BitDepths = cbBitDepths.SelectedIndex;
        }

        private void cbChannelCounts_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (setting != null)
                setting.ChannelCounts = cbChannelCounts.SelectedIndex;
        }

        private void btnDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            folderBrowserDialog1.Description = "    选择合成文件存放的文件夹\r\n\r\n请确保有足够的空间！特别是合成的音频文件很大时";
            folderBrowserDialog1.ShowNewFolderButton = true;
            if (Directory.Exists(setting.sDir))
                folderBrowserDialog1.SelectedPath = setting.sDir;
            if (folderBrowserDialog1.ShowDialog() != DialogResult.OK) return;
            txtDir.Text = folderBrowserDialog1.SelectedPath;
            setting.sDir = txtDir.Text;
        }

        #endregion

        /// <summary>
        /// Locks the format panel and every task and playback button while converting.
        /// btnStartCombine stays enabled so it can serve as the stop button.
        /// </summary>
        private void EnableCombineState(bool bWorking)
        {
            plTop.Enabled = !bWorking;

            btnAddTask.Enabled = !bWorking;
            btnDeleteTask.Enabled = !bWorking;
            btnSaveTask.Enabled = !bWorking;
            btnSaveTaskAs.Enabled = !bWorking;
            btnOpenTask.Enabled = !bWorking;
            btnNewTask.Enabled = !bWorking;
            btnPlay.Enabled = !bWorking;
            btnPause.Enabled = !bWorking;

            PB1.Visible = bWorking;
            PB3.Visible = bWorking;
        }

        /// <summary>
        /// The button caption holds the state: while it reads as the stop caption, a click only
        /// sets bBreak, and the running chain winds down at its next check.
        /// </summary>
        private void btnStartCombine_Click(object sender, EventArgs e)
        {
            if (lvTask.Items.Count == 0) return;
            if (btnStartCombine.Text == "停止转换")
            {
                bBreak = true;
                return;
            }

            btnStartCombine.Text = "停止转换";

            EnableCombineState(true);
            StopPlay();

            StartLine = 0;
            StartCombine();
        }

        #region 合并过程
        /// <summary>
        /// Resets the row pointer and the stop flag, then starts the chain at row 0. PB1 counts
        /// rows, from 1 up to the number of items.
        /// </summary>
        private void StartCombine()
        {
            PB1.Value = 1;
            PB1.Maximum = lvTask.Items.Count;

            StartLine = 0; bBreak = false;
            ProcessTask(StartLine);
        }

        /// <summary>
        /// Converts one row. The resample step runs synchronously, while the MP3 step returns at
        /// once and continues in _lameShell_Done or _lameShell_Canceled. Each call therefore ends
        /// after starting the encoder.
        /// </summary>
        private void ProcessTask(int line)
        {
            PB1.Value = line + 1;
            lvTask.Items[line].Selected = true;
            // A stop request is honoured here, between files, before any work on this row.
            if (bBreak) { ConvertOver(); return; }
            lbWork.Text = "转wav格式";
            Application.DoEvents();

            AddHis("------------1、重新采样成wav文件");
            ListViewItem li = lvTask.Items[line];
            string AudioPath = li.SubItems[1].Text;

            lbInfo.Text = "转换文件:" + Path.GetFileName(AudioPath);
            Application.DoEvents();
            // The intermediate WAV sits beside the source with .wav appended. For example,
            // C:\m\a.wma gives C:\m\a.wma.wav, which is deleted again once its MP3 is done.
            string AudiosFn = AudioPath + ".wav";

            Resample(AudioPath, AudiosFn);

            lbWork.Text = "转换为MP3";
            string AudiodFn = AudiosFn + ".mp3";
            // With no output folder, or one that does not exist, the MP3 goes beside the source
            // with its extension replaced; a source that is itself an MP3 keeps the name above.
            if (setting.sDir == "" || !Directory.Exists(setting.sDir))
            {
                if (!string.Equals(Path.GetExtension(AudioPath), ".mp3", StringComparison.OrdinalIgnoreCase))
                    AudiodFn = Path.ChangeExtension(AudioPath, ".mp3");
            }
            else
            {
                // With an existing output folder, for example D:\out, source C:\m\a.wma is written
                // to D:\out\a.mp3, whether or not the folder ends in a backslash.
                AudiodFn = setting.sDir;
                if (AudiodFn[AudiodFn.Length - 1] == '\\')
                    AudiodFn = AudiodFn + Path.GetFileNameWithoutExtension(AudioPath) + ".mp3";
                else
                    AudiodFn = AudiodFn + "\\" + Path.GetFileNameWithoutExtension(AudioPath) + ".mp3";
            }

            AddHis("------------2、正在转换为MP3：" + AudiodFn);
            ConvertToMP3(AudiosFn, AudiodFn, 128);
            Application.DoEvents();
        }

        #endregion

        /// <summary>
        /// Appends the sample data of several WAV files into one output file in the order given.
        /// The writer takes the first file's format, and any later file with a different format
        /// throws. Each source is deleted once fully copied. A stop request leaves the current
        /// source in place and still closes the output in the finally block.
        /// </summary>
        public void Concatenate(string outputFile, string[] sourceFiles)
        {
            byte[] buffer = new byte[88200];
            WaveFileWriter waveFileWriter = null;

            try
            {
                PB3.Value = 0; PB3.Maximum = sourceFiles.Length;
                foreach (string inputFile in sourceFiles)
                {
                    PB3.Value += 1;
                    AddHis("正在连接文件 " + inputFile);
                    if (bBreak) break;
                    using (WaveFileReader reader = new WaveFileReader(inputFile))
                    {
                        if (waveFileWriter == null)
                        {
                            // first time in create new Writer
                            waveFileWriter = new WaveFileWriter(outputFile, reader.WaveFormat);
                        }
                        else
                        {
                            // A format mismatch throws before any of that file's data is written;
                            // the finally block still closes the output.
                            if (!reader.WaveFormat.Equals(waveFileWriter.WaveFormat))
                            {
                                throw new InvalidOperationException("不能连接格式不同的波形文件！");
                            }
                        }
                        int read;
                        while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            if (bBreak) break;
                            waveFileWriter.Write(buffer, 0, read);
                        }
                    }
                    if (bBreak) break;
                    // Reached only after the whole file has been copied, because every stop path
                    // breaks out above.
                    File.Delete(inputFile);
                }
            }
            finally
            {
                if (waveFileWriter != null)
                {
                    waveFileWriter.Dispose();
                }
            }
        }

        //重采样为指定的格式
        void Resample(string InputFile, string saveFile)
        {
            // A missing source returns without writing the WAV. Decode or resample errors are
            // caught and only passed to AddHis, so in both cases the encoder is still started on a
            // WAV that may not exist.
            if (!File.Exists(InputFile)) return;
            try
            {
                using (MediaFoundationReader reader = new MediaFoundationReader(InputFile))
                {
                    using (MediaFoundationResampler resampler = new MediaFoundationResampler(reader, CreateOutputFormat()))
                    {
                        AddHis(InputFile + " 源文件格式:" + reader.WaveFormat.ToString());
                        Application.DoEvents();
                        // Pulls the whole resampled stream through to the file before returning,
                        // so the UI thread is busy for the length of this conversion.
                        WaveFileWriter.CreateWaveFile(saveFile, resampler);
                    }
                }
                AddHis("重新采样成wav文件:完成!" + saveFile);
            }
            catch (Exception ex)
            {
                AddHis("重新采样wav文件:失败 " + saveFile + " 原因:" + ex.Message);
            }
        }
        //创建采样输出格式
        WaveFormat CreateOutputFormat()
        {
            // The sample rate is parsed from the combo text, which is one of the numbers in
            // SampleRates.
            int outputSampleRate = int.Parse(cbSampleRates.Text);
            // The index maps to the channel count: the first entry gives 1 channel and the second
            // gives 2.
            int channels = cbChannelCounts.SelectedIndex+1;
            WaveFormat outputFormat;
            // The fourth depth entry, 32 bits, is produced as IEEE float; the others become
            // integer PCM. For example, 44100 with "16" and the second channel entry gives 44100
            // Hz, 16-bit, 2 channels.
            if (cbBitDepths.SelectedIndex == 3) // IEEE Float
            {
                outputFormat = WaveFormat.CreateIeeeFloatWaveFormat(outputSampleRate, channels);
            }
            else
            {
                int outputBitDepth = int.Parse(cbBitDepths.Text);
                outputFormat = new WaveFormat(outputSampleRate, outputBitDepth, channels);
            }
            return outputFormat;
        }

        /// <summary>
        /// Creates a fresh Shell for each file and wires its three events to this form before
        /// Start.
        /// </summary>
        private void ConvertToMP3(string AudiosFn, string AudiodFn, int bps)
        {
            if (PB3 != null) PB3.Value = 0;
            _lameShell = new Shell();
            _lameShell.Done += new eventDone(_lameShell_Done);
            _lameShell.Canceled += new eventCanceled(_lameShell_Canceled);
            _lameShell.Progress += new eventProgress(_lameShell_Progress);
            _lameShell.InFile = AudiosFn;
            _lameShell.OutFile = AudiodFn;
            // The high-quality box chooses a constant 320 kbps preset; otherwise a constant 128
            // kbps preset is used.
            if (setting.chkQuality)
            {
                _lameShell.Options = " --alt-preset cbr 320 ";
            }
            else
            {
                _lameShell.Options = " --alt-preset cbr 128 ";
            }

            _lameShell.Start();
        }

        /// <summary>
        /// The encoder's events can arrive off the UI thread. Each handler re-invokes itself on the
        /// UI thread before touching controls or starting the next file.
        /// </summary>
        private void _lameShell_Done()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new eventDone(_lameShell_Done));
                return;
            }

            AddHis("转换MP3完成：" + _lameShell.OutFile);
            // Removes the intermediate WAV once its MP3 has been written, then moves to the next
            // row.
            File.Delete(_lameShell.InFile);
            DoNextTask();
        }

        /// <summary>
        /// Advances to the next row if there is one; otherwise it finishes the run through
        /// ConvertOver.
        /// </summary>
        private void DoNextTask()
        {
            StartLine = StartLine + 1;
            if (StartLine <= lvTask.Items.Count - 1)
            {
                ProcessTask(StartLine);
                return;
            }
            ConvertOver();
        }

        /// <summary>
        /// A cancelled or failed encode ends the whole run, and the rows after it are not
        /// converted.
        /// </summary>
        private void _lameShell_Canceled()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new eventCanceled(_lameShell_Canceled));
                return;
            }
            lbInfo.Text = "转换MP3被取消或发生错误";
            PB3.Value = 0;
            ConvertOver();
        }

        private void _lameShell_Progress(LameProgress Progress)
        {
            // The stop check runs before marshalling, on whatever thread raised the event, so
            // Cancel is called from there.
            if (bBreak)
            {
                _lameShell.Cancel();
                return;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(new eventProgress(_lameShell_Progress), Progress);
                return;
            }

            // When the total frame count changes, the bar is reset and that report is dropped.
            // This keeps Value from being set above an older Maximum.
            if (PB3.Maximum != Progress.FrameMax)
            {
                PB3.Value = 0; PB3.Maximum = Progress.FrameMax;
                return;
            }
            PB3.Value = Progress.FrameCurrent;
        }

        /// <summary>
        /// Ends a run whether it finished, was stopped or was cancelled. It cancels any encoder,
        /// restores the controls and clears the stop flag. In auto mode it then exits the
        /// application.
        /// </summary>
        private void ConvertOver()
        {
            try
            {
                if (_lameShell != null)
                {
                    // Also called after the last Done, on an encoder that has already finished;
                    // any exception from Cancel is swallowed by the empty catch.
                    _lameShell.Cancel();
                }
                _lameShell = null;
            }
            catch
            {
            }
            finally
            {
                // The success message is skipped when the run was stopped by the user.
                if (bBreak == false) AddHis("任务处理结束! 恭喜！ 双击该面板关闭过程记录");
                EnableCombineState(false);
                bBreak = false;
                this.btnStartCombine.Text = "开始转换";
                if (bAutoClose)
                    System.Windows.Forms.Application.Exit();
            }
        }



        /// <summary>
        /// Returns true if Media Foundation can open the file and report its format; otherwise it
        /// shows the error text and returns false.
        /// </summary>
        bool TryOpenInputFile(string file)
        {
            bool OK = false;
            try
            {
                using (MediaFoundationReader reader = new MediaFoundationReader(file))
                {
                    reader.WaveFormat.ToString();
                    OK = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(String.Format("Not a supported input file ({0})", ex.Message));
            }
            return OK;
        }


        /// <summary>
        /// Pressing Ctrl+Alt+Shift+F1 arms the sequence, F2 keeps it armed, and F3 then sets bReged
        /// and shows a label. Because F2 only keeps the flag set, F1 followed directly by F3 also
        /// works.
        /// </summary>
        private void Form1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && e.Shift && e.Control && e.KeyCode == Keys.F1)
            {
                bOrderOK = true;
                return;
            }
            if (bOrderOK && e.Alt && e.Shift && e.Control && e.KeyCode == Keys.F2)
            {
                bOrderOK = true;
                return;
            }
            if (bOrderOK && e.Alt && e.Shift && e.Control && e.KeyCode == Keys.F3)
            {
                bOrderOK = false; bReged = true;
                lbWork.Text = "临时注册";
                return;
            }
            // Any other key, including a modifier pressed alone, disarms the sequence.
            bOrderOK = false;
        }

        /// <summary>
        /// Plays the source file of the selected row and shows its length. Missing files are
        /// ignored.
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            if (lvTask.SelectedItems.Count == 0) return;
            int i = lvTask.SelectedItems[0].Index;
            ListViewItem li = lvTask.Items[i];
            string AudioPath = li.SubItems[1].Text;
            if (!File.Exists(AudioPath)) return;
            // The previous player and reader are disposed first, so each play starts a new output
            // device and a new decoder.
            if (wavePlayer != null) { wavePlayer.Stop(); wavePlayer.Dispose(); wavePlayer = null; }
            if (wavePlayer == null) CreatePlayer();
            if (reader != null) { reader.Dispose(); reader = null; }
            if (reader == null)
            {
                reader = new MediaFoundationReader(AudioPath);
                wavePlayer.Init(reader);
            }
            wavePlayer.Play();
            // The duration is split into hours, minutes and seconds. For example, 3725 s gives
            // 3725/3600 = 1, (3725/60)%60 = 2 and 3725%60 = 5, shown as 01:02:05.
            int totalseconds = (int)reader.TotalTime.TotalSeconds;
            lbWork.Text = string.Format("时长{0:00}:{1:00}:{2:00}", totalseconds / 3600, (totalseconds / 60) % 60, totalseconds % 60);
        }
        private void CreatePlayer()
        {
            wavePlayer = new WaveOutEvent();
            wavePlayer.PlaybackStopped += WavePlayerOnPlaybackStopped;
        }

        /// <summary>
        /// Reports only playback errors; a normal end or a Stop shows nothing.
        /// </summary>
        private void WavePlayerOnPlaybackStopped(object sender, StoppedEventArgs stoppedEventArgs)
        {
            if (stoppedEventArgs.Exception != null)
                MessageBox.Show(stoppedEventArgs.Exception.Message, "播放文件出错！");
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            StopPlay();
        }

        /// <summary>
        /// Stops the player but keeps the reader open until the next play replaces it.
        /// </summary>
        private void StopPlay()
        {
            if (wavePlayer != null) wavePlayer.Stop();
        }

        /// <summary>
        /// Fills the list with one row per line of the text file, in the encoding
        /// FileCoding.GetType reports. The task file name then switches to the same path with .act,
        /// even when the text file is missing. taskGrid must already exist here.
        /// </summary>
        private void LoadTextFileToGrid(string fn)
        {
            lvTask.Items.Clear();
            if (File.Exists(fn))
            {
                Encoding encoding = FileCoding.GetType(fn);
                StreamReader sr = new StreamReader(fn, encoding);
                String line;
                while ((line = sr.ReadLine()) != null)
                {
                    string[] strS = { "", line };
                    ListViewItem li = new ListViewItem(strS);
                    lvTask.Items.Add(li);
                }
                SetColNumbers(lvTask, 0, 1, 3, '0');
                sr.Close();
                sr.Dispose();
            }

                // For example, ...\autoconvert.txt becomes ...\autoconvert.act, which is where a
                // later save will write.
                taskfile = Path.ChangeExtension(fn, ".act");
                lbTask.Text = Path.GetFileName(taskfile);
                taskGrid.FileName = taskfile;
        }

        /// <summary>
        /// In auto mode, conversion starts only once the form is visible, with the same steps as a
        /// click on the start button.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            if (bAutoClose)
            {
                btnStartCombine.Text = "停止转换";
                EnableCombineState(true);
                StopPlay();

                StartLine = 0;
                StartCombine();
            }
        }

        /// <summary>
        /// Every edit is stored at once; whether the folder exists is checked only when each MP3
        /// name is built.
        /// </summary>
        private void txtDir_TextChanged(object sender, EventArgs e)
        {
            setting.sDir = txtDir.Text;
        }

        /// <summary>
        /// Saves the settings file on every change of the box, including the change InitPara makes
        /// when it restores the saved value.
        /// </summary>
        private void chkQuality_CheckedChanged(object sender, EventArgs e)
        {
            setting.chkQuality = chkQuality.Checked;
            setting.Save();
        }

    }
}
