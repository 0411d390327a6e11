using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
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
		/// <summary>
		/// Sending WM_NCLBUTTONDOWN with HTCAPTION makes Windows start moving the window as if its
		/// title bar were pressed; the mouse capture has to be released first.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[DllImport("user32", EntryPoint = "SendMessageA")]
		public static extern void SendMessageA(IntPtr hWnd, int wMsg, int wParam, int lParam);
		/// <summary>
		/// Frees the mouse capture held by the control under the cursor.
		/// </summary>
		[DllImport("user32", CharSet = CharSet.None, EntryPoint = "ReleaseCapture")]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static extern void ReleaseCapture();
	}
}
