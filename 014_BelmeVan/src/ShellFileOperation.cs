using System.IO;
using Microsoft.VisualBasic.FileIO;

namespace ShellLib
{
    /// <summary>
    /// Copies or moves files and folders, each source to the destination at the same position,
    /// with the shell's progress and overwrite dialogs.
    /// </summary>
    public class ShellFileOperation
    {
        public enum FileOperations { FO_MOVE = 1, FO_COPY = 2 }

        public FileOperations Operation = FileOperations.FO_COPY;
        public string[] SourceFiles = new string[0];
        public string[] DestFiles = new string[0];

        /// <summary>False when the user cancelled; the items done before that stay done.</summary>
        public bool DoOperation()
        {
            try
            {
                for (int i = 0; i < SourceFiles.Length; i++)
                {
                    string src = SourceFiles[i], dst = DestFiles[i];
                    bool dir = Directory.Exists(src);
                    if (Operation == FileOperations.FO_MOVE)
                    {
                        if (dir) FileSystem.MoveDirectory(src, dst, UIOption.AllDialogs, UICancelOption.ThrowException);
                        else FileSystem.MoveFile(src, dst, UIOption.AllDialogs, UICancelOption.ThrowException);
                    }
                    else if (dir) FileSystem.CopyDirectory(src, dst, UIOption.AllDialogs, UICancelOption.ThrowException);
                    else FileSystem.CopyFile(src, dst, UIOption.AllDialogs, UICancelOption.ThrowException);
                }
                return true;
            }
            catch (System.OperationCanceledException)
            {
                return false;
            }
        }
    }
}
