// Stand-in for the Google.Apis.Drive.v3 client: does Drive's work on a local folder (Google Drive can't be reached here).
// Only the members that OCR.cs calls. FilesResource: list, create (upload, with OCR into a Docs file), export and delete.
// A Google Docs file is stored as "<Name>.gdoc" holding its text (UTF-8); anything else is stored as "<Name>" with its bytes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Google.Apis.Download;
using Google.Apis.Upload;

namespace Google.Apis.Drive.v3
{
    public class FilesResource
    {
        internal const string DocsMimeType = "application/vnd.google-apps.document";
        internal const string FolderMimeType = "application/vnd.google-apps.folder";
        internal const string DocsExtension = ".gdoc";

        private readonly DriveService service;

        internal FilesResource(DriveService service)
        {
            this.service = service;
        }

        public ListRequest List()
        {
            return new ListRequest(service);
        }

        public DeleteRequest Delete(string fileId)
        {
            return new DeleteRequest(service, fileId);
        }

        public ExportRequest Export(string fileId, string mimeType)
        {
            return new ExportRequest(service, fileId, mimeType);
        }

        public CreateMediaUpload Create(Data.File body, Stream stream, string contentType)
        {
            return new CreateMediaUpload(service, body, stream, contentType);
        }

        public class ListRequest
        {
            private readonly DriveService service;

            internal ListRequest(DriveService service)
            {
                this.service = service;
            }

            public int? PageSize { get; set; }

            // Accepted and ignored: every file carries Id, Name, MimeType and Parents.
            public string Fields { get; set; }

            // The whole tree under the root, folders and files, in path order, up to PageSize (Drive's default is 100).
            public Data.FileList Execute()
            {
                var entries = Directory.GetFileSystemEntries(service.Root, "*", SearchOption.AllDirectories)
                    .OrderBy(p => p, StringComparer.Ordinal)
                    .Take(PageSize ?? 100);
                var files = new List<Data.File>();
                foreach (string path in entries)
                {
                    string name = Path.GetFileName(path);
                    string mimeType = "application/octet-stream";
                    if (Directory.Exists(path))
                    {
                        mimeType = FolderMimeType;
                    }
                    else if (name.EndsWith(DocsExtension, StringComparison.Ordinal))
                    {
                        mimeType = DocsMimeType;
                        name = name.Substring(0, name.Length - DocsExtension.Length);
                    }
                    files.Add(new Data.File
                    {
                        Id = service.IdOf(path),
                        Name = name,
                        MimeType = mimeType,
                        Parents = new List<string> { service.IdOf(Path.GetDirectoryName(path)) },
                    });
                }
                return new Data.FileList { Files = files };
            }
        }

        public class DeleteRequest
        {
            private readonly DriveService service;
            private readonly string fileId;

            internal DeleteRequest(DriveService service, string fileId)
            {
                this.service = service;
                this.fileId = fileId;
            }

            // Removes a file, or a folder with everything in it. Unknown or empty ids throw. Drive answers with an empty body.
            public Task<string> ExecuteAsync()
            {
                return Task.Run(() =>
                {
                    if (string.IsNullOrEmpty(fileId))
                    {
                        throw new ArgumentException("File not found: (empty file id)");
                    }
                    string path = service.PathOf(fileId);
                    if (System.IO.File.Exists(path))
                    {
                        System.IO.File.Delete(path);
                    }
                    else if (Directory.Exists(path))
                    {
                        Directory.Delete(path, true);
                    }
                    else
                    {
                        throw new FileNotFoundException("File not found: " + fileId);
                    }
                    return string.Empty;
                });
            }
        }

        public class ExportRequest
        {
            private readonly DriveService service;
            private readonly string fileId;
            private readonly string mimeType;

            internal ExportRequest(DriveService service, string fileId, string mimeType)
            {
                this.service = service;
                this.fileId = fileId;
                this.mimeType = mimeType;
            }

