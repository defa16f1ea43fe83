// Stand-in for the program's web server (a JSP web application in real use, which can't be had).
// It answers every call AlveLix makes, doing the real work on MariaDB (database "alvelix"):
//   AlveLix.exe.config       the config XML (<add key value/>), PBEWithMD5AndDES-encrypted with ?pbe=1
//   getQueryReq              SQL by GET (sQuery), or as an uploaded query file (multipart or plain body),
//                            answered as <root><item ID=".."><COLUMN>value</COLUMN>..</item></root>
//   FileID, ContID           increasing ids
//   UploadFile(2, 4g)        stores an uploaded file (query-string or form fields) and its TB_LM_RULEFILE row
//   files/NAME               serves stored files back (config FilePath, ImageURL, pdfFilePath)
//   DeleteFile, ServerFileExist, fileProc
//   getXmlstatehistoryid     the law XML (lawgbn LAW) or comparison XML (GLAW) of a state history
//   getXmlNew2               the law XML of the newest book of an obookid
//   setContxml               saves both XMLs (multipart fileb/fileg, or form fields Xml/Gxml) with metaXml, allrevyn
//   saveurl, sajunurl, fileinfo, gianurl   multipart approval posts; the answer is the URL of what was stored
//   approval/N               the page of a stored approval post, gian: the drafting page
//   setLog                   writes a TB_LM_LOG row
//   xsl/NAME                 the XSL files the config names
// Usage: dotnet AlveLixServer.dll PORT [DATADIR]   (DATADIR default ./server-data)
// The database is dropped and loaded afresh from db/schema.sql and sample/data.sql at every start.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using MySqlConnector;

namespace AlveLixServer
{
    static class Program
    {
        static int _port;
        static string _root;      // stubs/server
        static string _data;      // runtime folder: files/, approval/
        static string _files;
        static string _connBase;
        static string _conn;
        static long _fileId = 900000;
        static long _contId = 900000;
        static int _approvalNo = 0;
        static readonly object _lock = new object();
        static string _dbName;
        internal const string PbePassword = "AlveLixWire";   // clsDef.PBEWithMD5AndDES_PassWord

        static int Main(string[] args)
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
            _port = args.Length > 0 ? int.Parse(args[0]) : 18080;
            _data = Path.GetFullPath(args.Length > 1 ? args[1] : "server-data");
            _root = FindRoot();
            _files = Path.Combine(_data, "files");
            _connBase = Environment.GetEnvironmentVariable("ALVELIX_DB")
                        ?? "Server=/run/mysqld/mysqld.sock;Protocol=Unix;User ID=root;CharSet=utf8mb4;AllowUserVariables=true";
            _dbName = Environment.GetEnvironmentVariable("ALVELIX_DBNAME") ?? "alvelix";
            _conn = _connBase + ";Database=" + _dbName;

