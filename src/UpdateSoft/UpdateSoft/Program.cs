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
                DirectoryInfo d = new DirectoryInfo(updateFolder);
                FileInfo[] v = d.GetFiles();
                foreach (FileInfo n in v)
                {
                    for (int i = 0; ; )
                    {
                        try
                        {
                            i++;
                            string targetPath = appFolder + Path.DirectorySeparatorChar + n.Name;
                            File.Delete(targetPath);
                            n.MoveTo(targetPath);
                        }
                        catch (Exception t)
                        {
                            if (i >= 3)
                            {
                                string u = "尝试替换文件“" + n.Name + "”时出现错误：    \r\n" + t.Message + "\r\n    点确定继续！";
                                MessageBox.Show(u);
                            }
                            continue;
                        }
                        break;
                    }
                }
                Process.Start(appFolder + programPath.Substring(lastSeparator));
            }
        }
    }
}
