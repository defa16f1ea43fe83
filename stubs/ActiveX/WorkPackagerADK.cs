// Stand-in for WORKPACKAGERV3Lib.WorkPackagerADK, the COM object of a document DRM packager
// that wraps a file into an encrypted package. This is a plain stand-in with only the members
// the program calls: it classifies files by their existence and "packages" a file by copying
// it unchanged to the output path. No encryption is done.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace WORKPACKAGERV3Lib
{
    [Guid("A1F07262-DF30-4E93-9E93-63A3D50C991F")]
    public class WorkPackagerADK
    {
        /// <summary>Value GetFileType gives for a plain (not yet packaged) file.</summary>
        public const int PlainFile = 29;

        /// <summary>1: an existing output file is replaced.</summary>
        public int OverwriteFlag { get; set; }

        public int LastErrorNum { get; private set; }
        public string LastErrorStr { get; private set; } = string.Empty;

        /// <summary>29 for an existing plain file; a file that is missing gives -1.</summary>
        public int GetFileType(string filePath)
        {
            if (!File.Exists(filePath)) return SetError(-1, "file not found: " + filePath);
            SetError(0, string.Empty);
            return PlainFile;
        }

        /// <summary>0 when the file exists and has an extension (supported); else a nonzero code.</summary>
        public int IsSupportFile(string initFile, string id, string filePath)
        {
            if (!File.Exists(filePath)) return SetError(-1, "file not found: " + filePath);
            if (string.IsNullOrEmpty(Path.GetExtension(filePath))) return SetError(1, "unsupported extension: " + filePath);
            SetError(0, string.Empty);
            return 0;
        }

        /// <summary>
        /// Packages sourceFile into outputFile (a plain copy here). The owner/user/group
        /// arguments are the package's metadata and are not stored.
        /// </summary>
        public void DoPackagingFsn2(string initFile, string id, string sourceFile, string originalPath, string outputFile,
            string ownerId, string ownerName, string userId, string userName, string userCode, string userGroup,
            string userId2, string userName2, string userCode2, string userGroup2, string option)
        {
            try
            {
                if (File.Exists(outputFile) && OverwriteFlag != 1)
                {
                    SetError(2, "output exists: " + outputFile);
                    return;
                }
                File.Copy(sourceFile, outputFile, true);
                SetError(0, string.Empty);
            }
            catch (Exception ex)
            {
                SetError(3, ex.Message);
            }
        }

        private int SetError(int num, string str)
        {
            LastErrorNum = num;
            LastErrorStr = str;
            return num;
        }
    }
}
