/*
 * Association of archive file extensions with the program in the registry of the current user
 * (Software\Classes): the extension names the program identifier, which holds the description,
 * the icon and the open command; the identifier is also listed under the extension's
 * OpenWithProgids. ProgramIcon, ExecApplication and OpenWithList carry the parts of an entry.
 */
using Microsoft.Win32;

namespace InfoPortalEX2
{
    public class ProgramIcon
    {
        public string IconPath { get; private set; }

        public ProgramIcon(string iconPath)
        {
            IconPath = iconPath;
        }
    }

    public class ExecApplication
    {
        public string ExecPath { get; private set; }

        public ExecApplication(string execPath)
        {
            ExecPath = execPath;
        }
    }

    public class OpenWithList
    {
        public string ProgId { get; private set; }

        public OpenWithList(string progId)
        {
            ProgId = progId;
        }
    }

    public class AF_FileAssociator
    {
        private const string ClassesKey = @"Software\Classes";

        public string Extension { get; private set; }

        public AF_FileAssociator(string extension)
        {
            Extension = extension;
        }

        /// <summary>
        /// Удаление ассоциации расширения.
        /// </summary>
        public void Delete()
        {
            using (RegistryKey classes = Registry.CurrentUser.CreateSubKey(ClassesKey))
                classes.DeleteSubKeyTree(Extension, false);
        }

        /// <summary>
        /// Удаление идентификаторов программы, имя которых содержит partName.
        /// </summary>
        public static void DeleteProgIDByPartName(string partName)
        {
            using (RegistryKey classes = Registry.CurrentUser.CreateSubKey(ClassesKey))
            {
                foreach (string name in classes.GetSubKeyNames())
                {
                    if (!name.StartsWith(".") && name.Contains(partName))
                        classes.DeleteSubKeyTree(name, false);
                }
            }
        }

        /// <summary>
        /// Создание ассоциации расширения с программой.
        /// </summary>
        public void Create(string progId, string description, ProgramIcon programIcon, ExecApplication execApplication, OpenWithList openWithList)
        {
            using (RegistryKey classes = Registry.CurrentUser.CreateSubKey(ClassesKey))
            {
                using (RegistryKey extensionKey = classes.CreateSubKey(Extension))
                {
                    extensionKey.SetValue("", progId);
                    using (RegistryKey openWith = extensionKey.CreateSubKey("OpenWithProgids"))
                        openWith.SetValue(openWithList.ProgId, "");
                }

                using (RegistryKey progIdKey = classes.CreateSubKey(progId))
                {
                    progIdKey.SetValue("", description);
                    using (RegistryKey icon = progIdKey.CreateSubKey("DefaultIcon"))
                        icon.SetValue("", programIcon.IconPath);
                    using (RegistryKey command = progIdKey.CreateSubKey(@"shell\open\command"))
                        command.SetValue("", "\"" + execApplication.ExecPath + "\" \"%1\"");
                }
            }
        }
    }
}
