/*
 * Checks the recent-file menu through the main window, covering entries numbered newest first and
 * persistence across a restart. It also covers dropping a missing file when it is picked, and
 * trimming or clearing the list from either entry point to the options dialog.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrataNix.Properties;
using Xunit;

namespace DrataNix.Tests
{
    /// <summary>
    /// File > Recent File, kept between runs, and its options.
    /// </summary>
    public class RecentFileTests : GuiTest
    {
        /// <summary>
        /// Returns the item texts in menu order, each being "&amp;" plus its number, a space and
        /// the path.
        /// </summary>
        private string[] Recent()
        {
            return Field<ToolStripMenuItem>(main, "recentFileToolStripMenuItem").DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
        }

        private void ClickRecent(int number)
        {
            // The number is the zero-based menu position, so 0 is the newest entry.
            Field<ToolStripMenuItem>(main, "recentFileToolStripMenuItem").DropDownItems[number].PerformClick();
        }

        [Fact]
        public void SavedFilesAreListedKeptOverARestartAndReopenedOrDropped()
        {
            Settings.Default.StartupForm = "None";
            StartMain();
            // Emptying the list first keeps entries from earlier runs out of the exact
            // comparisons.
            main.mruMenu.RemoveAll();
            string kept = Path.Combine(tempDir, "kept.mdg"), gone = Path.Combine(tempDir, "gone.mdg");
            // gone is saved first and kept second, so kept becomes entry 1.
            foreach (string path in new[] { gone, kept })
            {
                Click("tsBtnNew");
                AnswerFile(path);
                Click("saveActiveFormAsToolStripMenuItem");
                main.ActiveMdiChild.Close();
            }
            Assert.Equal(new[] { "&1 " + kept, "&2 " + gone }, Recent());
            Click("exitToolStripMenuItem");

            File.Delete(gone);
            StartMain();
            // The list returns from the restart unchanged, and the deleted file stays listed until
            // it is picked.
            Assert.Equal(new[] { "&1 " + kept, "&2 " + gone }, Recent());
            // The answer is queued before the click, since picking the missing file shows a
            // message, after which its entry is removed.
            AnswerMessage(DialogResult.OK);
            ClickRecent(1);
            Assert.Equal(new[] { "&1 " + kept }, Recent());
            ClickRecent(0);
            // Opening kept twice leaves one entry and a single child window.
            ClickRecent(0);
            Assert.Equal(new[] { "&1 " + kept }, Recent());
            Assert.Equal(kept, ((FormMbDataGroup)Assert.Single(main.MdiChildren)).FilePath);
        }

        [Fact]
        public void SetOptionsTrimsToMaxEntriesAndClearsTheList()
        {
            Settings.Default.MaxMruEntries = 8;
            StartMain();
            for (int i = 0; i < 6; i++)
            {
                main.mruMenu.AddFile("/tmp/f" + i + ".mdg");
            }
            Answer<FormOptions>(dlg =>
            {
                dlg.maxMruEntries.Value = 4;
                dlg.DialogResult = DialogResult.OK;
            });
            Click("globalOptionsToolStripMenuItem");
            // Lowering the limit from 8 to 4 drops the two oldest of the six files, f0 and f1.
            Assert.Equal(new[] { "&1 /tmp/f5.mdg", "&2 /tmp/f4.mdg", "&3 /tmp/f3.mdg", "&4 /tmp/f2.mdg" }, Recent());

            Answer<FormOptions>(dlg =>
            {
                // Yes is queued before the clear button is clicked, to confirm the clearing, and
                // the list stays empty even though the dialog is then cancelled.
                AnswerMessage(DialogResult.Yes);
                Field<Button>(dlg, "btnClearMruList").PerformClick();
                dlg.DialogResult = DialogResult.Cancel;
            });
            Click("tsBtnGlobalOptions");
            Assert.Empty(Recent());
        }
    }
}
