/*
 * Tests xmllint end to end: each test writes input to a fresh temporary file with write, launches
 * the built program through run, and checks captured standard output and exit code. The cases
 * cover an indented rewrite of a well-formed document, a malformed document and a missing
 * argument.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace xmllint
{
    /// <summary>
    /// Starts the built program as a process, since Main ends it with System.Environment.Exit.
    /// </summary>
    public class ProgramTests
    {
        private static Process run(String[] args, out String output)
        {
            ProcessStartInfo info = new ProcessStartInfo("dotnet");
            info.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "xmllint.dll"));
            foreach (String arg in args)
            {
                info.ArgumentList.Add(arg);
            }
            info.RedirectStandardOutput = true;
            Process process = Process.Start(info);
            // Reading all output before WaitForExit matters, because waiting first could block
            // once the child fills the redirected pipe buffer.
            output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return process;
        }

        private static String write(String content)
        {
            // Each call makes a new temporary subdirectory, so every test gets its own doc.xml
            // even when tests run in parallel.
            String fileName = Path.Combine(Directory.CreateTempSubdirectory().FullName, "doc.xml");
            File.WriteAllText(fileName, content);
            return fileName;
        }

        [Fact]
        public void WritesDocumentIndentedByFourSpaces()
        {
            String fileName = write("<?xml version=\"1.0\"?>\n<!DOCTYPE list SYSTEM \"missing.dtd\">\n"
                + "<list kind=\"fruit\"><!-- note --><fruit><name>apple</name></fruit></list>");
            String output;
            Process process = run(new String[] { fileName }, out output);
            // The DOCTYPE gains an empty internal subset "[]", each nesting level adds four
            // spaces, an element holding only text stays on one line, and no newline follows the
            // root.
            Assert.Equal("<?xml version=\"1.0\"?>\n<!DOCTYPE list SYSTEM \"missing.dtd\"[]>\n<list kind=\"fruit\">\n"
                + "    <!-- note -->\n    <fruit>\n        <name>apple</name>\n    </fruit>\n</list>", output);
            Assert.Equal(0, process.ExitCode);
        }

        [Fact]
        public void FailsOnDocumentThatIsNotWellFormed()
        {
            String output;
            Process process = run(new String[] { write("<list><fruit>") }, out output);
            Assert.StartsWith("Exception : System.Xml.XmlException", output);
            Assert.Equal(255, process.ExitCode);
        }

        [Fact]
        public void AsksForFilenameWithoutArgument()
        {
            String output;
            Process process = run(new String[0], out output);
            // The prompt is the whole output, and it comes with the same 255 exit code as a parse
            // failure.
            Assert.Equal("Enter a filename\n", output);
            Assert.Equal(255, process.ExitCode);
        }
    }
}
