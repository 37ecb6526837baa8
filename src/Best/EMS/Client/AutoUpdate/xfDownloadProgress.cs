/*
 * Runs an update pass for a client program, shown as a progress form. The constructor picks the
 * service and download addresses, sends the local manifest of installed files to the update web
 * service, stores the server's reply as a pending list, deletes the entries marked DELETE, and
 * queues the rest. OnFormLoad starts a worker thread, ProcDownload, which downloads one file at a
 * time to a ".tmp" file and then blocks until OnDownloadFileCompleted has checked the MD5, backed
 * up the old file, unzipped the new one and released it. On close, OnFormClosing merges the
 * successful entries into the local manifest, then starts Express.exe and ends the process.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

using global::AutoUpdate.SysAutoUpdateWebService;
using global::AutoUpdate;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using System.Drawing;
using DevExpress.UserSkins;


namespace Best.EMS.Client.AutoUpdate
{
    public partial class xfDownloadProgress : DevExpress.XtraEditors.XtraForm
    {

        #region 字段

        /// <summary>
        /// Sentinel value for udf1 that makes the MD5 comparison pass without hashing the file.
        /// </summary>
        private const string CONST_NO_MD5 = @"ZENROTO_MD5";

        /// <summary>
        /// Returned by GetMD5HashFromFile when the file is missing or cannot be hashed, so the
        /// comparison fails unless udf1 holds this same text.
        /// </summary>
        private const string CONST_ERROR_MD5 = @"ERROR_MD5";

        /// <summary>
        /// Proxy for the update web service; the constructor sets its Url before AutoUpdate calls
        /// it.
        /// </summary>
        private WSSysAutoUpdateServiceBeanService _autoUpdateSc = new WSSysAutoUpdateServiceBeanService();

        /// <summary>
        /// Files still to download; ProcDownload takes entries from the front and removes each one
        /// once it has been handled.
        /// </summary>
        private List<SysAutoUpdate> downloadFileList;
        /// <summary>
        /// Outcome list written to disk on close: deleted entries and downloaded files marked
        /// Success, plus files rejected by the path check or whose download threw, marked Fail.
        /// </summary>
        private List<SysAutoUpdate> alSuccessDownFile = new List<SysAutoUpdate>();

        /// <summary>
        /// Base address that each file's downAddress is appended to; it comes from the network
        /// entry, then the WebIIS setting, and the server's udf3 can replace it.
        /// </summary>
        private string _downFileAddress = "";

        private bool IsStop;
        /// <summary>
        /// The WebClient of the file being downloaded, null between files, so OnFormClosing can
        /// cancel a transfer that is still running.
        /// </summary>
        private WebClient clientDownload;

        /// <summary>
        /// Stop signal for the download loop: created unsignalled in OnFormLoad and set by
        /// OnFormClosing or when the loop ends.
        /// </summary>
        private ManualResetEvent evtDownload;
        /// <summary>
        /// Per-file gate: reset before each download, set in OnDownloadFileCompleted's finally
        /// block, so the worker never starts the next file early.
        /// </summary>
        private ManualResetEvent evtPerDownload;
        /// <summary>
        /// When true, closing the form skips the "cancel the update?" prompt.
        /// </summary>
        private bool isFinished = false;



        /// <summary>
        /// Sum of fileSize for the completed transfers, counted before the MD5 check, so a file
        /// that later fails still adds to it.
        /// </summary>
        private long nDownloadedTotal;
        /// <summary>
        /// Sum of fileSize over the whole download list, computed once when the worker starts; used
        /// as the divisor for overall progress.
        /// </summary>
        private long total = 0;


        /// <summary>
        /// Folder under the base directory that holds ".old" backups of replaced files.
        /// </summary>
        private string strOldFileDirName = "EMSFileOld";

        private static string _strBestWebServiceUrl = "";

        private static string path = AppDomain.CurrentDomain.BaseDirectory + @"\xml\";

        /// <summary>
        /// Holds the server's pending list after AutoUpdate, and is overwritten with the outcome
        /// list on close before MergerAutoUpdate reads and deletes it.
        /// </summary>
        string fileNameTemp = path + @"AutoupdateTemp.xml";
        /// <summary>
        /// Local manifest of installed files: sent to the server on startup and rewritten with the
        /// merged results on close.
        /// </summary>
        string autoUpdateConfig = path + @"AutoUpdateConfig.xml";
        string userConfigPath = path + @"UserConfig.xml";
        #endregion 字段
        #region 构造函数

        public xfDownloadProgress()
        {
            InitializeComponent();

            this.Icon = global::AutoUpdate.Properties.Resources.logo;
            //图片信息
            try
            {
                // The whole file is read into memory and the image is built from a MemoryStream,
                // so the file is closed before the image is used; any failure leaves the
                // designer's image in place.
                FileStream fs = new FileStream(Application.StartupPath + @"\PIC\autoupdate.jpg", FileMode.Open, FileAccess.Read);
                int Length = (int)fs.Length;
                byte[] b = new byte[Length];
                fs.Read(b, 0, Length);
                fs.Close();
                pictureBox1.Image = Image.FromStream(new MemoryStream(b));
            }
            catch (Exception ex)//图片转换异常
            {
            }

            System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;

            //加载部署信息
            ExpressConfig config = ExpressConfig.LoadExpressConfig(System.IO.Path.Combine(Application.StartupPath, "Express.exe.config"));
            // Without the deployment config there are no fallback addresses, so the process ends
            // here.
            if (config == null)
            {
                MessageBox.Show("没有找到程序入口，请联系管理员！");
                System.Environment.Exit(0);
            }

            //// 2014-4-16获取是否使用内网
            UserConfig userConfig = loadCfg();
            string strNetType = userConfig != null ? userConfig.UsingNetwork : null;
            // The saved choice is used only if it is a known key; a missing or unreadable
            // UserConfig falls back to the first key, and one entry supplies both the download
            // address and the service address.
            List<string> keys = NetworkTypeCfg.GetKeys();
            if (keys.Count > 0)
            {
                if (!NetworkTypeCfg.IsLegalKey(strNetType))
                {
                    strNetType = keys[0];
                }
                NetworkEntry ne = NetworkTypeCfg.GetByKey(strNetType);
                _downFileAddress = ne.AutoUpdateNetwork;
                _strBestWebServiceUrl = ne.MainAppNetwork;
            }

            // App settings are used only when no network entry was found or its values were empty.
            if (string.IsNullOrEmpty(_strBestWebServiceUrl))
            {
                _strBestWebServiceUrl = config.GetAppSettingByKey("WebServiceCTCUrl");
            }
            if (string.IsNullOrEmpty(_downFileAddress))
            {
                _downFileAddress = config.GetAppSettingByKey("WebIIS");
            }

            // The service name is appended directly, so the base URL has to end with a slash.
            _autoUpdateSc.Url = _strBestWebServiceUrl + "SysAutoUpdateService";
            AutoUpdate(this);

            // If no pending list exists there is nothing to install, so the main program is
            // started and this process ends.
            if (!System.IO.File.Exists(fileNameTemp))
            {
                System.Diagnostics.Process.Start(Application.StartupPath + @"\Express.exe");
                System.Environment.Exit(0);
            }

            try
            {
                TextReader textReader = new StreamReader(fileNameTemp, Encoding.UTF8);
                string strTemp = textReader.ReadToEnd();
                textReader.Close();

                var dfs = Tools.Deserialize<List<SysAutoUpdate>>(strTemp);
                // FindAll returns a separate list, so removing entries from dfs inside the loop
                // does not disturb the iteration.
                var delFiles = dfs.FindAll(o => o.operationType == "DELETE");
                for (int i = 0; i < delFiles.Count; i++)
                {
                    var filePath = AppDomain.CurrentDomain.BaseDirectory + delFiles[i].filePath;
                    // Files that resolve outside the base directory are not deleted, but the entry
                    // is still recorded as Success.
                    if (IsUnderBaseDirectory(filePath) && System.IO.File.Exists(filePath))
                        System.IO.File.Delete(filePath);
                    delFiles[i].operate = SysAutoUpdate.operateType.DELETE;
                    delFiles[i].operationType = "Success";
                    alSuccessDownFile.Add(delFiles[i]);
                    dfs.Remove(delFiles[i]);
                }
                // The remaining entries show "Waiting" in the grid until the worker reaches them.
                dfs.ForEach(o => o.operationType = "Waiting");
                downloadFileList = dfs;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "错误");
                System.Diagnostics.Process.Start(Application.StartupPath + @"\Express.exe");
                System.Environment.Exit(0);

            }
        }

        /// <summary>
        /// Returns null on any read or parse failure; the caller treats null as "no saved choice".
        /// </summary>
        public UserConfig loadCfg()
        {
            StreamReader objReader = null;
            try
            {
                objReader = new StreamReader(userConfigPath);
                return Tools.Deserialize<UserConfig>(objReader.ReadToEnd());
            }
            catch (Exception exp)
            {
            }
            finally
            {
                if (objReader != null)
                    objReader.Close();
            }
            return null;
        }

        /// <summary>
        /// Writes the current local manifest back to disk, asks the service which files differ, and
        /// stores the server's list in fileNameTemp; it returns true only when the service reports
        /// success with a non-null list. Errors are only shown in a message box.
        /// </summary>
        private bool AutoUpdate(Form owner)
        {
            bool have = false;
            //获取本地升级文件        
            List<SysAutoUpdate> loFiles = GetSysAutoUpdate();
            try
            {
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // The manifest is written back before the call, so a missing or corrupt file
                // becomes an empty but valid list on disk.
                string strhelp = Tools.Serialize<List<SysAutoUpdate>>(loFiles);
                Tools.WriterText(autoUpdateConfig, strhelp);

                // Turns off the "Expect: 100-continue" header, so the SOAP request body is sent at
                // once.
                System.Net.ServicePointManager.Expect100Continue = false;

                //取得服务器升级文件
                getBatchSysAutoUpdateResponse getBatchSysAutoUpdateResponse = _autoUpdateSc.getBatchSysAutoUpdate(new getBatchSysAutoUpdate()
                {
                    arg0 = new global::AutoUpdate.SysAutoUpdateWebService.clientInfo() { clientRevision = 1, domainCode = "zenroto" },
                    arg1 = Tools.ConvertObject<sysAutoUpdateVo>(loFiles).ToArray()
                });

                List<SysAutoUpdate> downSuccessfile;
                if (getBatchSysAutoUpdateResponse.@return.success && getBatchSysAutoUpdateResponse.@return.voList != null)//如果服务端有文件更新
                {
                    have = true;
                    downSuccessfile = Tools.ConvertObject<SysAutoUpdate>(getBatchSysAutoUpdateResponse.@return.voList);

                    strhelp = Tools.Serialize<List<SysAutoUpdate>>(downSuccessfile);
                    Tools.WriterText(fileNameTemp, strhelp);

                    if (!string.IsNullOrEmpty(getBatchSysAutoUpdateResponse.@return.udf3))
                    {
                        // A non-empty udf3 in the reply replaces the configured download base for
                        // this run.
                        _downFileAddress = getBatchSysAutoUpdateResponse.@return.udf3;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return have;
        }

        /// <summary>
        /// 获取本地升级文件
        /// </summary>
        /// <returns></returns>
        private List<SysAutoUpdate> GetSysAutoUpdate()
        {
            // A missing file, a parse error or a null result all give an empty list, so callers
            // never get null.
            List<SysAutoUpdate> loFiles = new List<SysAutoUpdate>();
            if (File.Exists(autoUpdateConfig))
            {
                try
                {
                    loFiles = Tools.Deserialize(typeof(List<SysAutoUpdate>), File.ReadAllText(autoUpdateConfig)) as List<SysAutoUpdate>;
                    if (loFiles == null)
                    {
                        throw new Exception("更新列表读取错误～");
                    }
                }
                catch (Exception ex)
                {
                    loFiles = new List<SysAutoUpdate>();
                }
            }
            return loFiles;
        }

        /// <summary>
        /// Applies the outcome list in fileNameTemp to the local manifest: each Success entry
        /// replaces the manifest entry with the same filePath or is appended, other entries are
        /// ignored. For example, manifest [a v1, b v1] with outcome [a Success v2, c Fail] gives [b
        /// v1, a v2].
        /// </summary>
        private List<SysAutoUpdate> MergerAutoUpdate()
        {
            List<SysAutoUpdate> loFiles = GetSysAutoUpdate();

            if (File.Exists(fileNameTemp))
            {
                try
                {
                    List<SysAutoUpdate> lsSuccessFiles = Tools.Deserialize(typeof(List<SysAutoUpdate>), File.ReadAllText(fileNameTemp)) as List<SysAutoUpdate>;
                    for (int i = 0; i < lsSuccessFiles.Count; i++)
                    {
                        SysAutoUpdate sysAutoUpdate = lsSuccessFiles[i];
                        if (sysAutoUpdate.operationType == "Success")
                        {
                            SysAutoUpdate loOldsb = loFiles.Find(o => o.filePath == sysAutoUpdate.filePath);
                            if (loOldsb != null)
                            {
                                loFiles.Remove(loOldsb);
                            }
                            loFiles.Add(sysAutoUpdate);
                        }
                    }
                    // The pending file is deleted only after a full merge; if parsing throws, the
                    // partly merged list is returned and the file stays.
                    File.Delete(fileNameTemp);
                }
                catch (Exception ex)
                {
                }
            }
            return loFiles;
        }




        #endregion 构造函数

        [STAThread]
        static void Main(string[] args)
        {
            Application.SetCompatibleTextRenderingDefault(false);
            BonusSkins.Register();
            OfficeSkins.Register();
            SkinManager.EnableFormSkins();
            Application.EnableVisualStyles();
            AppearanceObject.DefaultFont = new Font("微软雅黑", 9);
            UserLookAndFeel.Default.SetSkinStyle("Office 2010 Silver");


            //防止程序运行的时候 自动升级工具又重启了一个应用程序 这个时候会导致DLL被占用
            string processName = System.Diagnostics.Process.GetCurrentProcess().ProcessName;
            // The count includes this process, so more than one match means another copy is
            // already running.
            System.Diagnostics.Process[] ps =
               System.Diagnostics.Process.GetProcessesByName(processName);
            if (ps.Length > 1)
            {
                MessageBox.Show("程序已经运行！");
                return;
            }

            Application.Run(new xfDownloadProgress());
        }

        public event OnDownLoadFileComplete OnDownLoadFileCompleteEvent;

        /// <summary>
        /// Returns the MD5 of the file as 32 lowercase hex characters, or CONST_ERROR_MD5 if the
        /// file is missing or reading fails; the comparison with udf1 is case-sensitive, so the
        /// server must send lowercase hex.
        /// </summary>
        private string GetMD5HashFromFile(string fileName)
        {
            FileStream file = null;
            try
            {
                if (!File.Exists(fileName))
                    return CONST_ERROR_MD5;
                System.Security.Cryptography.MD5 md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
                file = new System.IO.FileStream(fileName, System.IO.FileMode.Open);
                byte[] retVal = md5.ComputeHash(file);

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < retVal.Length; i++)
                {
                    sb.Append(retVal[i].ToString("x2"));
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                return CONST_ERROR_MD5;
            }
            finally
            {
                if (file != null)
                {
                    file.Close();
                }
            }
        }

        /// <summary>
        /// Closing while an update is running asks for confirmation; "No" keeps the form open.
        /// Otherwise the current transfer is cancelled, both events are set so the worker can leave
        /// its waits, results are saved, and the process restarts Express.exe and exits.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isFinished && MessageBox.Show(this, "当前正在更新，是否取消？", "自动升级", MessageBoxButtons.YesNo) == DialogResult.No)
            {
                IsStop = false;
                e.Cancel = true;
                return;
            }

            // Copied to a local first, because the worker can set the field to null at any moment.
            WebClient client = clientDownload;
            if (client != null)
            {
                client.CancelAsync();
            }
            evtDownload.Set();
            evtPerDownload.Set();
            //变更正常的软件
            if (alSuccessDownFile.Count > 0)
            {
                // The outcome list is written to fileNameTemp first, because MergerAutoUpdate
                // reads it from there and deletes it.
                string retsbs = Tools.Serialize<List<SysAutoUpdate>>(alSuccessDownFile);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                Tools.WriterText(fileNameTemp, retsbs);

                List<SysAutoUpdate> sbs = MergerAutoUpdate();
                retsbs = Tools.Serialize<List<SysAutoUpdate>>(sbs);
                Tools.WriterText(autoUpdateConfig, retsbs);
            }
            // Every close path ends here: the main program starts and the process exits, so
            // nothing after Close runs.
            System.Diagnostics.Process.Start(Application.StartupPath + @"\Express.exe");
            System.Environment.Exit(0);
        }




        /// <summary>
        /// Binds the grid to a copy of the list, because the worker removes entries from
        /// downloadFileList; the copy holds the same objects, so status changes still appear after
        /// ResetBindings.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            List<SysAutoUpdate> tempDownloadFileList = new List<SysAutoUpdate>();
            tempDownloadFileList.AddRange(downloadFileList);
            this.sysAutoUpdateBindingSource.DataSource = tempDownloadFileList;
            this.Activate();
            this.Focus();
            System.Threading.Thread.Sleep(1000);
            // Creating the event signalled and then resetting it leaves it unsignalled, which is
            // the state the worker loop needs in order to run.
            evtDownload = new ManualResetEvent(true);
            evtDownload.Reset();
            new Thread(ProcDownload) { Name = "download" }.Start();
        }
        private void ProcDownload()
        {
            evtPerDownload = new ManualResetEvent(false);
            //计算总共需要下载的大小
            foreach (SysAutoUpdate f in downloadFileList)
            {
                total += f.fileSize;
            }
            // WaitOne(0) only polls, so the loop stops once OnFormClosing sets evtDownload or the
            // list is empty.
            while (!evtDownload.WaitOne(0, false))
            {
                if (downloadFileList.Count == 0)
                    break;
                SysAutoUpdate file = downloadFileList[0];


                ShowCurrentDownloadFileName(file.filePath);
                // A filePath containing ".." or a rooted path that resolves outside the base
                // directory is marked Fail without being downloaded.
                if (!IsUnderBaseDirectory(AppDomain.CurrentDomain.BaseDirectory + file.filePath + ".tmp"))
                {
                    file.operationType = "Fail";
                    alSuccessDownFile.Add(file);
                    downloadFileList.Remove(file);
                    ResetBindings();
                    continue;
                }
                clientDownload = new WebClient();
                clientDownload.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
                clientDownload.DownloadProgressChanged += new System.Net.DownloadProgressChangedEventHandler(OnDownloadProgressChanged);
                clientDownload.DownloadFileCompleted += new System.ComponentModel.AsyncCompletedEventHandler(OnDownloadFileCompleted);

                // Reset before the download starts, so the wait below blocks until this file's
                // completion handler runs.
                evtPerDownload.Reset();
                string address = EncodingUrlToGb2312(_downFileAddress + file.downAddress);
                string localfilepath = AppDomain.CurrentDomain.BaseDirectory + file.filePath + ".tmp";
                var dir = Path.GetDirectoryName(localfilepath);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                try
                {
                    // The appended time makes each request URL different, which works with
                    // NoCacheNoStore to avoid cached copies; the entry is passed as user state for
                    // the completion handler. An empty address from EncodingUrlToGb2312 makes the
                    // Uri constructor throw, and the catch marks the file Fail.
                    clientDownload.DownloadFileAsync(new Uri(address + "?rt=" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".asp"), localfilepath, file);
                    evtPerDownload.WaitOne();
                }
                catch (Exception)
                {
                    file.operationType = "Fail";
                    alSuccessDownFile.Add(file);
                }
                // Runs only after the completion handler has set evtPerDownload, so the client is
                // not disposed in the middle of a transfer.
                clientDownload.Dispose();
                clientDownload = null;
                downloadFileList.Remove(file);
                if (IsStop)
                {
                    if (downloadFileList.Count == 0)
                    {
                        Exit(true);
                    }
                    else
                    {
                        Exit(false);
                    }
                }

            }
            // OK closes with success only when nothing is left to download. Cancel keeps the form
            // open so the grid can be read, and sets isFinished so a later close skips the prompt.
            if (!IsStop)
            {
                if (MessageBox.Show(this, "全部更新完成,\"按取消\"查看更新日志!", "自动升级", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    if (downloadFileList.Count == 0)
                    {
                        Exit(true);
                    }
                    else
                    {
                        Exit(false);
                    }
                }
                else
                {
                    isFinished = true;
                }

            }
            evtDownload.Set();
        }

        /// <summary>
        /// Runs when a transfer ends. It updates overall progress, checks the MD5 of the ".tmp"
        /// file against udf1, moves any existing target into the backup folder as ".old", unzips
        /// the ".tmp" onto the target and marks the entry Success. Every failure path goes through
        /// SetFail, and the finally block always releases the waiting worker.
        /// </summary>
        private void OnDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {

            SysAutoUpdate file = e.UserState as SysAutoUpdate;
            try
            {
                if (e.Error == null)
                {
                    // Overall progress example: total 2000 with 500 already done, plus a completed
                    // 1500-byte file, gives 2000 == total, so both bars show 100.
                    nDownloadedTotal += file.fileSize;

                    if (nDownloadedTotal == total)
                        SetProcessBar(100, 100);
                    else
                        SetProcessBar(0, (int)(nDownloadedTotal * 100 / total));



                    string fileName = AppDomain.CurrentDomain.BaseDirectory + file.filePath;
                    string tempfilename = fileName + ".tmp";

                    string md5 = string.Empty;

                    // An empty udf1 or the no-MD5 sentinel is copied to md5, so the comparison
                    // below passes without hashing; a null udf1 also passes, because null == null.
                    if (string.IsNullOrEmpty(file.udf1) || file.udf1 == CONST_NO_MD5)
                    {
                        md5 = file.udf1;
                    }
                    else
                    {
                        md5 = GetMD5HashFromFile(tempfilename);
                    }
                    if (file.udf1 == md5)//比较md5
                    {

                        string oldFileDir = AppDomain.CurrentDomain.BaseDirectory + strOldFileDirName;
                        if (!Directory.Exists(oldFileDir))
                        {
                            Directory.CreateDirectory(oldFileDir);
                        }
                        // filePath is appended directly to the backup folder name, and
                        // CheckFileDirIsExist creates the folders that path needs.
                        string oldFilePath = oldFileDir + file.filePath;
                        CheckFileDirIsExist(oldFilePath);
                        // Files whose path contains either of these names are not unpacked and
                        // keep their ".tmp" file, yet are still marked Success.
                        if (!(file.filePath.Contains("ICSharpCode.SharpZipLib") ||
                                file.filePath.Contains("AutoUpdate")))
                        {
                            bool backup = File.Exists(fileName);
                            if (backup)//备份旧文件
                            {
                                if (File.Exists(oldFilePath + ".old"))
                                {
                                    File.Delete(oldFilePath + ".old");
                                }

                                // Any earlier ".old" backup was deleted just above, because
                                // File.Move throws if the destination exists.
                                File.Move(fileName, oldFilePath + ".old");
                            }
                            try
                            {
                                UnZip(fileName + ".tmp", fileName);//文件解压
                            }
                            catch (Exception ex1)
                            {
                                // Undoes a partial install: the half-written target is deleted and
                                // the backup is moved back into place.
                                File.Delete(fileName);
                                if (backup)//还原旧文件
                                {
                                    File.Move(oldFilePath + ".old", fileName);
                                }
                                SetFail(file);
                                return;
                            }
                        }
                        if (!(file.filePath.Contains("ICSharpCode.SharpZipLib") ||
                                file.filePath.Contains("AutoUpdate")))
                        {
                            File.Delete(fileName + ".tmp");
                        }
                        // Only this path adds a completed file to the outcome list; files that go
                        // through SetFail in this handler are not added.
                        file.operationType = "Success";
                        alSuccessDownFile.Add(file);
                        ResetBindings();

                    }
                    else
                    {
                        SetFail(file);

                    }


                }
                else
                {
                    SetFail(file);
                }

            }
            catch (Exception ex)
            {

                SetFail(file);
            }
            finally
            {
                evtPerDownload.Set();//解除主线程阻塞
            }

        }

        /// <summary>
        /// Deletes the downloaded ".tmp" file, marks the entry Fail and refreshes the grid; it does
        /// not add the entry to alSuccessDownFile.
        /// </summary>
        private void SetFail(SysAutoUpdate file)
        {
            string fileName = AppDomain.CurrentDomain.BaseDirectory + file.filePath;
            string tempfilename = fileName + ".tmp";
            if (File.Exists(tempfilename))
                File.Delete(tempfilename);

            file.operationType = "Fail";
            ResetBindings();
        }






        /// <summary>
        /// Called from non-UI threads; Invoke blocks until the UI thread has refreshed the grid,
        /// and false means only values changed, not the schema.
        /// </summary>
        private void ResetBindings()
        {
            this.Invoke(new MethodInvoker(delegate()
            {
                this.sysAutoUpdateBindingSource.ResetBindings(false);
            }));
        }

        /// <summary>
        /// Resolves the path with Path.GetFullPath and checks that it starts with the base
        /// directory plus a trailing separator, ignoring case. For example, with base C:\app\,
        /// "C:\app\..\x.dll" becomes C:\x.dll and fails; an invalid path throws and also returns
        /// false.
        /// </summary>
        private static bool IsUnderBaseDirectory(string fullPath)
        {
            try
            {
                string root = Path.GetFullPath(AppDomain.CurrentDomain.BaseDirectory);
                if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    root += Path.DirectorySeparatorChar;
                }
                return Path.GetFullPath(fullPath).StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Creates every folder on the path relative to the base directory, leaving out the last
        /// segment, which is the file name. For example, base + @"a\b\f.dll" creates base\a and
        /// then base\a\b.
        /// </summary>
        public static void CheckFileDirIsExist(string filename)//检查文件路径
        {
            string rootpath = AppDomain.CurrentDomain.BaseDirectory;
            filename = filename.Replace(rootpath, "");
            string[] dirstarr = filename.Split(new char[] { '\\' });
            string dirName = "";
            for (int i = 0; i < dirstarr.Length - 1; i++)
            {
                if (dirName == "")
                {
                    dirName = dirstarr[i];
                }
                else
                {
                    dirName = Path.Combine(dirName, dirstarr[i]);
                }
                string pathName = Path.Combine(rootpath, dirName);
                if (!Directory.Exists(pathName))
                {
                    Directory.CreateDirectory(pathName);
                }

            }
        }

        /// <summary>
        /// Overall percentage counts the finished files plus this file's bytes so far: 500 done,
        /// 300 received, total 2000 gives 40. With total 0 it shows the per-file percentage
        /// instead.
        /// </summary>
        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            int totalPercentage = (int)(total > 0 ? (nDownloadedTotal + e.BytesReceived) * 100 / total : e.ProgressPercentage);
            SetProcessBar(e.ProgressPercentage, totalPercentage);

        }

        private delegate void ShowCurrentDownloadFileNameCallBack(string name);


        private void ShowCurrentDownloadFileName(string name)
        {
            if (labelCurrentItem.InvokeRequired)
            {
                ShowCurrentDownloadFileNameCallBack d = new ShowCurrentDownloadFileNameCallBack(ShowCurrentDownloadFileName);
                this.Invoke(d, new object[] { name });
            }
            else
            {
                this.labelCurrentItem.Text = name;
            }
        }


        private delegate void SetProcessBarCallBack(int current, int total);


        /// <summary>
        /// Marshals to the UI thread when needed by calling itself through Invoke; here total is
        /// the percentage parameter, not the byte-total field.
        /// </summary>
        private void SetProcessBar(int current, int total)
        {
            if (this.progressBarCurrent.InvokeRequired)
            {
                SetProcessBarCallBack d = new SetProcessBarCallBack(SetProcessBar);
                this.Invoke(d, new object[] { current, total });
            }
            else
            {
                this.progressBarCurrent.Position = current;
                this.progressBarTotal.Position = total;
            }
        }



        private delegate void ExitCallBack(bool success);


        /// <summary>
        /// Marshals to the UI thread; true also sets isFinished, so Close skips the prompt, and
        /// false leads to the confirmation in OnFormClosing.
        /// </summary>
        private void Exit(bool success)
        {
            if (this.InvokeRequired)
            {
                ExitCallBack d = new ExitCallBack(Exit);
                this.Invoke(d, new object[] { success });
            }
            else
            {
                this.isFinished = success;
                this.DialogResult = success ? DialogResult.OK : DialogResult.Cancel;
                this.Close();
            }
        }




        /// <summary>
        /// Extracts only the first entry of the zip archive into dstFile, creating or overwriting
        /// it.
        /// </summary>
        public static void UnZip(string srcFile, string dstFile)
        {

            using (FileStream inFile = new FileStream(srcFile, FileMode.Open, FileAccess.Read))
            {
                using (ICSharpCode.SharpZipLib.Zip.ZipInputStream zipStream =
                    new ICSharpCode.SharpZipLib.Zip.ZipInputStream(inFile))
                {
                    zipStream.GetNextEntry();
                    using (FileStream outFile = new FileStream(dstFile, FileMode.Create, FileAccess.Write))
                    {
                        int size;
                        byte[] bTemp = new byte[2048];
                        do
                        {
                            // Read returns 0 at the end of the entry; that last zero-length Write
                            // does nothing and ends the loop.
                            size = zipStream.Read(bTemp, 0, bTemp.Length);
                            outFile.Write(bTemp, 0, size);
                        } while (size > 0);
                        outFile.Flush();
                    }
                }
            }
        }

        /// <summary>
        /// 转换成gb2312编码 设置自动更新网站时采用此方法
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public string EncodingUrlToGb2312(string url)
        {
            if (!url.StartsWith("http://"))
                return "";
            StringBuilder sb = new StringBuilder("http://");
            string temp = url.Substring(7);

            string[] arr = temp.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);

            for (int i = 0; i < arr.Length; i++)
            {
                string s1 = arr[i];

                // The first segment is host and port and stays as it is; every later segment is
                // URL-encoded as GB2312 bytes, with spaces becoming "+".
                string s2 = i == 0 ? s1 : System.Web.HttpUtility.UrlEncode(s1, Encoding.GetEncoding("gb2312"));//主机和端口不编码
                sb.Append(s2);
                if (i != arr.Length - 1)
                {
                    sb.Append("/");
                }
            }
            return sb.ToString();
        }




    }
    }
