/*
 * Moves each file directly inside the given program's folder up into that folder's parent,
 * replacing same-named files, then starts the program's moved copy. The program path arrives as
 * command-line arguments, and each file move is retried until it succeeds.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
namespace UpdateSoft
{
    class Program
    {
        static void Main(string[] args)
        {
            string programPath = "";
            // Rejoins the arguments with single spaces so that an unquoted path containing spaces
            // is rebuilt whole.
            for (int i = 0; i < args.Length; i++)
            {
                if (i == 0)
                    programPath = args[i]; else
                    programPath += " " + args[i];
            }
            if (File.Exists(programPath))
            {
                int lastSeparator = programPath.LastIndexOf(Path.DirectorySeparatorChar);
                string updateFolder = programPath.Substring(0, lastSeparator);
                string appFolder = updateFolder.Substring(0, updateFolder.LastIndexOf(Path.DirectorySeparatorChar));
                DirectoryInfo directory = new DirectoryInfo(updateFolder);
                FileInfo[] files = directory.GetFiles();
                foreach (FileInfo file in files)
                {
                    for (int i = 0; ; )
                    {
                        try
                        {
                            i++;
                            string targetPath = appFolder + Path.DirectorySeparatorChar + file.Name;
                            // Any existing target is removed first so that MoveTo has a free
                            // destination.
                            File.Delete(targetPath);
                            file.MoveTo(targetPath);
                        }
                        catch (Exception ex)
                        {
                            // From the third failed attempt on, each further failure shows a
                            // message box before retrying.
                            if (i >= 3)
                            {
                                string message = "尝试替换文件“" + file.Name + "”时出现错误：    \r\n" + ex.Message + "\r\n    点确定继续！";
                                MessageBox.Show(message);
                            }
                            continue;
                        }
                        break;
                    }
                }
                // Starts "C:\App\My App.exe" in the example above.
                Process.Start(appFolder + programPath.Substring(lastSeparator));
            }
        }
    }
}
