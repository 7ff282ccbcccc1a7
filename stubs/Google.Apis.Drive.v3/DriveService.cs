// Stand-in for the Google.Apis.Drive.v3 client: does Drive's work on a local folder (Google Drive can't be reached here).
// Only the members that OCR.cs calls. DriveService: the entry point and the local root folder.
using System;
using System.IO;
using Google.Apis.Services;

namespace Google.Apis.Drive.v3
{
    public class DriveService
    {
        // The root is DRIVE_STANDIN_ROOT, or <LocalApplicationData>/DriveStandIn when it is not set.
        // A folder under the root is a Drive folder; ids are paths relative to the root ('/' separated).
        private const string RootVariable = "DRIVE_STANDIN_ROOT";

        public static class Scope
        {
            public const string Drive = "https://www.googleapis.com/auth/drive";
        }

        // The initializer (credential, application name) is not used: nothing goes over the network.
        public DriveService(BaseClientService.Initializer initializer)
        {
            string root = Environment.GetEnvironmentVariable(RootVariable);
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DriveStandIn");
            }
            Root = Path.GetFullPath(root);
            Directory.CreateDirectory(Root);
            Files = new FilesResource(this);
        }

        public FilesResource Files { get; private set; }

        internal string Root { get; private set; }

        // Id (relative path) -> full local path.
        internal string PathOf(string id)
        {
            return Path.Combine(Root, id.Replace('/', Path.DirectorySeparatorChar));
        }

        // Full local path -> id (relative path).
        internal string IdOf(string path)
        {
            return path.Substring(Root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
        }
    }
}
