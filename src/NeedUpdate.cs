using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;

namespace DorvaNo
{
	public class NeedUpdate : Form
	{
		internal IContainer Components;
		internal Label MessageLabel;
		internal Panel TopPanel;
		internal Panel BottomPanel;
		internal Panel ContentPanel;
		internal Panel ButtonsPanel;
		internal Panel IconPanel;
		internal Panel BorderPanel;
		internal PictureBox IconPictureBox;
		internal PictureBox LogoPictureBox;
		internal PictureBox ArrowPictureBox;
		internal Button UpdateButton;
		internal Label VersionLabel;
		internal Label ChangesLabel;
		internal PictureBox BannerPictureBox;
		internal ProgressBar DownloadProgressBar;
		internal BackgroundWorker DownloadWorker;
		/// <summary>
		/// This field hides Form.ParentForm; code reached through a Form or Control reference reads
		/// the inherited property instead.
		/// </summary>
		internal MainForm ParentForm;
		internal string LatestVersion;
		internal string DownloadUrl;
		public NeedUpdate()
		{
			MessageLabel = new Label { Text = "A new version is available.", Bounds = new Rectangle(10, 10, 260, 20) };
			VersionLabel = new Label { Bounds = new Rectangle(10, 35, 260, 20) };
			ChangesLabel = new Label { Bounds = new Rectangle(10, 60, 260, 70) };
			DownloadProgressBar = new ProgressBar { Bounds = new Rectangle(10, 135, 260, 20) };
			UpdateButton = new Button { Text = "Update", Bounds = new Rectangle(10, 165, 80, 25) };
			DownloadWorker = new BackgroundWorker { WorkerReportsProgress = true };
			Controls.AddRange(new Control[] { MessageLabel, VersionLabel, ChangesLabel, DownloadProgressBar, UpdateButton });
			Load += (sender, e) => VersionLabel.Text = LatestVersion;
			UpdateButton.Click += (sender, e) =>
			{
				UpdateButton.Enabled = false;
				DownloadWorker.RunWorkerAsync(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ParentForm.ProgName + "-" + LatestVersion + ".exe"));
			};
			DownloadWorker.DoWork += (sender, e) =>
			{
				var client = new WebClient();
				client.DownloadProgressChanged += (source, progress) => DownloadWorker.ReportProgress(progress.ProgressPercentage);
				client.DownloadFileTaskAsync(DownloadUrl, (string)e.Argument).GetAwaiter().GetResult();
				e.Result = e.Argument;
			};
			DownloadWorker.ProgressChanged += (sender, e) => DownloadProgressBar.Value = e.ProgressPercentage;
			DownloadWorker.RunWorkerCompleted += (sender, e) =>
			{
				MessageLabel.Text = e.Error == null ? "Saved to " + e.Result : e.Error.Message;
				UpdateButton.Enabled = e.Error != null;
			};
		}
	}
}
