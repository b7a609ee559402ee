using System;
using System.Xml;

namespace xmllint
{
    /// <summary>
    /// Reads an XML document and writes its content, indented, to the console.
    /// 
    /// Example usage :
    /// 
    /// xmllint xmlfile.xml
    /// 
    /// Notes:
    /// In Microsoft .NET, an "XmlDocument" contains the entire XML Document. "Load" parses the Document and builds the tree in-memory.
    /// 
    /// Run this program without arguments to see its command line usage.
    /// </summary>
    class Program
    {
        private static String fileName = "";

        /// <summary>
        /// main method. Parses the document and writes it indented.
        /// </summary>
        /// <param name="args">command line arguments; the first one is the XML file</param>
        static void Main(String[] args)
        {
            initialize(args);

            try
            {
                XmlWriterSettings settings = new XmlWriterSettings();
                settings.Indent = true;

                XmlDocument doc = new XmlDocument();
                // With no resolver, Load does not fetch external DTDs or entities the document
                // references, so output depends only on the file itself.
                doc.XmlResolver = null;
                doc.Load(fileName);

                XmlTextWriter XMLwriter = new XmlTextWriter(Console.Out);
                XMLwriter.Formatting = Formatting.Indented;
                // Each nesting level is indented by four spaces.
                XMLwriter.Indentation = 4;

                doc.WriteContentTo(XMLwriter);
            }
            catch (Exception e) // default
            {
                // Load and write errors both land here; the full exception text, stack trace
                // included, goes to the console and the process exits with -1.
                Console.WriteLine("Exception : " + e);
                System.Environment.Exit(-1);
            }
        }

        private static void initialize(String[] args)
        {
            if (args.Length == 0)
            {
                Console.WriteLine("Enter a filename");
                // Exiting here keeps the args[0] read below from throwing when no argument is
                // given.
                System.Environment.Exit(-1);
            }

            fileName = args[0];
        }
    }
}
