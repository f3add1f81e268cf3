using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AudioConvert
{
    /// <summary>
    /// Binds a ListView to a task file (.act): one row a line, cells separated by a tab, UTF-8.
    /// </summary>
    public class myGrid
    {
        ListView listView;

        public string FileName { get; set; }

        public myGrid(string fileName, ListView listView, string[] title, float[] titlewidth, float charWidth)
        {
            this.listView = listView;
            FileName = fileName;
            listView.Columns.Clear();
            for (int i = 0; i < title.Length; i++)
                listView.Columns.Add(title[i], (int)(titlewidth[i] * charWidth));

            listView.Items.Clear();
            if (!File.Exists(fileName)) return;
            foreach (string line in File.ReadAllLines(fileName, Encoding.UTF8))
                listView.Items.Add(new ListViewItem(line.Split('\t')));
        }

        public bool SaveGrid()
        {
            return SaveGrid(FileName);
        }

        public bool SaveGrid(string path)
        {
            List<string> lines = new List<string>();
            foreach (ListViewItem item in listView.Items)
            {
                string[] cells = new string[item.SubItems.Count];
                for (int i = 0; i < cells.Length; i++) cells[i] = item.SubItems[i].Text;
                lines.Add(string.Join("\t", cells));
            }
            if (!WriteLines(path, lines)) return false;
            FileName = path;
            return true;
        }

        /// <summary>
        /// Writes column col of every row, one a line, into the text file of the same name.
        /// </summary>
        public bool SaveGridToTextFile(int col)
        {
            List<string> lines = new List<string>();
            foreach (ListViewItem item in listView.Items)
                lines.Add(item.SubItems[col].Text);
            return WriteLines(Path.ChangeExtension(FileName, ".txt"), lines);
        }

        static bool WriteLines(string path, List<string> lines)
        {
            try
            {
                File.WriteAllLines(path, lines, Encoding.UTF8);
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }
    }
}