            // Only a Docs file exports, and only as text/plain: its text as UTF-8 with a BOM.
            public Task<IDownloadProgress> DownloadAsync(Stream stream)
            {
                return Task.Run<IDownloadProgress>(() =>
                {
                    if (string.IsNullOrEmpty(fileId) || !fileId.EndsWith(DocsExtension, StringComparison.Ordinal)
                        || !System.IO.File.Exists(service.PathOf(fileId)))
                    {
                        // This throws out of DownloadAsync, while the library's downloader returns
                        // a progress whose Status is Failed and whose Exception holds the error.
                        throw new FileNotFoundException("Not a Google Docs file, or not found: " + fileId);
                    }
                    if (mimeType != "text/plain")
                    {
                        throw new NotSupportedException("Export only supports text/plain here, not " + mimeType);
                    }
                    string text = System.IO.File.ReadAllText(service.PathOf(fileId), Encoding.UTF8);
                    var utf8 = new UTF8Encoding(true);
                    byte[] bom = utf8.GetPreamble();
                    byte[] body = utf8.GetBytes(text);
                    stream.Write(bom, 0, bom.Length);
                    stream.Write(body, 0, body.Length);
                    stream.Flush();
                    return new Progress(bom.Length + body.Length);
                });
            }

            private class Progress : IDownloadProgress
            {
                public Progress(long bytes) { BytesDownloaded = bytes; }
                public DownloadStatus Status { get { return DownloadStatus.Completed; } }
                public long BytesDownloaded { get; private set; }
                public Exception Exception { get { return null; } }
            }
        }

        public class CreateMediaUpload
        {
            private readonly DriveService service;
            private readonly Data.File body;
            private readonly Stream stream;
            private readonly string contentType;

            internal CreateMediaUpload(DriveService service, Data.File body, Stream stream, string contentType)
            {
                this.service = service;
                this.body = body;
                this.stream = stream;
                this.contentType = contentType;
            }

            // Accepted and ignored.
            public string Fields { get; set; }

            public string OcrLanguage { get; set; }

            // Stores the upload under its parent folder (the root when no parent is given; an unknown parent throws).
            // A Docs target is converted by OCR (tesseract) and stored as the converted page text; any other target keeps the bytes.
            public Task<IUploadProgress> UploadAsync()
            {
                return Task.Run<IUploadProgress>(() =>
                {
                    string folder = service.Root;
                    if (body.Parents != null && body.Parents.Count > 0)
                    {
                        string parent = body.Parents[0];
                        folder = service.PathOf(parent ?? string.Empty);
                        if (string.IsNullOrEmpty(parent) || !Directory.Exists(folder))
                        {
                            // This throws here, while the library's UploadAsync catches upload
                            // errors and returns a progress with Status Failed and the Exception
                            // set.
                            throw new DirectoryNotFoundException("File not found: " + parent);
                        }
                    }
                    byte[] bytes;
                    using (var ms = new MemoryStream())
                    {
                        stream.CopyTo(ms);
                        bytes = ms.ToArray();
                    }
                    string name = body.Name ?? "Untitled";
                    if (body.MimeType == DocsMimeType)
                    {
                        string text = StandInOcr.Recognise(bytes, contentType, OcrLanguage);
                        // 変換後のページ: 16個のアンダースコアの罫線と空行、その後に本文 (CRLF、末尾改行なし)
                        string page = "________________\r\n\r\n" + text;
                        System.IO.File.WriteAllText(Path.Combine(folder, name + DocsExtension), page, new UTF8Encoding(false));
                    }
                    else
                    {
                        // A name that is already stored is overwritten here, while Drive keeps
                        // both files under separate ids.
                        System.IO.File.WriteAllBytes(Path.Combine(folder, name), bytes);
                    }
                    return new Progress(bytes.Length);
                });
            }

            private class Progress : IUploadProgress
            {
                public Progress(long bytes) { BytesSent = bytes; }
                public UploadStatus Status { get { return UploadStatus.Completed; } }
                public long BytesSent { get; private set; }
                public Exception Exception { get { return null; } }
            }
        }
    }
}
