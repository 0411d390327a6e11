/*
 * Drives MainForm through its exposed controls and properties. Install sets the server list and
 * target folder, clicks Start and pumps messages until IsRunning clears; the tests then check the
 * status text, the installed files and the backup. Notice writes a version.txt holding a version,
 * its own file URI and change lines, then makes that folder the only server. A timer looks for an
 * open NeedUpdate window, clicks Update and closes the window once its worker is idle.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DorvaNo
{
	public class MainFormTests
	{
		/// <summary>
		/// Served is the test output folder as a file URI with a trailing slash; the tests expect
		/// downloads from Missing to fail.
		/// </summary>
		static readonly string Served = new Uri(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/").AbsoluteUri;
		static readonly string Missing = new Uri(Path.GetTempPath() + "missing/").AbsoluteUri;
		static string Folder()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName + "/";
		}
		static MainForm Install(string folder, params string[] serverUrls)
		{
			var form = new MainForm { ServerUrls = serverUrls };
			form.Show();
			form.OutputPathBox.Text = folder;
			form.StartButton.PerformClick();
			// DoEvents lets queued UI messages run on this thread while the loop waits for the
			// install to end.
			while (form.IsRunning)
			{
				Application.DoEvents();
			}
			return form;
		}
		[Fact]
		public void InstallsTheArchiveBacksUpTheReplacedFileAndCloses()
		{
			string folder = Folder();
			File.WriteAllText(folder + "readme.txt", "old");
			// Missing comes first, so success here shows the form falls through to Served.
			var form = Install(folder, Missing, Served);
			Assert.Equal("Done", form.StatusLabel.Text);
			Assert.Equal("Installed by the patch.\n", File.ReadAllText(folder + "readme.txt"));
			Assert.True(File.Exists(folder + "data/notes.txt"));
			Assert.Equal("old", File.ReadAllText(folder + "backup/readme.txt"));
			form.CloseButton.PerformClick();
			Assert.True(form.IsDisposed);
		}
		[Fact]
		public void RefusesAMissingFolderAndFailsWithoutServers()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			var form = Install(folder, Served);
			Assert.StartsWith("No such folder", form.StatusLabel.Text);
			Assert.Null(form.TempPath);
			Assert.False(Directory.Exists(folder));
			Assert.Equal("Download failed", Install(Path.GetTempPath(), Missing).StatusLabel.Text);
		}
		static NeedUpdate Notice(string version)
		{
			string folder = Folder();
			File.WriteAllText(folder + "version.txt", version + "\n" + new Uri(folder + "version.txt").AbsoluteUri + "\nFaster\nSmaller");
			NeedUpdate notice = null;
			// Ticks every 100 ms, but only while the loop below pumps messages.
			var timer = new Timer { Interval = 100, Enabled = true };
			timer.Tick += (sender, e) =>
			{
				notice = Application.OpenForms.OfType<NeedUpdate>().FirstOrDefault();
				notice?.UpdateButton.PerformClick();
				if (notice?.DownloadWorker.IsBusy == false)
				{
					notice.Close();
				}
			};
			var form = new MainForm { ServerUrls = new[] { new Uri(folder).AbsoluteUri } };
			form.Show();
			while (form.ServerUrl == null)
			{
				Application.DoEvents();
			}
			timer.Dispose();
			return notice;
		}
		[Fact]
		public void OpensTheNoticeForAHigherVersionOnlyAndDownloadsTheUpdate()
		{
			// The running assembly's own version opens no notice.
			Assert.Null(Notice(typeof(MainForm).Assembly.GetName().Version.ToString()));
			var notice = Notice("99.0");
			Assert.Equal("99.0", notice.VersionLabel.Text);
			Assert.Equal("Faster\nSmaller", notice.ChangesLabel.Text);
			// The downloaded exe starts with "99.0\n" because the URI written into version.txt
			// points back at that same file.
			Assert.StartsWith("99.0\n", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, notice.ParentForm.ProgName + "-99.0.exe")));
		}
	}
}
