/*
 * Expands #include lines of an iRite source into one intermediate file, runs the external compiler
 * on it and moves the produced .cod back beside the original source. Compile reads the source into
 * a list of lines and replaces each qualifying include with the included text wrapped in
 * --$START/--$END markers. It wraps the whole list in the same markers, writes abc.src next to the
 * source and keeps a copy as <source>.out. Flags are chosen from the compiler path, the process is
 * awaited, abc.cod becomes <source>.cod, and ERRORS.txt from the source folder is echoed to the
 * console.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace iRite_preprocessor
{
    class Preprocessor
    {
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GetShortPathName(
                 [MarshalAs(UnmanagedType.LPTStr)] string path,
                 [MarshalAs(UnmanagedType.LPTStr)] StringBuilder shortPath,
                 int shortPathLength);

        string GetShortPathName(string longPath)
        {
            StringBuilder shortPath = new StringBuilder(1024);
            if (0 != GetShortPathName(longPath, shortPath, shortPath.Capacity))
                return shortPath.ToString();
            return longPath;
        }

        /// <summary>
        /// Returns false when an include cannot be resolved or any exception is raised. Otherwise
        /// it returns true once ERRORS.txt has been echoed, whether or not abc.cod was produced, so
        /// the outcome of the compile itself shows only in console text.
        /// </summary>
        public Boolean Compile(String filePath, String compilerPath)
        {
            if (filePath == null)
                throw new ArgumentNullException("filePath");
            if (compilerPath == null)
                throw new ArgumentNullException("compilerPath");

            try
            {
                string compilerFolder = Path.GetDirectoryName(compilerPath);
                string compilerExe = compilerPath;
                string origFile = filePath;
                // All intermediate and output files are placed in the source file's own folder, so
                // that folder must be writable.
                string origPath = Path.GetDirectoryName(filePath);
                string origFileDebug = origFile + ".out";
                string intermSrcFile = origPath + "\\abc.src";
                string intermCodFile = origPath + "\\abc.cod";
                // For C:\src\main.iri this yields C:\src\main.cod, and the debug copy is
                // C:\src\main.iri.out.
                string finalCodFile = Path.ChangeExtension(origFile, ".cod");
                string errorsFile = origPath + "\\ERRORS.txt";

                List<string> newSrc = File.ReadAllLines(origFile).ToList(); 
                
                for (int n = 0; n < newSrc.Count; n++)
                {
                    // A case-insensitive search finds any occurrence; lines where #include follows
                    // other text fail the trimmed-start test below and stay unchanged.
                    if (newSrc[n].IndexOf("#include", StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        //check to see if at beginning of line (to make sure we're not commenting out an include)
                        var str = newSrc[n].TrimStart();
                        if (str.StartsWith("#include", true, System.Globalization.CultureInfo.InvariantCulture))
                        {
                            // Everything after the directive, trimmed, is taken as the path.
                            // Quotes are not stripped, so a quoted name has an extension ending in
                            // a quote and fails the .iri test.
                            string includeFilePath = str.Substring("#include".Length).Trim();

                            // The extension comparison is case-sensitive, so only a lowercase .iri
                            // include is expanded. Includes with any other extension are left as
                            // written and reach the compiler unchanged.
                            bool include = false;
                            //check if file can be found at the path as given
                            if (Path.GetExtension(includeFilePath) == ".iri")
                            {
                                if (File.Exists(includeFilePath))
                                {
                                    include = true;
                                }
                                else
                                {
                                    //check if file can be found in dir that original file is located in
                                    includeFilePath = Path.Combine(origPath, includeFilePath);
                                    // Path.Combine returns the include path unchanged when it is
                                    // rooted, so this retry only changes relative paths, resolving
                                    // them against the source folder instead of the working
                                    // directory.
                                    if (File.Exists(includeFilePath))
                                    {
                                        include = true;
                                    }
                                    else
                                    {
                                        Console.Write("Include file not found");
                                    }
                                }

                                //overwrite include line with file contents
                                if (include)
                                {
                                    Console.Write("*Processing Include File: " + includeFilePath + "\n");
                                    var includeFile = "--$START  " + includeFilePath + " \r\n " + File.ReadAllText(includeFilePath) + " \r\n --$END  " + includeFilePath;
                                    // The whole included text becomes a single list element that
                                    // starts with --$START, so #include lines inside an included
                                    // file are never expanded.
                                    newSrc[n] = includeFile;
                                }
                                else
                                {
                                    Console.Write("*Unable to Process Include File: " + includeFilePath + "\n");
                                    Console.Write("*Compile Failed...\n");
                                    Console.Write("Unable to Process Include File\n");
                                    // Nothing has been written yet at this point, so an early
                                    // return leaves no intermediate files behind.
                                    return false;
                                }
                            }
                        }
                    }
                }
                
                // The main file's marker pair is added after expansion, so it encloses every
                // included block.
                newSrc.Insert(0, "--$START  " + origFile);
                newSrc.Add("--$END  " + origFile);

                //write interm src file
                using (StreamWriter writer = new StreamWriter(intermSrcFile))
                {
                    Console.Write("Writing Intermediate File...\n");
                    newSrc.ForEach(writer.WriteLine);

                }

                // The .out copy keeps the expanded source after abc.src is deleted below, and it
                // overwrites any earlier copy.
                File.Copy(intermSrcFile, origFileDebug, true);

                Console.Write("Intermediate Source File: " + intermSrcFile + "\n");
                string compilerFlags = "";
                // Flags depend on which substring the compiler path contains, tested in this
                // order. Because Coordinator builds the path from the indicator setting, the
                // default 1280 gives no extra flags and 920 gives -V2.0. A path matching none of
                // them also gets empty flags.
                if (compilerPath.Contains("820"))
                    compilerFlags = "-V2.0 -x -E";
                else if (compilerPath.Contains("920"))
                    compilerFlags = "-V2.0";
                else if (compilerPath.Contains("882D") || compilerPath.Contains("880"))
                    compilerFlags = "-V5.0";
                else if (compilerPath.Contains("1280"))
                    compilerFlags = "";

                // The intermediate path is quoted so spaces survive. Path.Combine returns
                // compilerFolder itself when it is absolute, so the base directory matters only
                // for a relative compiler path.
                var myCompilerProcess = new ProcessStartInfo()
                {
                    FileName = compilerExe,
                    Arguments = "-I " + compilerFlags + " \"" + intermSrcFile + "\"",
                    WorkingDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, compilerFolder),
                    CreateNoWindow = true,
                    UseShellExecute = false
                };

                try
                {
                    Console.Write("Compiler Path: " + compilerExe + "\n");
                    Console.WriteLine("");
                    Console.Write("Invoking Compiler...\n");
                    Console.Write("  filename: " + myCompilerProcess.FileName + "\n");
                    Console.Write("  args: " + myCompilerProcess.Arguments + "\n");
                    Console.Write("  workingdir: " + myCompilerProcess.WorkingDirectory + "\n");
                    using (Process process = Process.Start(myCompilerProcess))
                    {
                        if (process != null)
                        {
                            // The wait is needed because abc.cod and ERRORS.txt are read right
                            // after; the exit code is not examined.
                            process.WaitForExit();
                        }
                        else
                        {
                            Console.Write("Compiler process failed to start...\n");
                        }
                    }
                    
                    Console.Write("Performing Cleanup...\n");
                  
                    //verify that intermediate .COD files was created and do not copy it if it wasn't, otherwise copy it
                    if (File.Exists(intermCodFile))
                    {
                        //copy .COD file to original location
                        File.Copy(intermCodFile, finalCodFile, true);

                        // The copy runs before the delete, so if the copy throws, abc.cod stays in
                        // place.
                        File.Delete(intermCodFile);
                        Console.Write("Compile Successful...\n");
                    }
                    else
                    {
                        Console.Write("Intermediate COD file not found...\n");
                    }

                    if (File.Exists(intermSrcFile))
                    {
                        //delete temporary .SRC file
                        File.Delete(intermSrcFile);
                    }
                    else
                    {
                        Console.Write("Intermediate source file not found...\n");
                    }

                    // If ERRORS.txt is absent, ReadAllLines throws, and the inner catch prints the
                    // exception and returns false even after a successful copy.
                    string[] errorsArray = File.ReadAllLines(errorsFile);
                    foreach (string line in errorsArray)
                    {
                        Console.Write(line + "\n");
                    }

                    return true;
                }
                catch (Exception ex)
                {
                    Console.Write(ex);
                    return false;
                }
            }
            catch (UnauthorizedAccessException ex)
            {
                // The outer handlers cover reading the source and includes and writing the
                // intermediate files; like the inner one, they print the exception and return
                // false.
                Console.Write(ex);
                return false;
            }
            catch (Exception ex)
            {
                Console.Write(ex);
                return false;
            }
        }
    }
}
