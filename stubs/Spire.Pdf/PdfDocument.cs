// Stand-in for Spire.PDF's Spire.Pdf.PdfDocument (not served by any registry). The client loads a
// downloaded label with LoadFromFile only to make sure it is a PDF before the system opens it:
// this checks the file's PDF header and end-of-file marker and throws when they are missing.
using System;
using System.IO;
using System.Text;

namespace Spire.Pdf
{
    public class PdfDocument
    {
        public void LoadFromFile(string filename)
        {
            byte[] bytes = File.ReadAllBytes(filename);
            string head = Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 1024));
            int tailLength = Math.Min(bytes.Length, 1024);
            string tail = Encoding.ASCII.GetString(bytes, bytes.Length - tailLength, tailLength);
            if (!head.Contains("%PDF-") || !tail.Contains("%%EOF"))
            {
                throw new InvalidDataException("Invalid/Unknown/Unsupported format: " + filename);
            }
        }
    }
}
