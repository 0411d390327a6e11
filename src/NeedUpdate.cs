using System.ComponentModel;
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
	}
}
