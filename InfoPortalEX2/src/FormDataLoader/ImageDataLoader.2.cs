/*
 * Prepares a loader for an archive image file. Init picks the kind of loader from the file's
 * extension. If the extension is in one of two known lists, Init stores the settings, the tab
 * control and a new error list, then opens the file for reading. The Ixnomex branch also creates a
 * project block, and the Orion branch keeps the debug flag instead. An extension in neither list
 * leaves the other fields unchanged.
 */
using System;
using System.IO;
using Parser;
using brasavel.HelperClasses;

namespace InfoPortalEX2.FormDataLoader
{ 
    public class ImageDataLoader
    {
        #region var
        private string _fileName;
        private string _fileExtension;
        private bool _isDubugOrionMode;
        private ErrorList _imErrors;
        private Beus _beus;
        private image.TabControlEx _tabControlEx;
        private Settings.Setting _configs;
        private image.ProjectBlock _projectBlock;
        private Stream _stream;
        #endregion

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

        /// <summary>
        /// Reads null until Init matches a known extension, because the constructor sets the error
        /// list to null.
        /// </summary>
        public ErrorList ImageErrors { get { return _imErrors; } }

        public void Init(string fileName, bool isDebugOrionMode, Settings.Setting setting,
            ref image.TabControlEx tabControlEx)
        {
            // Path.GetExtension keeps the leading dot, so "a.b" gives ".b". That is the form the
            // extension lists are checked against.
            _fileExtension = Path.GetExtension(fileName);

            #region ixnomex image loader setup
            if (ArhiveExtensions.IxnomexArhiveFileExtensions.Contains(_fileExtension))
            {
                _fileName = fileName;
                _imErrors = new ErrorList();
                _configs = setting;
                _tabControlEx = tabControlEx;
                _projectBlock = new image.ProjectBlock();

                // If the file is missing or unreadable, File.OpenRead throws after the fields
                // above have already been assigned.
                _stream = File.OpenRead(fileName);
            }
            #endregion

            #region orion mop image loader setup
            else if (ArhiveExtensions.OrionArhiveFileExtensions.Contains(_fileExtension))
            {
                _fileName = fileName;
                _isDubugOrionMode = isDebugOrionMode;
                _imErrors = new ErrorList();
                _configs = setting;
                _tabControlEx = tabControlEx;

                _stream = File.OpenRead(fileName);
            }
            #endregion
        }
    }
}
