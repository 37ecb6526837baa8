// Stand-in for the update server, which can't be had here: the SOAP service getBatchSysAutoUpdate
// (with the updater's own proxy types) and the web folder of zips, on HttpListener at 127.0.0.1.
// Every file under the publish folder is offered; its zip holds the file as its one entry. A file
// named <name>.zip is the archive of <name> made beforehand and is served as it stands.
// Usage: UpdateServer.exe <port> <publish folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using AutoUpdate.SysAutoUpdateWebService;

namespace UpdateServer
{
    public class UpdateServer
    {
        private const string Ns = "http://service.autoupdate/";

        private readonly HttpListener listener = new HttpListener();
        private readonly string folder;

        public UpdateServer(int port, string publishFolder)
        {
            folder = Path.GetFullPath(publishFolder).TrimEnd(Path.DirectorySeparatorChar);
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
        }

        public static void Main(string[] args)
        {
            UpdateServer server = new UpdateServer(int.Parse(args[0]), args[1]);
            server.Start();
            Console.WriteLine("update server at http://127.0.0.1:{0}/, publishing {1}", args[0], server.folder);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                    ThreadPool.QueueUserWorkItem(o => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener.Close();
        }

        private void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.RawUrl.Split('?')[0];
            byte[] body = null;
            if (request.HttpMethod == "POST" && path.EndsWith("SysAutoUpdateService"))
            {
                body = Answer(request.InputStream);
                context.Response.ContentType = "text/xml; charset=utf-8";
            }
            else if (path.StartsWith("/files/"))
            {
                string file = Path.GetFullPath(Path.Combine(folder, System.Web.HttpUtility.UrlDecode(path.Substring(7), Encoding.GetEncoding("gb2312"))));
                if (file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file))
                {
                    body = Zip(file);
                }
            }
            if (body == null)
            {
                context.Response.StatusCode = 404;
            }
            else
            {
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            context.Response.Close();
        }

        /// <summary>
        /// The folder's files that the client's list lacks or holds with another MD5, then the
        /// entries of the list whose file is gone and that the client has not yet deleted.
        /// </summary>
        private byte[] Answer(Stream input)
        {
            XmlDocument envelope = new XmlDocument();
            envelope.Load(input);
            XmlNode call = envelope.GetElementsByTagName("getBatchSysAutoUpdate", Ns)[0];
            getBatchSysAutoUpdate query = (getBatchSysAutoUpdate)Serializer(typeof(getBatchSysAutoUpdate)).Deserialize(new XmlNodeReader(call));
            sysAutoUpdateVo[] known = query.arg1 ?? new sysAutoUpdateVo[0];

            List<sysAutoUpdateVo> files = new List<sysAutoUpdateVo>();
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                string published = file.Substring(folder.Length).Replace(Path.DirectorySeparatorChar, '\\');
                string filePath = published.EndsWith(".zip") ? published.Substring(0, published.Length - 4) : published;
                byte[] zip = Zip(file);
                string md5 = BitConverter.ToString(System.Security.Cryptography.MD5.Create().ComputeHash(zip)).Replace("-", "").ToLowerInvariant();
                if (Array.Exists(known, k => k.filePath == filePath && k.udf1 == md5 && k.operate != operateType.DELETE))
                {
                    continue;
                }
                files.Add(new sysAutoUpdateVo()
                {
                    filePath = filePath,
                    downAddress = published.Substring(1).Replace('\\', '/'),
                    fileSize = zip.Length,
                    fileSizeSpecified = true,
                    udf1 = md5,
                    operationType = "NEW",
                    updateDesc = string.Format("{0} 字节, {1:yyyy-MM-dd HH:mm}", new FileInfo(file).Length, File.GetLastWriteTime(file))
                });
            }
            foreach (sysAutoUpdateVo k in known)
            {
                string local = folder + k.filePath.Replace('\\', Path.DirectorySeparatorChar);
                if (k.operate != operateType.DELETE && !File.Exists(local) && !File.Exists(local + ".zip"))
                {
                    files.Add(new sysAutoUpdateVo() { filePath = k.filePath, operationType = "DELETE" });
                }
            }

            getBatchSysAutoUpdateResponse response = new getBatchSysAutoUpdateResponse();
            response.@return = new sysAutoUpdateResult() { success = true, voList = files.Count > 0 ? files.ToArray() : null };
            MemoryStream output = new MemoryStream();
            using (XmlWriter writer = XmlWriter.Create(output, new XmlWriterSettings() { Encoding = new UTF8Encoding(false) }))
            {
                writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                Serializer(typeof(getBatchSysAutoUpdateResponse)).Serialize(writer, response);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            return output.ToArray();
        }

        private static XmlSerializer Serializer(Type type)
        {
            return new XmlSerializer(type, new XmlRootAttribute(type.Name) { Namespace = Ns });
        }

        /// <summary>The same bytes on every call while the file is unchanged.</summary>
        private static byte[] Zip(string file)
        {
            if (file.EndsWith(".zip"))
            {
                return File.ReadAllBytes(file);
            }
            MemoryStream output = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(output, ZipArchiveMode.Create))
            {
                ZipArchiveEntry entry = archive.CreateEntry(Path.GetFileName(file));
                entry.LastWriteTime = File.GetLastWriteTime(file);
                using (Stream stream = entry.Open())
                {
                    byte[] content = File.ReadAllBytes(file);
                    stream.Write(content, 0, content.Length);
                }
            }
            return output.ToArray();
        }
    }
}
