// Stand-in for ish.exe, the outside Windows program that Form1.runIsh starts as
// `.\tools\ish.exe -ss -m -n <file>`. It is not the ish format: it writes the file's bytes as
// base64, 76 characters a line with CRLF line ends, into <file's folder>\<file's name>.ish.
using System;
using System.IO;

namespace Ish
{
    internal static class Program
    {
        static int Main(string[] args)
        {
            // -ss -m -n come first; the file is the last argument.
            var file = args[args.Length - 1];
            if (!File.Exists(file))
            {
                Console.Error.WriteLine(file + ": no such file");
                return 1;
            }
            var ish = Convert.ToBase64String(File.ReadAllBytes(file), Base64FormattingOptions.InsertLineBreaks);
            File.WriteAllText(Path.ChangeExtension(file, ".ish"), ish);
            return 0;
        }
    }
}
