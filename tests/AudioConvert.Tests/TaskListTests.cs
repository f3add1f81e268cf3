/*
 * Drives the task list of the main form through its own handlers, which are called by name, and
 * checks the rows, the numbering column, the status bar and the files that are written. Each test
 * fills the list first, by loading paths or opening a task file, and where a file dialog opens, a
 * canned answer is set before the click. The helpers Enter and Drop build drag event arguments so
 * that drag and drop can be checked without a mouse.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace AudioConvert.Tests
{
    public class TaskListTests : FormTest
    {
        /// <summary>
        /// The two status bar labels are read through Text, so the assertions compare only the
        /// message or the task name.
        /// </summary>
        string Status => Control<ToolStripStatusLabel>("lbInfo").Text;
        string TaskName => Control<ToolStripStatusLabel>("lbTask").Text;

        [Fact]
        public void NewTaskIsTheEmptyDefaultTask()
        {
            LoadList("/x/a.mp3");
            Click("btnNewTask_Click");
            Assert.Empty(Rows.Items);
            Assert.Equal("新转换任务.act", TaskName);
        }

        [Fact]
        public void AddAppendsTheChosenFilesAndNumbersThem()
        {
            LoadList("/x/a.mp3");
            // The two new files are written empty inside the test folder, so the names the dialog
            // returns point at files that exist.
            string b = Path.Combine(dir, "b.wav"), c = Path.Combine(dir, "c.mp3");
            File.WriteAllText(b, "");
            File.WriteAllText(c, "");
            // The answer quotes each path and separates them with a space, so a single reply
            // selects both files.
            AnswerFileDialog("\"" + b + "\" \"" + c + "\"");
            Click("btnAddTask_Click");
            Assert.Equal(new[] { "001", "002", "003" }, Column(0));
            Assert.Equal(new[] { "/x/a.mp3", b, c }, Column(1));
        }

        [Fact]
        public void DeleteRenumbersAndSelectsTheNextRow()
        {
            LoadList("/x/a.mp3", "/x/b.mp3", "/x/c.mp3");
            Rows.Items[1].Selected = true;
            Click("btnDeleteTask_Click");
            Assert.Equal(new[] { "001", "002" }, Column(0));
            Assert.Equal(new[] { "/x/a.mp3", "/x/c.mp3" }, Column(1));
            // After the middle row is deleted, c moves up to index 1, and that row is the one that
            // must now be selected.
            Assert.True(Rows.Items[1].Selected);
        }

        [Fact]
        public void DragMovesARowUpOrDownAndRenumbers()
        {
            LoadList("/x/a.mp3", "/x/b.mp3", "/x/c.mp3");
            // c is dropped before a, which gives c, a, b. It is then dropped after the row at
            // index 2, b, which brings back a, b, c with the moved row selected at the end.
            Drop(Rows.Items[2], 0, false);
            Assert.Equal(new[] { "/x/c.mp3", "/x/a.mp3", "/x/b.mp3" }, Column(1));
            Assert.Equal(new[] { "001", "002", "003" }, Column(0));

            Drop(Rows.Items[0], 2, true);
            Assert.Equal(new[] { "/x/a.mp3", "/x/b.mp3", "/x/c.mp3" }, Column(1));
            Assert.True(Rows.Items[2].Selected);
        }

        [Fact]
        public void OnlyRowsOfTheListCanBeDropped()
        {
            LoadList("/x/a.mp3");
            // Only a data object that holds a ListViewItem gets Move. A file drop from outside
            // gets None.
            Assert.Equal(DragDropEffects.Move, Enter(new DataObject(Rows.Items[0])));
            Assert.Equal(DragDropEffects.None, Enter(new DataObject(DataFormats.FileDrop, new[] { "/x/b.mp3" })));
        }

        DragDropEffects Enter(DataObject data)
        {
            DragEventArgs e = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Move, DragDropEffects.None);
            Call(form, "lvTask_DragEnter", Rows, e);
            return e.Effect;
        }

        void Drop(ListViewItem item, int target, bool after)
        {
            // The target of a drop is set on the insertion mark and not in the event arguments, so
            // the handler must read its place from the mark.
            Rows.InsertionMark.Index = target;
            Rows.InsertionMark.AppearsAfterItem = after;
            Call(form, "lvTask_DragDrop", Rows, new DragEventArgs(new DataObject(item), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move));
        }

        [Fact]
        public void SaveWritesTheTaskAndItsTextFileOrSaysItFailed()
        {
            string task = Path.Combine(dir, "x.act");
            File.WriteAllLines(task, new[] { "001\t/x/a.mp3", "002\t/x/b.mp3" });
            Set(form, "taskfile", task);
            Call(form, "OpenTask");
            Rows.Items[0].Selected = true;
            Click("btnDeleteTask_Click");
            Click("btnSaveTask_Click");
            Assert.Contains("保存任务表成功！x.act", Status);
            // Deleting the first of two rows renumbers b as 001 in the task file. The matching
            // .txt file keeps only the path and drops the number.
            Assert.Equal(new[] { "001\t/x/b.mp3" }, File.ReadAllLines(task));
            Assert.Equal(new[] { "/x/b.mp3" }, File.ReadAllLines(Path.ChangeExtension(task, ".txt")));

            // The folder named gone is never created, so saving there fails and the status names
            // the file.
            Set(form, "taskfile", Path.Combine(dir, "gone", "y.act"));
            Call(form, "OpenTask");
            Click("btnSaveTask_Click");
            Assert.Contains("保存任务表失败！y.act", Status);
        }

        [Fact]
        public void SaveAsWritesTheNamedTaskAndItsTextFile()
        {
            LoadList("/x/a.mp3");
            AnswerFileDialog(Path.Combine(dir, "named"));
            Click("btnSaveTaskAs_Click");
            Assert.Equal("named.act", TaskName);
            Assert.Equal(new[] { "001\t/x/a.mp3" }, File.ReadAllLines(Path.Combine(dir, "named.act")));
            Assert.Equal(new[] { "/x/a.mp3" }, File.ReadAllLines(Path.Combine(dir, "named.txt")));
        }

        [Fact]
        public void OpenListsTheTaskNumberedAndRemembersIt()
        {
            string task = Path.Combine(dir, "x.act");
            File.WriteAllLines(task, new[] { "001\t/x/a.mp3", "002\t/x/b.mp3" });
            AnswerFileDialog(task);
            Click("btnOpenTask_Click");
            Assert.Equal(new[] { "/x/a.mp3", "/x/b.mp3" }, Column(1));
            Assert.Equal(new[] { "001", "002" }, Column(0));
            // Opening a task also stores its path in the setting object.
            Assert.Equal(task, Get<Setting>(form, "setting").sLastTaskFile);
        }

        [Fact]
        public void TextListsLoadAlikeWithAndWithoutByteOrderMark()
        {
            string[] paths = { "/音频/第一.mp3", "/音频/第二.wav" };
            string list = Path.Combine(dir, "list.txt");
            foreach (bool mark in new[] { true, false })
            {
                // UTF8Encoding(true) writes a byte order mark and false writes none. The same
                // paths must load either way.
                File.WriteAllLines(list, paths, new UTF8Encoding(mark));
                Call(form, "LoadTextFileToGrid", list);
                Assert.Equal(paths, Column(1));
            }
        }

        [Fact]
        public void FileCodingTellsUtf16AndTheDefaultCodePage()
        {
            string file = Path.Combine(dir, "list.txt");
            File.WriteAllText(file, "/音频/第一.mp3", Encoding.Unicode);
            Assert.Equal(Encoding.Unicode, FileCoding.GetType(file));
            File.WriteAllText(file, "/音频/第一.mp3", Encoding.BigEndianUnicode);
            Assert.Equal(Encoding.BigEndianUnicode, FileCoding.GetType(file));
            // These bytes have no byte order mark, so the file falls back to the default code
            // page.
            File.WriteAllBytes(file, new byte[] { 0x2F, 0xD2, 0xF4, 0xC6, 0xB5 });
            Assert.Equal(Encoding.Default, FileCoding.GetType(file));
        }
    }
}
