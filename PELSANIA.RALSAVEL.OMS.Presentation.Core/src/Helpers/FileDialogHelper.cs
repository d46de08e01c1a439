/*
 * Shows open, save and folder dialogs and returns the chosen paths, optionally reading or writing
 * file contents. One instance lives in a nested class's static field and is exposed through
 * Instance. Open and save calls pick Windows Forms or WPF dialogs from useWindowsForms. All
 * SaveFile overloads pass through the private SaveFile, which first rewrites the default file name
 * in OnBeforeSaveFile. That rewrite depends on saveFileExecutedAtLeastOnce, which the first save
 * sets.
 */
namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
	using System.IO;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.XtraPrinting;
	using PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching;
	using PELSANIA.RALSAVEL.OMS.Common.Helpers;

	public class FileDialogHelper : PELSANIA.RALSAVEL.OMS.Common.Helpers.IFileDialogHelper
	{
		#region FileDialogHelperSingleton

		private class FileDialogHelperSingletonChild
		{
			internal static readonly FileDialogHelper ParentSingletonInstance = new FileDialogHelper();

			private FileDialogHelperSingletonChild() { }
		}

		public static FileDialogHelper Instance
		{
			get
			{
				return FileDialogHelperSingletonChild.ParentSingletonInstance;
			}
		}

		#endregion

		private readonly string defaultOpenFileDialogFilter = "Wszystkie pliki (*.*)|*.*";
		private readonly string defaultSaveFileDialogFilter = "Dowolny plik (*.*)|*.*";
		/// <summary>
		/// Read once when the singleton is built, so later changes to the option do not switch
		/// dialog types.
		/// </summary>
		private readonly bool useWindowsForms = PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching.AdvancedOption.UseWindowsFormsFileDialogs;
		/// <summary>
		/// UTF-8 without a byte order mark, passed to FileHelper when a chosen file is read.
		/// </summary>
		private readonly System.Text.Encoding defaultEncodingForTryGetFileContentEncodedString = new System.Text.UTF8Encoding(false);
		/// <summary>
		/// Volatile, so the value written in OnBeforeSaveFile is seen by reads through
		/// SaveFileExecutedAtLeastOnce on other threads.
		/// </summary>
		private volatile bool saveFileExecutedAtLeastOnce = false;

		private FileDialogHelper()
		{
		}

		/// <summary>
		/// canceled is true whenever no path comes back, and the result is then null; otherwise the
		/// chosen file is read into a string.
		/// </summary>
		public string TryGetFileContentEncodedString(string fileDialogFilter, out bool canceled)
		{
			string result = null;
			string filePath = GetFilePath(fileDialogFilter);
			canceled = string.IsNullOrEmpty(filePath);
			if (!canceled)
			{
				System.Text.Encoding encoding = null;
				result = PELSANIA.RALSAVEL.OMS.Common.Helpers.FileHelper.GetFileContentEncodedString(filePath, false, defaultEncodingForTryGetFileContentEncodedString, true, null, true, out encoding);
			}
			return result;
		}

		public string GetDirectoryPath()
		{
			return this.GetDirectoryPath(@"Wybierz folder", null);
		}

		/// <summary>
		/// The initial folder is applied only if it exists, and the method returns null unless the
		/// user confirms with OK.
		/// </summary>
		public string GetDirectoryPath(string folderBrowserDialogDescription, string initDirectoryPath)
		{
			FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
			folderBrowserDialog.Description = folderBrowserDialogDescription;
			folderBrowserDialog.ShowNewFolderButton = false;
			if (!string.IsNullOrEmpty(initDirectoryPath) && Directory.Exists(initDirectoryPath))
			{
				folderBrowserDialog.SelectedPath = initDirectoryPath;
			}
			string resultDirectoryPath = null;
			if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
			{
				resultDirectoryPath = folderBrowserDialog.SelectedPath;
			}
			return resultDirectoryPath;
		}

		public FileInfo GetFileInfoFromFilePath(string filePath)
		{
			return string.IsNullOrEmpty(filePath) ? null : new FileInfo(filePath);
		}

		public FileInfo GetFileInfo(string fileDialogFilter)
		{
			return this.GetFileInfoFromFilePath(this.GetFilePath(fileDialogFilter));
		}

		/// <summary>
		/// Always single selection: returns the one chosen path, or null on cancel.
		/// </summary>
		public string GetFilePath(string fileDialogFilter)
		{
			string[] filePaths = this.GetFilePaths(fileDialogFilter, false);
			return filePaths != null ? filePaths.FirstOrDefault() : null;
		}

		public string[] GetFilePaths(string fileDialogFilter, bool multiselect)
		{
			return useWindowsForms ? GetFilePaths_WindowsForms(fileDialogFilter, multiselect) : GetFilePaths_WPF(fileDialogFilter, multiselect);
		}

		/// <summary>
		/// Returns null on cancel; a single selection is wrapped in a one-element array so callers
		/// get the same shape as with multiselect.
		/// </summary>
		private string[] GetFilePaths_WindowsForms(string fileDialogFilter, bool multiselect)
		{
			string[] filePaths = null;
			using (OpenFileDialog ofd = new OpenFileDialog())
			{
				if (multiselect)
				{
					ofd.Multiselect = true;
				}
				ofd.Filter = this.GetFileDialogFilter(fileDialogFilter, false);
				if (ofd.ShowDialog() == DialogResult.OK)
				{
					if (ofd.Multiselect)
					{
						filePaths = ofd.FileNames;
					}
					else
					{
						filePaths = new string[] { ofd.FileName };
					}
				}
			}
			return filePaths;
		}

		private string[] GetFilePaths_WPF(string fileDialogFilter, bool multiselect)
		{
			string[] filePaths = null;
			Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
			if (multiselect)
			{
				ofd.Multiselect = true;
			}
			ofd.Filter = this.GetFileDialogFilter(fileDialogFilter, false);
			bool? dr = ofd.ShowDialog();
			// ShowDialog returns a nullable bool, so only an explicit true counts as confirmation;
			// false and null both leave filePaths null.
			if (dr.GetValueOrDefault() && dr.HasValue)
			{
				if (ofd.Multiselect)
				{
					filePaths = ofd.FileNames;
				}
				else
				{
					filePaths = new string[] { ofd.FileName };
				}
			}
			return filePaths;
		}

		public string SaveFile(byte[] bytes, string defaultFileName)
		{
			return this.SaveFile(bytes, defaultFileName, null);
		}

		public string SaveFile(byte[] bytes, string defaultFileName, string fileDialogFilter)
		{
			return this.SaveFile(true, bytes, defaultFileName, fileDialogFilter);
		}

		public string SaveFile(string defaultFileName, string fileDialogFilter)
		{
			return this.SaveFile(false, null, defaultFileName, fileDialogFilter);
		}

		public bool SaveFileExecutedAtLeastOnce
		{
			get
			{
				return this.saveFileExecutedAtLeastOnce;
			}
		}

		/// <summary>
		/// Splits defaultFileName into parent folder and file name, ignoring failures of either
		/// step. On the first save, a missing folder is replaced by the configured default, which
		/// is created if needed, and the two are combined; e.g. "report.pdf" with default folder D
		/// becomes D combined with "report.pdf". Every later save passes on only the file name. The
		/// flag is set before any dialog opens, so a canceled first save still counts.
		/// </summary>
		private string OnBeforeSaveFile(string defaultFileName)
		{
			string defaultParentDirectoryPath = null;
			string defaultFileNameOnly = null;
			if (!string.IsNullOrEmpty(defaultFileName))
			{
				try
				{
					defaultParentDirectoryPath = PELSANIA.RALSAVEL.OMS.Common.Helpers.PathHelper.GetParentDirectoryPath(defaultFileName, true);
				}
				catch
				{
				}
				try
				{
					defaultFileNameOnly = PELSANIA.RALSAVEL.OMS.Common.Helpers.PathHelper.GetFileName(defaultFileName);
				}
				catch
				{
				}
			}
			if (this.saveFileExecutedAtLeastOnce)
			{
				defaultFileName = defaultFileNameOnly;
			}
			else
			{
				if (string.IsNullOrEmpty(defaultParentDirectoryPath))
				{
					defaultParentDirectoryPath = PELSANIA.RALSAVEL.OMS.Common.BusinessLogic.ApplicationLaunching.AdvancedOption.FileDialogHelperDefaultParentDirectoryPath;
				}
				if (!string.IsNullOrEmpty(defaultParentDirectoryPath))
				{
					PELSANIA.RALSAVEL.OMS.Common.Helpers.PathHelper.EnsureDirectory(defaultParentDirectoryPath);
					// With no file name, the folder itself becomes the default.
					defaultFileName = string.IsNullOrEmpty(defaultFileNameOnly) ? defaultParentDirectoryPath : PELSANIA.RALSAVEL.OMS.Common.Helpers.PathHelper.CombineEx(defaultParentDirectoryPath, defaultFileNameOnly);
				}
				this.saveFileExecutedAtLeastOnce = true;
			}
			return defaultFileName;
		}

		private string SaveFile(bool writeBytes, byte[] bytes, string defaultFileName, string fileDialogFilter)
		{
			defaultFileName = OnBeforeSaveFile(defaultFileName);
			return useWindowsForms ? SaveFile_WindowsForms(writeBytes, bytes, defaultFileName, fileDialogFilter) : SaveFile_WPF(writeBytes, bytes, defaultFileName, fileDialogFilter);
		}

		/// <summary>
		/// Open dialogs list the all-files entry first and then the caller's filter. Save dialogs
		/// put the caller's filter first, so it is the one initially selected.
		/// </summary>
		private string GetFileDialogFilter(string fileDialogFilter, bool isSaveFileDialog)
		{
			return PELSANIA.RALSAVEL.OMS.Common.Helpers.Strings.Join("|", (!isSaveFileDialog) ? new string[] { defaultOpenFileDialogFilter, fileDialogFilter } : new string[] { fileDialogFilter, defaultSaveFileDialogFilter });   
		}

		private string SaveFile_WindowsForms(bool writeBytes, byte[] bytes, string defaultFileName, string fileDialogFilter)
		{
			string resultFilePath = null;
			// When bytes must be written but are null, no dialog is shown and null is returned.
			if (!writeBytes || bytes != null)
			{
				using (SaveFileDialog saveFileDialog = new SaveFileDialog())
				{
					if (!string.IsNullOrEmpty(defaultFileName))
					{
						saveFileDialog.FileName = defaultFileName;
						var defaultParentDirectoryPath = (string)null;
						try
						{
								defaultParentDirectoryPath =PELSANIA.RALSAVEL.OMS.Common.Helpers.PathHelper.GetParentDirectoryPath(defaultFileName, true);
						}
						catch
						{
						}
						if (!string.IsNullOrEmpty(defaultParentDirectoryPath))
						{
							// When a parent folder is known, the dialog starts there and FileName
							// keeps only the name; if that split fails, the full default stays in
							// FileName.
							saveFileDialog.InitialDirectory = defaultParentDirectoryPath;
							try
							{
								saveFileDialog.FileName = PELSANIA.RALSAVEL.OMS.Common.Helpers.PathHelper.GetFileName(defaultFileName);
							}
							catch
							{
							}
						}
					}
					saveFileDialog.Filter = this.GetFileDialogFilter(fileDialogFilter, true);
					// An extension is appended only when the caller supplied a filter.
					saveFileDialog.AddExtension = !string.IsNullOrEmpty(fileDialogFilter);
					if (saveFileDialog.ShowDialog() == DialogResult.OK)
					{
						// The chosen path is returned even when nothing is written, so callers of
						// SaveFile(string, string) receive a path to write to.
						resultFilePath = saveFileDialog.FileName;
						if (writeBytes)
						{
							using (Stream stream = saveFileDialog.OpenFile())
							{
								stream.Write(bytes, 0, bytes.Length);
							}
						}
					}
				}
			}
			return resultFilePath;
		}

		private string SaveFile_WPF(bool writeBytes, byte[] bytes, string defaultFileName, string fileDialogFilter)
		{
			string resultFilePath = null;
			if (!writeBytes || bytes != null)
			{
				Microsoft.Win32.SaveFileDialog saveFileDialog = new Microsoft.Win32.SaveFileDialog();
				if (!string.IsNullOrEmpty(defaultFileName))
				{
					// Unlike the Windows Forms path, the full default goes into FileName without
					// setting an initial directory.
					saveFileDialog.FileName = defaultFileName;
				}
				saveFileDialog.Filter = this.GetFileDialogFilter(fileDialogFilter, true);
				saveFileDialog.AddExtension = !string.IsNullOrEmpty(fileDialogFilter);
				bool? dr = saveFileDialog.ShowDialog();
				if (dr.GetValueOrDefault() && dr.HasValue)
				{
					resultFilePath = saveFileDialog.FileName;
					if (writeBytes)
					{
						using (Stream stream = saveFileDialog.OpenFile())
						{
							stream.Write(bytes, 0, bytes.Length);
						}
					}
				}
			}
			return resultFilePath;
		}
	}
}
