/*
 * Records which parts of a reference archive have finished loading, and prepares a loader for one
 * saved archive file. LoadIxnomexImageState keeps five part flags and reports overall completion
 * only when all of them are true. ImageDataLoader starts empty; Init then chooses a branch by file
 * extension, keeps the caller's settings and sheet-tab control, creates a new error list and opens
 * the file for reading.
 */
using brasavel.HelperClasses;
using System;
using System.IO;
using Image = image;
using Parser;
using Settings;

namespace InfoPortalEX2.FormDataLoader
{
	/// <summary>
	/// Each part's flag is set on its own, and nothing in this class resets the flags.
	/// </summary>
	public class LoadIxnomexImageState
	{
		#region Field

		private bool _isMixedCompleted;
		private bool _isSettingsCompleted;
		private bool _isLauchesCompleted;
		private bool _isFastTrendsCompleted;
		private bool _isCountersCompleted;
		private bool _isAllCompleted;

		#endregion Field

		#region Property

		public bool IsMixedCompleted
		{
			get { return _isMixedCompleted; }
			set { _isMixedCompleted = value; }
		}

		public bool IsSettingsCompleted
		{
			get { return _isSettingsCompleted; }
			set { _isSettingsCompleted = value; }
		}

		public bool IsLauchesCompleted
		{
			get { return _isLauchesCompleted; }
			set { _isLauchesCompleted = value; }
		}

		public bool IsFastTrendsCompleted
		{
			get { return _isFastTrendsCompleted; }
			set { _isFastTrendsCompleted = value; }
		}

		public bool IsCountersCompleted
		{
			get { return _isCountersCompleted; }
			set { _isCountersCompleted = value; }
		}

		public bool IsAllCompleted
		{
			// Recomputed from the five part flags on every read, so a value assigned through the
			// setter lasts only until the next get; with four flags true and counters false, the
			// result is false.
			get
			{
				if (_isMixedCompleted && _isSettingsCompleted && _isLauchesCompleted && _isFastTrendsCompleted
					& _isCountersCompleted)
				{
					_isAllCompleted = true;
					return _isAllCompleted;
				}
				_isAllCompleted = false;
				return _isAllCompleted;
			}
			set { _isAllCompleted = value; }
		}

		#endregion Proporty
	}

	public class ImageDataLoader
	{
		#region Field

		private string _fileName;
		private string _fileExtension;
		private bool _isDubugOrionMode;
		private ErrorList _imErrors;
		private Beus _beus;
		private Image.TabControlEx _tabControlEx;
		private Setting _configs;
		private Image.ProjectBlock _projectBlock;
		private Stream _stream;

		#endregion Field

		#region Property

		/// <summary>
		/// Содержит список ошибок, которые произошли при разборе данных
		/// </summary>
		public ErrorList ImageErrors => _imErrors;

		#endregion Property

		#region Constructor

		public ImageDataLoader()
		{
			_fileName = string.Empty;
			_fileExtension = string.Empty;
			_isDubugOrionMode = false;
			_imErrors = null;
			_beus = null;
			_tabControlEx = null;
			_configs = null;
			_projectBlock = null;
		}

		#endregion Constructor

		#region Method

		/// <summary>
		/// Инициализация класса с параметрами
		/// </summary>
		/// <param name="fileName">Имя файла архива</param>
		/// <param name="isDebugOrionMode">Режим отладки Orion</param>
		/// <param name="setting">Конфигурация</param>
		/// <param name="tabControlEx">Внутренний объект, который управляет листами</param>
		public void Init(string fileName, bool isDebugOrionMode, Setting setting, ref Image.TabControlEx tabControlEx)
		{
			// Path.GetExtension keeps the leading dot, so "a.xyz" gives ".xyz", and that is the
			// form looked up in the extension lists.
			_fileExtension = Path.GetExtension(fileName);

			// Reference archives get a new ProjectBlock but ignore the debug flag. Orion archives
			// below keep the debug flag and get no ProjectBlock.
			if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(_fileExtension))
			{
				_fileName = fileName;
				_imErrors = new ErrorList();
				_configs = setting;
				_tabControlEx = tabControlEx;
				_projectBlock = new Image.ProjectBlock();
				// The opened stream stays held in _stream after Init returns.
				_stream = File.OpenRead(fileName);

				return;
			}

			// If neither list matches, nothing is set and ImageErrors stays null.
			if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(_fileExtension))
			{
				_fileName = fileName;
				_isDubugOrionMode = isDebugOrionMode;
				_imErrors = new ErrorList();
				_configs = setting;
				_tabControlEx = tabControlEx;
				_stream = File.OpenRead(fileName);
			}
		}


		#endregion Method
	}

}
