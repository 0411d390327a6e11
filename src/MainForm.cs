using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace DorvaNo
{
	public class MainForm : Form
	{
		/// <summary>
		/// Win32 values: 161 is 0xA1, WM_NCLBUTTONDOWN, and 2 is HTCAPTION, the hit-test code for a
		/// window's title bar.
		/// </summary>
		public const int HTCAPTION = 2;
		public const int WM_NCLBUTTONDOWN = 161;
		public string ProgName;
		internal TextBox OutputPathBox;
		internal Label StatusLabel;
		internal Label TitleLabel;
		internal Label VersionLabel;
		internal bool IsDownloading;
		internal bool IsCancelled;
		internal string SavePath;
		internal Button StartButton;
		/// <summary>
		/// This field hides Form.CancelButton; code reached through a Form reference sees the
		/// inherited property, not this button.
		/// </summary>
		internal Button CancelButton;
		internal Label ProgressLabel;
		internal ComboBox LanguageComboBox;
		internal Label LanguageLabel;
		internal Button BrowseButton;
		internal RichTextBox LogTextBox;
		internal Button CloseButton;
		internal Label HintLabel;
		internal bool IsPatched;
		internal string GamePath;
		internal string[] ServerUrls;
		internal string ServerUrl;
		internal bool IsRunning;
		internal int RetryCount;
		internal int ProgressValue;
		internal int TotalCount;
		internal int CompletedCount;
		internal string CurrentFile;
		internal string CurrentUrl;
		internal ArchiveExtractor Archive;
		internal string TempPath;
		internal string BackupPath;
		internal Point DragOffset;
		internal bool IsDragging;
		internal bool IsFormLocked;
		internal Size BaseSize;
		internal Label ErrorLabel;
		internal Panel TitleBarPanel;
		internal Label CaptionLabel;
		internal PictureBox LogoPictureBox;
		internal PictureBox BannerPictureBox;
		internal Panel ContentPanel;
		internal Label SubtitleLabel;
		internal Panel NavigationPanel;
		internal Panel FooterPanel;
		internal PictureBox MinimizeIcon;
		internal PictureBox CloseIcon;
		internal PictureBox HelpIcon;
		internal System.ComponentModel.IContainer Components;
		internal PictureBox BackgroundPictureBox;
		internal Panel ProgressPanel;
		internal Panel ButtonPanel;
		internal Panel SidebarPanel;
		internal Panel HeaderPanel;
		internal Panel DetailsPanel;
		internal TextBox InstallPathTextBox;
		internal Button InstallButton;
		internal GroupBox OptionsGroup;
		internal PictureBox PreviewPictureBox;
		internal Label DescriptionLabel;
		internal Label SizeLabel;
		internal TextBox NameTextBox;
		internal TextBox KeyTextBox;
		internal CheckBox AutoUpdateCheckBox;
		internal Button ValidateButton;
		internal TextBox TokenTextBox;
		internal Panel OptionsPanel;
		internal CheckBox CreateShortcutCheckBox;
		internal Label NoteLabel;
		internal Label WarningLabel;
		internal TextBox ProxyTextBox;
		internal Label FooterLabel;
		public MainForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ClientSize = new Size(480, 300);
			ProgName = Application.ProductName;
			TitleBarPanel = new Panel { Dock = DockStyle.Top, Height = 30, BackColor = Color.LightSteelBlue };
			CaptionLabel = new Label { Text = ProgName, Location = new Point(8, 8), AutoSize = true };
			CloseButton = new Button { Text = "X", Dock = DockStyle.Right, Width = 30 };
			OutputPathBox = new TextBox { Bounds = new Rectangle(10, 40, 370, 25) };
			BrowseButton = new Button { Text = "Browse...", Bounds = new Rectangle(390, 38, 80, 25) };
			StartButton = new Button { Text = "Start", Bounds = new Rectangle(10, 70, 80, 25) };
			CancelButton = new Button { Text = "Cancel", Bounds = new Rectangle(100, 70, 80, 25), Enabled = false };
			ProgressLabel = new Label { Bounds = new Rectangle(200, 75, 270, 20) };
			StatusLabel = new Label { Bounds = new Rectangle(10, 100, 460, 20) };
			LogTextBox = new RichTextBox { Bounds = new Rectangle(10, 125, 460, 165) };
			TitleBarPanel.Controls.AddRange(new Control[] { CaptionLabel, CloseButton });
			Controls.AddRange(new Control[] { TitleBarPanel, OutputPathBox, BrowseButton, StartButton, CancelButton, ProgressLabel, StatusLabel, LogTextBox });
			TitleBarPanel.MouseDown += TitleBar_MouseDown;
			CaptionLabel.MouseDown += TitleBar_MouseDown;
			CloseButton.Click += (sender, e) => Close();
			BrowseButton.Click += (sender, e) =>
			{
				using (var dialog = new FolderBrowserDialog())
				{
					if (dialog.ShowDialog() == DialogResult.OK)
					{
						OutputPathBox.Text = dialog.SelectedPath;
					}
				}
			};
			StartButton.Click += StartButton_Click;
			CancelButton.Click += (sender, e) => IsCancelled = true;
			Shown += async (sender, e) =>
			{
				string path = Path.GetTempFileName();
				if (await Download("version.txt", path))
				{
					string[] lines = File.ReadAllLines(path);
					if (new Version(lines[0]) > GetType().Assembly.GetName().Version)
					{
						var notice = new NeedUpdate { ParentForm = this, LatestVersion = lines[0], DownloadUrl = lines[1] };
						notice.ChangesLabel.Text = string.Join("\n", lines, 2, lines.Length - 2);
						notice.ShowDialog(this);
					}
				}
			};
		}
		internal void TitleBar_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				ReleaseCapture();
				SendMessageA(Handle, WM_NCLBUTTONDOWN, HTCAPTION, 0);
			}
		}
		internal async Task<bool> Download(string name, string path)
		{
			for (RetryCount = 0; RetryCount < 3; RetryCount++)
			{
				foreach (string url in ServerUrls)
				{
					CurrentUrl = url + name;
					try
					{
						await new WebClient().DownloadFileTaskAsync(CurrentUrl, path);
						ServerUrl = url;
						return true;
					}
					catch (Exception ex)
					{
						LogTextBox.AppendText(CurrentUrl + ": " + ex.Message + "\n");
					}
				}
			}
			return false;
		}
		internal async void StartButton_Click(object sender, EventArgs e)
		{
			GamePath = OutputPathBox.Text;
			if (!Directory.Exists(GamePath))
			{
				StatusLabel.Text = "No such folder: " + GamePath;
				return;
			}
			IsRunning = true;
			IsCancelled = false;
			StartButton.Enabled = !IsRunning;
			CancelButton.Enabled = IsRunning;
			TempPath = Path.Combine(Path.GetTempPath(), "patch.zip");
			if (await Download("patch.zip", TempPath))
			{
				BackupPath = Path.Combine(GamePath, "backup");
				using (var file = File.OpenRead(TempPath))
				{
					Archive = new ArchiveExtractor(file);
					TotalCount = Archive.Entries.Count;
					CompletedCount = 0;
					foreach (var entry in Archive.Entries)
					{
						if (IsCancelled)
						{
							break;
						}
						CurrentFile = entry.Name;
						string target = Path.Combine(GamePath, CurrentFile);
						Directory.CreateDirectory(Path.GetDirectoryName(target));
						if (!CurrentFile.EndsWith("/"))
						{
							if (File.Exists(target))
							{
								string backup = Path.Combine(BackupPath, CurrentFile);
								Directory.CreateDirectory(Path.GetDirectoryName(backup));
								File.Copy(target, backup, true);
							}
							using (var output = File.Create(target))
							{
								await Task.Run(() => entry.Data.CopyTo(output));
							}
						}
						CompletedCount++;
						LogTextBox.AppendText(CurrentFile + "\n");
						ProgressLabel.Text = CompletedCount + " / " + TotalCount;
					}
				}
				IsPatched = CompletedCount == TotalCount;
				StatusLabel.Text = IsPatched ? "Done" : "Cancelled";
			}
			else
			{
				StatusLabel.Text = "Download failed";
			}
			IsRunning = false;
			StartButton.Enabled = !IsRunning;
			CancelButton.Enabled = IsRunning;
		}
		/// <summary>
		/// Sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows start moving the window as if its
		/// title bar were pressed; the mouse capture has to be released first.
		/// </summary>
		[DllImport("user32", EntryPoint = "SendMessageA")]
		public static extern void SendMessageA(IntPtr hWnd, int wMsg, int wParam, int lParam);
		/// <summary>
		/// Frees the mouse capture held by the control under the cursor.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.None, EntryPoint = "ReleaseCapture")]
		public static extern void ReleaseCapture();
	}
}
