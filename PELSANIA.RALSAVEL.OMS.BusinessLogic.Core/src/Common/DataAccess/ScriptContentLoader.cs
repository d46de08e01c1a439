/*
 * Loads a script file and splits its text with Strings.SplitGss, wrapping each piece in a
 * ScriptContent. The file path is resolved against the given directory or, when none is given, the
 * application's base directory. The file is read with windows-1250 as the default encoding. One
 * shared instance is reached through Instance.
 */
using PELSANIA.RALSAVEL.OMS.Common.DbHelpers;
using PELSANIA.RALSAVEL.OMS.Common.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace PELSANIA.RALSAVEL.OMS.BusinessLogic.Core.Common.DataAccess
{
    public class ScriptContentLoader
    {
        public static ScriptContentLoader Instance
        {
            get
            {
                return ScriptContentLoaderSingletonChild.ParentSingletonInstance;
            }
        }

        private class ScriptContentLoaderSingletonChild
        {
            private ScriptContentLoaderSingletonChild() { }
            internal static readonly ScriptContentLoader ParentSingletonInstance = new ScriptContentLoader();
        }

        private ScriptContentLoader() { }

        public List<ScriptContent> GetScriptFileBodyScriptContents(string executableDirectoryPath, string scriptRelativeFilePath)
        {
            string scriptFilePath = GetScriptFilePath(executableDirectoryPath, scriptRelativeFilePath);
            // Produces one ScriptContent per piece returned by SplitGss, in the same order.
            return Strings.SplitGss(GetScriptFileBody(scriptFilePath)).Select(body => new ScriptContent { Body = body }).ToList();
        }

        private string GetScriptFilePath(string executableDirectoryPath, string scriptRelativeFilePath)
        {
            // A null or empty directory falls back to the base directory; for example, "" with
            // "Scripts\a.sql" resolves to Scripts\a.sql under the base directory.
            if (string.IsNullOrEmpty(executableDirectoryPath))
            {
                executableDirectoryPath = GetExecutableDirectoryPath();
            }
            return PathHelper.CombineEx(executableDirectoryPath, scriptRelativeFilePath);
        }

        private string GetExecutableDirectoryPath()
        {
            // The program's own folder also under a service host (mono-service), whose StartupPath is the host's.
            return System.AppDomain.CurrentDomain.BaseDirectory;
        }

        private string GetScriptFileBody(string scriptFilePath)
        {
            Encoding sourceFileEncoding = null;
            // windows-1250 is passed to FileHelper as the default encoding; the encoding reported
            // back through the out parameter is discarded.
            return FileHelper.GetFileContentEncodedString(scriptFilePath, true, GetScriptFileDefaultEncoding(), true, null, false, out sourceFileEncoding);
        }

        private Encoding GetScriptFileDefaultEncoding()
        {
            return Encoding.GetEncoding("windows-1250");
        }

    }
}
