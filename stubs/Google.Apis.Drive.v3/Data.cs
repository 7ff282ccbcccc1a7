// Stand-in for the Google.Apis.Drive.v3 client: does Drive's work on a local folder (Google Drive can't be reached here).
// Only the members that OCR.cs calls. Data: the file metadata and the list result.
using System.Collections.Generic;

namespace Google.Apis.Drive.v3.Data
{
    public class File
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string MimeType { get; set; }
        public IList<string> Parents { get; set; }
    }

    public class FileList
    {
        public IList<File> Files { get; set; }
    }
}