            LoadDatabase();
            PrepareFiles();

            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", _port));
            listener.Start();
            Console.WriteLine("AlveLix server stand-in on http://127.0.0.1:{0}/ (data {1})", _port, _data);
            while (true)
            {
                var ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(ctx));
            }
        }

        static string FindRoot()
        {
            string env = Environment.GetEnvironmentVariable("ALVELIX_SERVER_ROOT");
            if (!string.IsNullOrEmpty(env)) return Path.GetFullPath(env);
            var d = new DirectoryInfo(AppContext.BaseDirectory);
            while (d != null && !File.Exists(Path.Combine(d.FullName, "server.csproj"))) d = d.Parent;
            if (d == null) throw new Exception("stubs/server not found (set ALVELIX_SERVER_ROOT)");
            return d.FullName;
        }

        // ---------------------------------------------------------------- start-up

        static void LoadDatabase()
        {
            string schema = File.ReadAllText(Path.Combine(_root, "..", "..", "db", "schema.sql"));
            string sample = File.ReadAllText(Path.Combine(_root, "sample", "data.sql"));
            using (var c = new MySqlConnection(_connBase))
            {
                c.Open();
                Exec(c, string.Format("DROP DATABASE IF EXISTS {0}; CREATE DATABASE {0} CHARACTER SET utf8mb4 COLLATE utf8mb4_bin; USE {0};", _dbName));
                Exec(c, schema);
                Exec(c, sample);
                // law XML of the sample book: sample/xml/<statehistoryid>_<LAW|GLAW>.xml
                foreach (string f in Directory.GetFiles(Path.Combine(_root, "sample", "xml"), "*.xml"))
                {
                    var m = Regex.Match(Path.GetFileNameWithoutExtension(f), @"^(\d+)_(LAW|GLAW)$");
                    if (!m.Success) continue;
                    SaveXml(c, m.Groups[1].Value, m.Groups[2].Value, File.ReadAllText(f, Encoding.UTF8));
                }
                _fileId = Math.Max(_fileId, Scalar(c, "SELECT COALESCE(MAX(FILEID),0) FROM TBM_FILE") + 1);
            }
        }

        static void Exec(MySqlConnection c, string sql)
        {
            using (var cmd = new MySqlCommand(sql, c)) cmd.ExecuteNonQuery();
        }

        static long Scalar(MySqlConnection c, string sql)
        {
            using (var cmd = new MySqlCommand(sql, c)) return Convert.ToInt64(cmd.ExecuteScalar());
        }

        static void PrepareFiles()
        {
            if (Directory.Exists(_data)) Directory.Delete(_data, true);
            Directory.CreateDirectory(_files);
            Directory.CreateDirectory(Path.Combine(_data, "approval"));
            foreach (string f in Directory.GetFiles(Path.Combine(_root, "sample", "files")))
                File.Copy(f, Path.Combine(_files, Path.GetFileName(f)));
        }

        // ---------------------------------------------------------------- dispatch

        static void Handle(HttpListenerContext ctx)
        {
            var req = ctx.Request;
            string path = req.Url.AbsolutePath.Trim('/');
            Request r = null;
            try
            {
                r = Request.Read(req);
                Log("{0} {1} {2}", req.HttpMethod, req.RawUrl.Length > 300 ? req.RawUrl.Substring(0, 300) + "..." : req.RawUrl, r.Describe());
                string first = path.Split('/')[0].ToLowerInvariant();
                switch (first)
                {
                    case "alvelix.exe.config": Config(ctx, r); break;
                    case "getqueryreq": Query(ctx, r); break;
                    case "fileid": Text(ctx, NextId(ref _fileId).ToString()); break;
                    case "contid": Text(ctx, NextId(ref _contId).ToString()); break;
                    case "uploadfile":
                    case "uploadfile2":
                    case "uploadfile4g": Upload(ctx, r); break;
                    case "files": Download(ctx, Uri.UnescapeDataString(path.Substring("files".Length).Trim('/'))); break;
                    case "deletefile": Delete(ctx, r); break;
                    case "serverfileexist": Text(ctx, FileRowExists(r.Get("fileid")) ? "true" : "false"); break;
                    case "fileproc": FileProc(ctx, r); break;
                    case "getxmlstatehistoryid": Text(ctx, LoadXml(r.Get("statehistoryid"), r.Get("lawgbn")), "text/xml; charset=utf-8"); break;
                    case "getxmlnew2": GetXmlNew2(ctx, r); break;
                    case "setcontxml": SetContXml(ctx, r); break;
                    case "saveurl":
                    case "sajunurl":
                    case "fileinfo":
                    case "gianurl": Approval(ctx, r, first); break;
                    case "approval": ApprovalPage(ctx, path); break;
                    case "gian": Text(ctx, "<html><body><h1>기안</h1><p>" + WebUtility.HtmlEncode(req.RawUrl) + "</p></body></html>", "text/html; charset=utf-8"); break;
                    case "setlog": SetLog(ctx, r); break;
                    case "xsl": Download(ctx, null, Path.Combine(_root, "xsl", Path.GetFileName(path.Substring(4)))); break;
                    default: Status(ctx, 404, "not found: " + path); break;
                }
            }
            catch (Exception ex)
            {
                Log("ERROR {0}: {1}", path, ex.Message);
                try { Status(ctx, 500, ex.Message); } catch { }
            }
        }

        static void Log(string fmt, params object[] a)
        {
            lock (_lock) Console.WriteLine(DateTime.Now.ToString("HH:mm:ss ") + string.Format(fmt, a));
        }

        static long NextId(ref long counter)
        {
            return Interlocked.Increment(ref counter);
        }

        static void Text(HttpListenerContext ctx, string s, string type = "text/plain; charset=utf-8")
        {
            byte[] b = Encoding.UTF8.GetBytes(s ?? "");
            ctx.Response.KeepAlive = false;
            ctx.Response.ContentType = type;
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.OutputStream.Close();
        }

        static void Status(HttpListenerContext ctx, int code, string msg)
        {
            ctx.Response.StatusCode = code;
            Text(ctx, msg);
        }

        // ---------------------------------------------------------------- config

        static void Config(HttpListenerContext ctx, Request r)
        {
            string xml = File.ReadAllText(Path.Combine(_root, "config.xml"), Encoding.UTF8)
                .Replace("{SERVER}", string.Format("http://127.0.0.1:{0}/", _port));
            // ?KEY=VALUE on the config URL overrides that key (e.g. getQueryReqFile=1)
            foreach (string key in r.Query.AllKeys)
            {
                if (key == null || key == "pbe") continue;
                string pattern = "(<add key=\"" + Regex.Escape(key) + "\" value=\")[^\"]*(\")";
                xml = Regex.Replace(xml, pattern, m => m.Groups[1].Value + SecurityElementEscape(r.Query[key]) + m.Groups[2].Value);
            }
            if (r.Query["pbe"] == "1") xml = Pbe.Encrypt(xml, PbePassword);
            Text(ctx, xml, r.Query["pbe"] == "1" ? "text/plain; charset=utf-8" : "text/xml; charset=utf-8");
        }

        static string SecurityElementEscape(string s)
        {
            return System.Security.SecurityElement.Escape(s ?? "");
        }

        // ---------------------------------------------------------------- SQL

        static void Query(HttpListenerContext ctx, Request r)
        {
            string sql = r.Get("sQuery");
            if (string.IsNullOrEmpty(sql))
            {
                // query file: the first file part of a multipart post, or the whole plain body
                byte[] b = r.Files.Count > 0 ? r.Files[0].Data : r.Body;
                sql = DecodeText(b ?? new byte[0]).Trim();
            }
            sql = sql.Trim();
            // PBEWithMD5AndDES on the wire: the query file holds base64 text, never SQL
            if (sql.Length > 0 && sql.Length % 4 == 0 && Regex.IsMatch(sql, @"^[A-Za-z0-9+/=]+$"))
                sql = Pbe.Decrypt(sql, PbePassword);
            Log("SQL {0}", sql);
            Text(ctx, RunSql(sql), "text/xml; charset=utf-8");
        }

        internal static string RunSql(string sql)
        {
            var sb = new StringBuilder();
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>\n<root>\n");
            try
            {
                using (var c = new MySqlConnection(_conn))
                {
                    c.Open();
                    using (var cmd = new MySqlCommand(sql, c))
                    using (var rd = cmd.ExecuteReader())
                    {
                        do
                        {
                            if (rd.FieldCount == 0) { sb.AppendFormat("<result>{0}</result>\n", rd.RecordsAffected); continue; }
                            int idCol = -1;
                            for (int i = 0; i < rd.FieldCount; i++)
                                if (rd.GetName(i).Equals("ID", StringComparison.OrdinalIgnoreCase)) idCol = i;
                            while (rd.Read())
                            {
                                sb.Append("<item");
                                if (idCol >= 0) sb.AppendFormat(" ID=\"{0}\"", Esc(Value(rd, idCol)));
                                sb.Append('>');
                                for (int i = 0; i < rd.FieldCount; i++)
                                {
                                    string name = XmlName(rd.GetName(i).ToUpperInvariant());
                                    sb.AppendFormat("<{0}>{1}</{0}>", name, Esc(Value(rd, i)));
                                }
                                sb.Append("</item>\n");
                            }
                        } while (rd.NextResult());
                    }
                }
            }
            catch (Exception ex)
            {
                Log("SQL ERROR {0}", ex.Message);
                sb.AppendFormat("<error>{0}</error>\n", Esc(ex.Message));
            }
            sb.Append("</root>");
            return sb.ToString();
        }

        static string Value(MySqlDataReader rd, int i)
        {
            if (rd.IsDBNull(i)) return "";
            object o = rd.GetValue(i);
            if (o is DateTime dt) return dt.TimeOfDay.Ticks == 0 ? dt.ToString("yyyy-MM-dd") : dt.ToString("yyyy-MM-dd HH:mm:ss");
            if (o is byte[] b) return Encoding.UTF8.GetString(b);
            return Convert.ToString(o, System.Globalization.CultureInfo.InvariantCulture);
        }

        static string XmlName(string s)
        {
            s = Regex.Replace(s, @"[^A-Z0-9_\-\.]", "_");
            if (s.Length == 0 || !char.IsLetter(s[0]) && s[0] != '_') s = "_" + s;
            return s;
        }

        static string Esc(string s)
        {
            return WebUtility.HtmlEncode(s).Replace("&#39;", "'");
        }

        // text from the client: UTF-8 when it decodes as such, otherwise euc-kr (the program writes euc-kr files)
        internal static string DecodeText(byte[] b)
        {
            try
            {
                int start = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return new UTF8Encoding(false, true).GetString(b, start, b.Length - start);
            }
            catch (DecoderFallbackException)
            {
                return Encoding.GetEncoding("euc-kr").GetString(b);
            }
        }

        // ---------------------------------------------------------------- files

        static void Upload(HttpListenerContext ctx, Request r)
        {
            string work = r.Get("work").ToUpperInvariant();
            string fileid = r.Get("fileid");
            if (!Regex.IsMatch(fileid, @"^\d+$")) fileid = NextId(ref _fileId).ToString();
            var part = r.Files.Count > 0 ? r.Files[0] : null;
            string pcfilename = HttpUtility.UrlDecode(r.Get("pcfilename"));
            if (pcfilename == "" && part != null) pcfilename = LastName(part.FileName);
            string filetype = r.Get("filetype");
            string serverfile = Path.GetFileName(r.Get("serverfile").Replace('\\', '/'));
            if (serverfile == "") serverfile = fileid + (filetype != "" ? "." + filetype : Path.GetExtension(pcfilename));

            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                if (work == "DELETE")
                {
                    DeleteRows(c, fileid, true);
                    Text(ctx, "Y");
                    return;
                }
                if (part != null) File.WriteAllBytes(Path.Combine(_files, serverfile), part.Data);
                DeleteRows(c, fileid, false);
                using (var cmd = new MySqlCommand(
                    "INSERT INTO TBM_FILE (FILEID, SERVERFILE, PCFILENAME, FILETYPE, FILESIZE, REGDT) VALUES (@fileid, @serverfile, @pcfilename, @filetype, @size, NOW());" +
                    "INSERT INTO TB_LM_RULEFILE (FILEID, STATEHISTORYID, BOOKID, CONTID, FILECD, STATECD, SERVERFILE, PCFILENAME, PDFFILE, FILETYPE, SAYU, JUYO, UPDT) " +
                    "VALUES (@fileid, @statehistoryid, @bookid, @contid, @filecd, @statecd, @serverfile, @pcfilename, @pdffile, @filetype, @sayu, @juyo, DATE_FORMAT(NOW(),'%Y-%m-%d'))", c))
                {
                    cmd.Parameters.AddWithValue("@fileid", long.Parse(fileid));
                    cmd.Parameters.AddWithValue("@serverfile", serverfile);
                    cmd.Parameters.AddWithValue("@pcfilename", pcfilename);
                    cmd.Parameters.AddWithValue("@filetype", filetype);
                    cmd.Parameters.AddWithValue("@size", part == null ? 0 : part.Data.Length);
                    cmd.Parameters.AddWithValue("@statehistoryid", Num(r.Get("statehistoryid")));
                    cmd.Parameters.AddWithValue("@bookid", Num(r.Get("bookid")));
                    cmd.Parameters.AddWithValue("@contid", Num(r.Get("contid")));
                    cmd.Parameters.AddWithValue("@filecd", r.Get("filecd").ToUpperInvariant());
                    cmd.Parameters.AddWithValue("@statecd", r.Get("statecd"));
                    cmd.Parameters.AddWithValue("@pdffile", Path.GetExtension(serverfile).ToLowerInvariant() == ".pdf" ? serverfile : "");
                    cmd.Parameters.AddWithValue("@sayu", HttpUtility.UrlDecode(r.Get("sayu")));
                    cmd.Parameters.AddWithValue("@juyo", HttpUtility.UrlDecode(r.Get("juyo")));
                    cmd.ExecuteNonQuery();
                }
            }
            Text(ctx, "Y");
        }

        static object Num(string s)
        {
            long n;
            return long.TryParse(s, out n) ? (object)n : DBNull.Value;
        }

        static string LastName(string path)
        {
            path = HttpUtility.UrlDecode(path ?? "");
            int i = Math.Max(path.LastIndexOf('\\'), path.LastIndexOf('/'));
            return i >= 0 ? path.Substring(i + 1) : path;
        }

        static void DeleteRows(MySqlConnection c, string fileid, bool deleteFile)
        {
            if (deleteFile)
            {
                using (var cmd = new MySqlCommand("SELECT SERVERFILE FROM TBM_FILE WHERE FILEID = @f", c))
                {
                    cmd.Parameters.AddWithValue("@f", Num(fileid));
                    var o = cmd.ExecuteScalar();
                    if (o != null && o != DBNull.Value)
                    {
                        string f = Path.Combine(_files, Path.GetFileName(o.ToString()));
                        if (File.Exists(f)) File.Delete(f);
                    }
                }
            }
            using (var cmd = new MySqlCommand("DELETE FROM TB_LM_RULEFILE WHERE FILEID = @f; DELETE FROM TBM_FILE WHERE FILEID = @f", c))
            {
                cmd.Parameters.AddWithValue("@f", Num(fileid));
                cmd.ExecuteNonQuery();
            }
        }

        static void Delete(HttpListenerContext ctx, Request r)
        {
            string fileid = r.Get("fileId");
            if (fileid == "") fileid = r.Get("fileid");
            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                DeleteRows(c, fileid, r.Get("isFileDelete").ToUpperInvariant() != "N");
            }
            Text(ctx, "true");
        }

        static bool FileRowExists(string fileid)
        {
            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                using (var cmd = new MySqlCommand("SELECT COUNT(*) FROM TBM_FILE WHERE FILEID = @f", c))
                {
                    cmd.Parameters.AddWithValue("@f", Num(fileid));
                    return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
                }
            }
        }

        // FrmGian: GET lists the files ('/'-separated file ids), POST fileid deletes one
        static void FileProc(HttpListenerContext ctx, Request r)
        {
            if (r.Method == "POST" && r.Get("fileid") != "")
            {
                bool ok = FileRowExists(r.Get("fileid"));
                using (var c = new MySqlConnection(_conn)) { c.Open(); DeleteRows(c, r.Get("fileid"), true); }
                Text(ctx, ok ? "true" : "false");
                return;
            }
            var ids = new List<string>();
            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                using (var cmd = new MySqlCommand("SELECT FILEID FROM TBM_FILE ORDER BY FILEID", c))
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read()) ids.Add(rd.GetValue(0).ToString());
            }
            Text(ctx, string.Join("/", ids));
        }

        static void Download(HttpListenerContext ctx, string name, string full = null)
        {
            if (full == null)
            {
                name = Path.GetFileName((name ?? "").Replace('\\', '/'));
                full = Path.Combine(_files, name);
            }
            if (!File.Exists(full)) { Status(ctx, 404, "no file " + name); return; }
            byte[] b = File.ReadAllBytes(full);
            ctx.Response.KeepAlive = false;
            ctx.Response.ContentType = "application/octet-stream";
            ctx.Response.ContentLength64 = b.Length;
            ctx.Response.Headers["Last-Modified"] = File.GetLastWriteTimeUtc(full).ToString("R");
            ctx.Response.OutputStream.Write(b, 0, b.Length);
            ctx.Response.OutputStream.Close();
        }

        // ---------------------------------------------------------------- law XML

        static void SaveXml(MySqlConnection c, string statehistoryid, string lawgbn, string xml)
        {
            using (var cmd = new MySqlCommand(
                "DELETE FROM TB_LM_LAWXML WHERE STATEHISTORYID = @s AND LAWGBN = @g;" +
                "INSERT INTO TB_LM_LAWXML (STATEHISTORYID, LAWGBN, XML, UPDT) VALUES (@s, @g, @x, NOW())", c))
            {
                cmd.Parameters.AddWithValue("@s", long.Parse(statehistoryid));
                cmd.Parameters.AddWithValue("@g", lawgbn);
                cmd.Parameters.AddWithValue("@x", xml);
                cmd.ExecuteNonQuery();
            }
        }

        static string Gbn(string lawgbn)
        {
            return (lawgbn ?? "").Trim().ToUpperInvariant() == "GLAW" ? "GLAW" : "LAW";
        }

        static string LoadXml(string statehistoryid, string lawgbn)
        {
            if (!Regex.IsMatch(statehistoryid ?? "", @"^\d+$")) return "";
            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                using (var cmd = new MySqlCommand("SELECT XML FROM TB_LM_LAWXML WHERE STATEHISTORYID = @s AND LAWGBN = @g", c))
                {
                    cmd.Parameters.AddWithValue("@s", long.Parse(statehistoryid));
                    cmd.Parameters.AddWithValue("@g", Gbn(lawgbn));
                    object o = cmd.ExecuteScalar();
                    return o == null || o == DBNull.Value ? "" : o.ToString();
                }
            }
        }

        // the law XML of the newest book of the obookid that has one; "null" when there is none
        static void GetXmlNew2(HttpListenerContext ctx, Request r)
        {
            string xml = "null";
            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                using (var cmd = new MySqlCommand(
                    "SELECT X.XML FROM TB_LM_LAWXML X JOIN TB_LM_STATEHISTORY S ON S.STATEHISTORYID = X.STATEHISTORYID " +
                    "JOIN TB_LM_RULEHISTORY R ON R.BOOKID = S.BOOKID WHERE R.OBOOKID = @o AND X.LAWGBN = @g " +
                    "ORDER BY R.REVCHA DESC, S.STATEHISTORYID DESC LIMIT 1", c))
                {
                    cmd.Parameters.AddWithValue("@o", Num(r.Get("obookid")));
                    cmd.Parameters.AddWithValue("@g", Gbn(r.Get("lawgbn")));
                    object o = cmd.ExecuteScalar();
                    if (o != null && o != DBNull.Value) xml = o.ToString();
                }
            }
            Text(ctx, xml, "text/xml; charset=utf-8");
        }

        static void SetContXml(HttpListenerContext ctx, Request r)
        {
            string meta = r.Get("metaXml");
            var m = Regex.Match(meta, @"<statehistoryid>\s*(\d+)\s*</statehistoryid>", RegexOptions.IgnoreCase);
            if (!m.Success) { Status(ctx, 400, "metaXml has no statehistoryid"); return; }
            string shid = m.Groups[1].Value;
            string law = r.Get("Xml"), glaw = r.Get("Gxml");
            foreach (var f in r.Files)
            {
                if (f.Name == "fileb") law = DecodeText(f.Data);
                else if (f.Name == "fileg") glaw = DecodeText(f.Data);
            }
            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                if (!string.IsNullOrEmpty(law)) SaveXml(c, shid, "LAW", law);
                if (!string.IsNullOrEmpty(glaw)) SaveXml(c, shid, "GLAW", glaw);
                string allrevyn = r.Get("allrevyn").ToUpperInvariant();
                if (allrevyn == "Y" || allrevyn == "N")
                {
                    using (var cmd = new MySqlCommand("UPDATE TB_LM_RULEHISTORY SET ALLREVYN = @a WHERE BOOKID = (SELECT BOOKID FROM TB_LM_STATEHISTORY WHERE STATEHISTORYID = @s)", c))
                    {
                        cmd.Parameters.AddWithValue("@a", allrevyn);
                        cmd.Parameters.AddWithValue("@s", long.Parse(shid));
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            Text(ctx, "OK");
        }

        // ---------------------------------------------------------------- approval posts

        static void Approval(HttpListenerContext ctx, Request r, string kind)
        {
            int no = Interlocked.Increment(ref _approvalNo);
            string dir = Path.Combine(_data, "approval", no.ToString());
            Directory.CreateDirectory(dir);
            var names = new List<string>();
            foreach (var f in r.Files)
            {
                string name = LastName(f.FileName);
                if (name == "") name = f.Name;
                File.WriteAllBytes(Path.Combine(dir, name), f.Data);
                names.Add(name);
            }
            var sb = new StringBuilder();
            foreach (string k in r.Form.AllKeys) sb.AppendFormat("{0}={1}\n", k, r.Form[k]);
            File.WriteAllText(Path.Combine(dir, "_fields.txt"), kind + "\n" + sb, Encoding.UTF8);
            Text(ctx, string.Format("http://127.0.0.1:{0}/approval/{1}/", _port, no));
        }

        static void ApprovalPage(HttpListenerContext ctx, string path)
        {
            var parts = path.Split('/');
            if (parts.Length < 2) { Status(ctx, 404, "no approval"); return; }
            string dir = Path.Combine(_data, "approval", Path.GetFileName(parts[1]));
            if (!Directory.Exists(dir)) { Status(ctx, 404, "no approval " + parts[1]); return; }
            if (parts.Length > 2 && parts[2] != "")
            {
                Download(ctx, null, Path.Combine(dir, Path.GetFileName(Uri.UnescapeDataString(parts[2]))));
                return;
            }
            var sb = new StringBuilder("<html><body><h1>결재 " + parts[1] + "</h1><ul>");
            foreach (string f in Directory.GetFiles(dir))
                sb.AppendFormat("<li><a href=\"{0}\">{1}</a></li>", Uri.EscapeDataString(Path.GetFileName(f)), WebUtility.HtmlEncode(Path.GetFileName(f)));
            sb.Append("</ul></body></html>");
            Text(ctx, sb.ToString(), "text/html; charset=utf-8");
        }

        static void SetLog(HttpListenerContext ctx, Request r)
        {
            using (var c = new MySqlConnection(_conn))
            {
                c.Open();
                using (var cmd = new MySqlCommand("INSERT INTO TB_LM_LOG (BOOKID, ACTIONGBN, USERID, DEPTCD, LOGDT) VALUES (@b, @a, @u, @d, NOW())", c))
                {
                    cmd.Parameters.AddWithValue("@b", Num(r.Get("bookid")));
                    cmd.Parameters.AddWithValue("@a", r.Get("actiongbn"));
                    cmd.Parameters.AddWithValue("@u", r.Get("userid"));
                    cmd.Parameters.AddWithValue("@d", r.Get("deptcd"));
                    cmd.ExecuteNonQuery();
                }
            }
            Text(ctx, "OK");
        }
    }

    // ==================================================================== request reading

    class Part
    {
        public string Name = "", FileName = "";
        public byte[] Data;
    }

    class Request
    {
        public string Method;
        public NameValueCollection Query = new NameValueCollection();
        public NameValueCollection Form = new NameValueCollection();
        public List<Part> Files = new List<Part>();
        public byte[] Body;

        public string Get(string key)
        {
            return Query[key] ?? Form[key] ?? "";
        }

        public string Describe()
        {
            return Files.Count == 0 ? "" : "files: " + string.Join(", ", Files.Select(f => f.Name + "=" + f.FileName + "(" + f.Data.Length + ")"));
        }

        public static Request Read(HttpListenerRequest req)
        {
            var r = new Request { Method = req.HttpMethod.ToUpperInvariant() };
            int q = req.RawUrl.IndexOf('?');
            if (q >= 0) ParseUrlEncoded(req.RawUrl.Substring(q + 1), r.Query, false);
            if (!req.HasEntityBody) return r;
            using (var ms = new MemoryStream()) { req.InputStream.CopyTo(ms); r.Body = ms.ToArray(); }
            string ct = req.ContentType ?? "";
            var bm = Regex.Match(ct, @"boundary=""?([^"";]+)""?", RegexOptions.IgnoreCase);
            if (ct.StartsWith("multipart/", StringComparison.OrdinalIgnoreCase) && bm.Success)
                ParseMultipart(r, bm.Groups[1].Value);
            else if (ct.StartsWith("application/x-www-form-urlencoded", StringComparison.OrdinalIgnoreCase))
                ParseUrlEncoded(Encoding.ASCII.GetString(r.Body), r.Form, true);
            return r;
        }

        // The program's WebClient puts query-string values into the URL unencoded (the URL escapes spaces,
        // '%' and non-ASCII, but leaves '+'), so in a query string '+' is a plus; in a form body it is a space.
        // A '%' not followed by two hex digits stays literal; the bytes are read as UTF-8.
        static void ParseUrlEncoded(string s, NameValueCollection into, bool plusIsSpace)
        {
            foreach (string pair in s.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string k = eq < 0 ? pair : pair.Substring(0, eq);
                string v = eq < 0 ? "" : pair.Substring(eq + 1);
                into.Add(Decode(k, plusIsSpace), Decode(v, plusIsSpace));
            }
        }

        static string Decode(string s, bool plusIsSpace)
        {
            var bytes = new List<byte>();
            for (int i = 0; i < s.Length; i++)
            {
                char ch = s[i];
                if (ch == '%' && i + 2 < s.Length && IsHex(s[i + 1]) && IsHex(s[i + 2]))
                {
                    bytes.Add(Convert.ToByte(s.Substring(i + 1, 2), 16));
                    i += 2;
                }
                else if (ch == '+' && plusIsSpace) bytes.Add((byte)' ');
                else bytes.AddRange(Encoding.UTF8.GetBytes(ch.ToString()));
            }
            return Program.DecodeText(bytes.ToArray());
        }

        static bool IsHex(char c)
        {
            return (c >= '0' && c <= '9') || (c >= 'a' && c <= 'f') || (c >= 'A' && c <= 'F');
        }

        static void ParseMultipart(Request r, string boundary)
        {
            byte[] b = r.Body;
            byte[] delim = Encoding.ASCII.GetBytes("--" + boundary);
            int pos = IndexOf(b, delim, 0);
            while (pos >= 0)
            {
                int start = pos + delim.Length;
                if (start + 1 < b.Length && b[start] == '-' && b[start + 1] == '-') break;
                start += 2; // CRLF
                int next = IndexOf(b, delim, start);
                if (next < 0) break;
                int headEnd = IndexOf(b, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (headEnd < 0 || headEnd > next) break;
                string head = Encoding.UTF8.GetString(b, start, headEnd - start);
                int dataStart = headEnd + 4;
                int dataEnd = next - 2; // CRLF before the delimiter
                var data = new byte[Math.Max(0, dataEnd - dataStart)];
                Array.Copy(b, dataStart, data, 0, data.Length);
                var p = new Part { Data = data };
                // several Content-Disposition lines may be present: take the last one that names the part
                foreach (Match m in Regex.Matches(head, @"Content-Disposition:[^\r\n]*", RegexOptions.IgnoreCase))
                {
                    var nm = Regex.Match(m.Value, @"\bname=""?([^"";]*)""?", RegexOptions.IgnoreCase);
                    var fm = Regex.Match(m.Value, @"\bfilename=""?([^"";]*)""?", RegexOptions.IgnoreCase);
                    if (nm.Success) p.Name = nm.Groups[1].Value;
                    if (fm.Success) p.FileName = DecodeMime(fm.Groups[1].Value);
                }
                if (Regex.IsMatch(head, @"\bfilename", RegexOptions.IgnoreCase)) r.Files.Add(p);
                else r.Form.Add(p.Name, Program.DecodeText(data));
                pos = next;
            }
        }

        static string DecodeMime(string s)
        {
            var m = Regex.Match(s, @"^=\?utf-8\?B\?(.*)\?=$", RegexOptions.IgnoreCase);
            if (m.Success) return Encoding.UTF8.GetString(Convert.FromBase64String(m.Groups[1].Value));
            return s;
        }

        static int IndexOf(byte[] hay, byte[] needle, int from)
        {
            for (int i = from; i <= hay.Length - needle.Length; i++)
            {
                int j = 0;
                while (j < needle.Length && hay[i + j] == needle[j]) j++;
                if (j == needle.Length) return i;
            }
            return -1;
        }
    }

    // ==================================================================== PBEWithMD5AndDES

    // PBEWithMD5AndDES as the program uses it on the wire: base64(salt[8] + DES-CBC/PKCS7(UTF-8 text)),
    // key = first 8 and IV = next 8 bytes of MD5 applied 1000 times to UTF-8(password) + salt.
    static class Pbe
    {
        public static string Encrypt(string text, string password)
        {
            byte[] salt = RandomNumberGenerator.GetBytes(8);
            byte[] key, iv;
            Derive(salt, password, out key, out iv);
            using (var des = DES.Create())
            {
                des.Key = key;
                byte[] enc = des.EncryptCbc(Encoding.UTF8.GetBytes(text), iv, PaddingMode.PKCS7);
                return Convert.ToBase64String(salt.Concat(enc).ToArray());
            }
        }

        public static string Decrypt(string text, string password)
        {
            byte[] all = Convert.FromBase64String(text);
            byte[] salt = all.Take(8).ToArray();
            byte[] key, iv;
            Derive(salt, password, out key, out iv);
            using (var des = DES.Create())
            {
                des.Key = key;
                return Encoding.UTF8.GetString(des.DecryptCbc(all.Skip(8).ToArray(), iv, PaddingMode.PKCS7));
            }
        }

        static void Derive(byte[] salt, string password, out byte[] key, out byte[] iv)
        {
            byte[] h = Encoding.UTF8.GetBytes(password).Concat(salt).ToArray();
            for (int i = 0; i < 1000; i++) h = MD5.HashData(h);
            key = h.Take(8).ToArray();
            iv = h.Skip(8).Take(8).ToArray();
        }
    }
}
