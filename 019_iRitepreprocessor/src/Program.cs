/*
 * Entry point that reads three positional arguments and runs a build or a deploy for the given
 * source file.
 */
using System.IO;

namespace iRite_preprocessor
{
    public class Program
    {
        //args[0] = target source file path, args[1] = compiler dir, args[2] = build or deploy
        static void Main(string[] args)
        {
            // Fewer than three arguments make this indexing throw. Settings are read from the
            // source file's folder, and an operation other than lowercase build or deploy does
            // nothing.
            var targetFilePath = args[0];
            var targetFolderPath = Path.GetDirectoryName(targetFilePath);
            var compilerPath = args[1];
            var operation = args[2];

            var coordinator = new Coordinator(targetFolderPath);
            if (operation == "build")
            {
                coordinator.Build(compilerPath, targetFilePath);
            }
            if (operation == "deploy")
            {
                coordinator.Deploy(targetFilePath);
            }
        }
    }
}
