using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DorvaNo
{
	public class MainFormTests
	{
		static readonly string Served = new Uri(AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/").AbsoluteUri;
		static readonly string Missing = new Uri(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + "/").AbsoluteUri;
		static MainForm Install(string folder, params string[] serverUrls)
		{
			SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
			var form = new MainForm { ServerUrls = serverUrls };
			form.Show();
			form.OutputPathBox.Text = folder;
			form.StartButton.PerformClick();
			while (form.IsRunning)
			{
				Application.DoEvents();
			}
			return form;
		}
		[Fact]
		public void InstallsTheArchiveAndBacksUpTheReplacedFile()
		{
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			File.WriteAllText(Path.Combine(folder, "readme.txt"), "old");
			var form = Install(folder, Missing, Served);
			Assert.Equal("Installed by the patch.\n", File.ReadAllText(Path.Combine(folder, "readme.txt")));
			Assert.Equal("Notes of the new version, notes of the new version.\n", File.ReadAllText(Path.Combine(folder, "data", "notes.txt")));
			Assert.Equal("old", File.ReadAllText(Path.Combine(folder, "backup", "readme.txt")));
		}
		[Fact]
		public void RefusesAMissingFolderAndFailsWithoutServers()
		{
			string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			var form = Install(folder, Served);
			Assert.StartsWith("No such folder", form.StatusLabel.Text);
			Assert.Null(form.CurrentUrl);
			Assert.False(Directory.Exists(folder));
			Assert.Equal("Download failed", Install(Path.GetTempPath(), Missing).StatusLabel.Text);
		}
		[Fact]
		public void CloseButtonClosesTheWindow()
		{
			var form = new MainForm();
			form.Show();
			form.CloseButton.PerformClick();
			Assert.True(form.IsDisposed);
		}
	}
}
