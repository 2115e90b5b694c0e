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
            string s = "";
            for (int i = 0; i < args.Length; i++)
            {
                if (i == 0)
                    s = args[i]; else
                    s += " " + args[i];
            }
            if (File.Exists(s))
            {
                int wz = s.LastIndexOf(Path.DirectorySeparatorChar);
                string chen = s.Substring(0, wz);
                string xu = chen.Substring(0, chen.LastIndexOf(Path.DirectorySeparatorChar));
                DirectoryInfo d = new DirectoryInfo(chen);
                FileInfo[] v = d.GetFiles();
                foreach (FileInfo n in v)
                {
                    for (int i = 0; ; )
                    {
                        try
                        {
                            i++;
                            string p = xu + Path.DirectorySeparatorChar + n.Name;
                            File.Delete(p);
                            n.MoveTo(p);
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
                Process.Start(xu + s.Substring((wz)));
            }
        }
    }
}
