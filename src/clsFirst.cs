/*
 * Prepares one run of the program from its command line. It decodes the meta XML passed as
 * arguments, or reads it from disk when the single argument is "test". It then loads the server
 * config named in that XML, copies config and site options into static fields of clsDef, and
 * returns a form name that tells the caller what to open. getExeForm drives the sequence, and
 * getValueFromMetaXml re-parses clsDef.metaXml on every lookup, so clsDef.metaXml must be set
 * before any lookup. SetConfigValue must run before the DRM and site branches because it fills
 * clsDef.DRM and clsDef.site. Along the way updateLKRMS and updateLKRMS6 compare the local
 * lkrms5.exe and lkrms6.exe with the server copies by modification time, download a changed one,
 * relaunch it through startLkrms5 or startLkrms6 with the re-encoded meta XML held in _args, and
 * end this application.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Diagnostics;
using System.Web;
using System.Net;
using DevComponents.DotNetBar;
using System.Security.Cryptography;

namespace AlveLix
{
    /// <summary>
    /// Holds the start-up state for one run: the re-encoded meta XML used for relaunching, and a
    /// shared clsCommon helper used for config values, file access, logging and meta XML lookups.
    /// </summary>
    internal class clsFirst
    {
        /// <summary>
        /// Meta XML with spaces turned into ^ and double quotes into #, the inverse of the argument
        /// decoding in getExeForm. This lets it be passed as the command line of lkrms5.exe or
        /// lkrms6.exe without being split at spaces or broken at quotes. It stays empty until
        /// getExeForm has read the meta XML.
        /// </summary>
        private string _args = string.Empty;

        /// <summary>
        /// Single helper instance shared by every method here for getConfig, getMeatXml, file reads
        /// and writes, folder handling and logging.
        /// </summary>
        private clsCommon cComm = new clsCommon();

        public clsFirst()
        {
        }

        /// <summary>
        /// Runs start-up and returns the form name read from the meta XML element exeform, or a
        /// fixed name. It returns "check" right after the meta XML is read, and "SUITGIAN" when
        /// gianinfo is present but exeform is empty. The order matters: paths and flags first, then
        /// meta XML, then config XML, then SetConfigValue, then the update checks and site
        /// settings. Any exception in the main block is shown in a message box, and the method
        /// returns whatever sForm held at that point.
        /// </summary>
        public string getExeForm(string[] args)
        {
            // Starts the shared stopwatch; the numbered watchTime calls below record labelled
            // checkpoints against it.
            clsDef.watch.Start();

            // Gives clsWin.regHwp the path of a DLL that sits beside this executable, then clears
            // leftover processes and files through clsWin before any other setup.
            clsWin.regHwp(Path.Combine(Application.StartupPath, @"FilePathCheckerModule.dll"));
            clsWin.kill_autoHwpProcess();

            clsWin.deleteAsvFiles();
            clsCommon.make_dtJun(clsDef.dtJun);

            clsCommon.watchTime("001  clsCommon.make_dtJun(clsDef.dtJun)");
            cComm.assignManger();
            // Every path below is built from clsDef.velvetixDrive. _folder keeps the velvetix
            // folder with a trailing backslash so that file names can be appended directly, as the
            // test branch does.
            clsDef.folder = string.Format ("{0}\\velvetix\\",clsDef.velvetixDrive);
            _folder = clsDef.folder;

            // Paths of two helper executables, stored in clsDef for use elsewhere.
            clsDef.ProcessExecuteExe = string.Format ("{0}\\velvetix\\exe\\ProcessExecute.exe",clsDef.velvetixDrive);
            clsDef.ProcessEndExe = string.Format ("{0}\\velvetix\\exe\\ProcessEnd.exe",clsDef.velvetixDrive);


            // An ini file path and its folder on the same drive, kept in clsDef.
            clsDef._strIniFile = string.Format ("{0}\\HandySoft\\HANDYGroupware8\\bin\\attach.ini",clsDef.velvetixDrive);
            clsDef._strIniFilePath = string.Format ("{0}\\HandySoft\\HANDYGroupware8\\bin",clsDef.velvetixDrive);
            
            string sMsgPath = string.Format ("{0}\\velvetix\\msg.txt",clsDef.velvetixDrive);
            // A msg.txt holding exactly "1" turns on MSG_SHOW, which makes every WMsg call guarded
            // by it pop up a diagnostic value. The comparison is exact, and unlike siyoun.txt
            // below the text is not trimmed here.
            string sText = cComm.readFile(sMsgPath);
            if (sText.Equals("1")) clsDef.MSG_SHOW = true;

            // Daily log file name. Year, month and day are joined without zero padding, so
            // one-digit months and days give shorter names.
            clsDef.LogFile = string.Format("{0}\\velvetix\\log\\",clsDef.velvetixDrive) + System.DateTime.Now.Year.ToString() + System.DateTime.Now.Month.ToString() + System.DateTime.Now.Day.ToString() + ".log";
            
            // The log folder is created when missing so that later LogWrite calls have somewhere
            // to write.
            if (!Directory.Exists(string.Format("{0}\\velvetix\\log",clsDef.velvetixDrive)))
            {
                cComm.createFolder(string.Format("{0}\\velvetix\\log",clsDef.velvetixDrive));
            }

            //log를 남길 것인지 체크
            clsCommon.watchTime("002   cComm.createFolder");
            // log.txt works like msg.txt: exactly "1" turns on WRITE_LOG. sText is reused, so the
            // MSG_SHOW message just below shows the log.txt content.
            string sLog = string.Format ("{0}\\velvetix\\log.txt",clsDef.velvetixDrive);
            sText = cComm.readFile(sLog);
            if (sText.Equals("1")) clsDef.WRITE_LOG = true;

            if (clsDef.MSG_SHOW) clsCommon.WMsg(sText, "2222-4 sLog");

            // Number built from hour, minute and millisecond, joined as text without padding. For
            // example, 9 hours, 5 minutes and 47 ms give "9"+"5"+"47", which converts to 9547. The
            // largest possible text, 23, 59 and 999, gives 2359999, which fits an Int32.
            string sTime = System.DateTime.Now.Hour.ToString() + System.DateTime.Now.Minute.ToString() + System.DateTime.Now.Millisecond.ToString();
            clsDef.RandomCount = Convert.ToInt32(sTime);
            string sForm = string.Empty;

            try
            {
                // No arguments means there is no meta XML to work with, so a message is shown and
                // the application is asked to exit.
                if (args.Length == 0)
                {
                    clsCommon.WMsg("잘못된 접근입니다.", "실행불가");
                    Application.Exit();
                }
                else if (args[0] == "test")
                {
                    // The single argument "test" is debug mode. The meta XML comes from a file in
                    // _folder instead of the command line, with the server or no-DB variant chosen
                    // by clsDef.serverMode, and it is decoded the same way as real arguments.
                    clsDef.debug = true;
                    
                    if (!File.Exists(_folder + "metaXml.xml"))
                    {
                        clsCommon.WMsg(_folder + "metaXml.xml\r파일을 찾지 못했습니다!", "getExeForm");
                        Application.Exit();
                    }
                    
                    if (clsDef.serverMode)
                        clsDef.metaXml = cComm.readFile(_folder + "metaXml.xml");
                    else
                        clsDef.metaXml = cComm.readFile(_folder + "metaXml4notDB.xml");
                    
                    // Same decoding as command-line input: URL-decode, then turn ^ into a space
                    // and # into a double quote.
                    clsDef.metaXml = HttpUtility.UrlDecode(clsDef.metaXml);
                    clsDef.metaXml = clsDef.metaXml.Replace("^", " ").Replace("#", "\"");
                }
                else
                {
                    // In real runs the meta XML may arrive split over several arguments. The
                    // pieces are joined with no separator, and in each piece ^ becomes a space and
                    // # a double quote. For example, the arguments <a^id=#1#> and </a> join to <a
                    // id="1"></a>.
                    string sMetaXmlEncoded = string.Empty;
                
                    foreach (string sTmp in args)
                    {
                        sMetaXmlEncoded += sTmp.Replace("^", " ").Replace("#", "\"");
                    }

                    // URL decoding runs after the first replacement. The replacement is then
                    // repeated because decoding can produce new ^ or # characters from %5E or %23.
                    clsDef.metaXml = HttpUtility.UrlDecode(sMetaXmlEncoded);
                    clsDef.metaXml = clsDef.metaXml.Replace("^", " ").Replace("#", "\"");
                }
                
                if (clsDef.MSG_SHOW) clsCommon.WMsg(clsDef.metaXml, "2222");
                
                // _args is filled here, before either update check can relaunch an executable with
                // it.
                _args = clsDef.metaXml.Replace(" ", "^").Replace("\"", "#");
                
                clsCommon.watchTime("003   clsDef.metaXml.Replace");
                
                // jspConfig set to "1" in the meta XML makes the config URL and both update URLs
                // use a fixed jsp path appended to LawXmlconfigurl.
                if (getValueFromMetaXml("jspConfig") == "1") clsDef.jspConfig_metaXml = true;
                
                if (clsDef.MSG_SHOW) clsCommon.WMsg(clsDef.metaXml, "2222-1");
                // Both fields receive the same filecd value.
                clsDef.RaltatixProc4an = getValueFromMetaXml("filecd");
                clsDef.RaltatixProc = getValueFromMetaXml("filecd");

                sForm = getValueFromMetaXml("exeform");

                // Only the exact text "1" turns this option on; any other value, including a
                // missing element, turns it off. SetConfigValue can later turn it off again in
                // debug mode for one site.
                if (getValueFromMetaXml("PBEWithMD5AndDES") == "1")
                {
                    clsDef.PBEWithMD5AndDES = true;
                }
                else
                {
                    clsDef.PBEWithMD5AndDES = false;
                }

                if (clsDef.MSG_SHOW)  clsCommon.WMsg(sForm, "2222-2");
                // The "check" form returns here, before config loading, folder cleanup, update
                // checks and site settings.
                if (sForm == "check") return "check";

                if (clsDef.MSG_SHOW)
                {
                    clsCommon.WMsg(clsDef.metaXml, "2222-190");
                    cComm.LogWrite("\r\nlog-2222-190\r\n" + clsDef.metaXml);

                }
                string sConfigUrl = getValueFromMetaXml("LawXmlconfigurl");

                if (clsDef.MSG_SHOW)
                {
                    clsCommon.WMsg(sConfigUrl, "2222-200");
                    cComm.LogWrite("\r\nlog-2222-200\r\n" + sConfigUrl);
                }

                // In jspConfig mode the fixed jsp path is appended directly to LawXmlconfigurl,
                // with no separator added.
                if (clsDef.jspConfig_metaXml) sConfigUrl += "jsp/bylaw/dllapp/lawedit.jsp";
                clsDef.ServerConfigFilePath = sConfigUrl;

                if (clsDef.MSG_SHOW)
                {
                    clsCommon.WMsg(clsDef.ServerConfigFilePath, "2222-201");
                    cComm.LogWrite("\r\nlog-2222-201\r\n" + clsDef.ServerConfigFilePath);

                }

                // ServerConfigFilePath is set just before GetConfigXml is called, and the result
                // is logged before it is checked.
                clsDef.configXml = cComm.GetConfigXml();

                if (clsDef.MSG_SHOW) clsCommon.WMsg(sForm, "2222-52");
                cComm.LogWrite("\r\nlog-002\r\n" + clsDef.configXml);

                if (clsDef.MSG_SHOW)
                {
                    clsCommon.WMsg(clsDef.configXml, "2");
                    cComm.LogWrite2(clsDef.configXml);
                }

                // An empty config XML shows a message and asks the application to exit.
                if (clsDef.configXml.Equals(""))
                {
                    clsCommon.WMsg("config 파일을 읽지 못했습니다.!", "getExeForm");
                    Application.Exit();
                }

                cComm.LogWrite("\r\nlog-001\r\n" + clsDef.metaXml);

                clsCommon.watchTime("004   cComm.LogWrite");

                // The temp folder named by config TmpPath is deleted and created again. The send
                // folder is recreated the same way and gets fresh copies of the config XML and the
                // decoded meta XML.
                clsDef.tmpPath = cComm.getConfig("TmpPath");
                               
                cComm.deleteFolder("TmpPath");
                
                cComm.createFolder("TmpPath");
                cComm.deleteFolder4send(string.Format("{0}\\velvetix\\send",clsDef.velvetixDrive));
                cComm.createFolder4send(string.Format("{0}\\velvetix\\send",clsDef.velvetixDrive));
                cComm.wrtieFile(string.Format("{0}\\velvetix\\send\\config.xml",clsDef.velvetixDrive), clsDef.configXml);
                cComm.wrtieFile(string.Format("{0}\\velvetix\\send\\metaXml.xml",clsDef.velvetixDrive), clsDef.metaXml);

                // Both lkrms executables are passed the AppName config value through
                // ChromeExeTitleChange.
                cComm.ChromeExeTitleChange(string.Format("{0}\\velvetix\\exe\\lkrms5.exe",clsDef.velvetixDrive),cComm.getConfig ("AppName"));
                cComm.ChromeExeTitleChange (string.Format ("{0}\\velvetix\\exe\\lkrms6.exe",clsDef.velvetixDrive),cComm.getConfig ("AppName"));

                clsCommon.watchTime("005   cComm.ChromeExeTitleChange");

                // siyoun.txt and CONTRACT.txt switch their flags on only for the trimmed text "1".
                // Each flag is reset to false first, so a missing file or a different value leaves
                // it off.
                clsDef.SiYounNoteBook = false;
                sText = cComm.readFile (string.Format ("{0}\\velvetix\\siyoun.txt",clsDef.velvetixDrive)).Trim();
                if (sText == "1") clsDef.SiYounNoteBook = true;

                clsDef.CONTRACT = false;
                sText = cComm.readFile(string.Format("{0}\\velvetix\\CONTRACT.txt",clsDef.velvetixDrive)).Trim();
                if (sText == "1")
                {
                    clsDef.CONTRACT = true;
                }
                clsCommon.watchTime("006   sText = cComm.readFile(");
                // SetConfigValue must run here because the DRM check, the site checks and the
                // bracket logic below read the fields it sets.
                SetConfigValue();
                clsCommon.watchTime("007   SetConfigValue");

                // The BYUL form needs only its URL and name from the meta XML. It returns before
                // DRM setup, the update checks and the site settings.
                if (sForm == "BYUL")
                {
                    clsDef.ByulUrl = getValueFromMetaXml("ByulUrl");
                    clsDef.ByulName = getValueFromMetaXml("ByulName");
                    return sForm;
                }
                
                // With DRM on, site-specific files are copied from the exe folder into
                // exe\fsdinit\conf, overwriting older copies. Debug runs skip the copies but still
                // create the folder, and sites other than the two listed copy nothing. A missing
                // source file throws into the outer catch.
                if (clsDef.DRM)
                {
                    string sFileFolder = string.Format("{0}\\velvetix\\exe\\fsdinit\\conf",clsDef.velvetixDrive);
                    string sCopyFolder = string.Format("{0}\\velvetix\\exe",clsDef.velvetixDrive);
                    if (!Directory.Exists(sFileFolder))
                    {
                        Directory.CreateDirectory(sFileFolder);
                    }
                    if (!clsDef.debug)
                    {
                        if (clsDef.site == clsDef.SiteList.ZENTENIA)
                        {
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "0000000000011183.conf"), Path.Combine(sFileFolder, "0000000000011183.conf"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "0000000000011184.conf"), Path.Combine(sFileFolder, "0000000000011184.conf"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "APP_54E6711FB81C8777041D91703FDE198EF2DD199E.cer"), Path.Combine(sFileFolder, "APP_54E6711FB81C8777041D91703FDE198EF2DD199E.cer"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "APP_54E6711FB81C8777041D91703FDE198EF2DD199E.pfx"), Path.Combine(sFileFolder, "APP_54E6711FB81C8777041D91703FDE198EF2DD199E.pfx"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "content-header30.xml"), Path.Combine(sFileFolder, "content-header30.xml"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "content-header33.xml"), Path.Combine(sFileFolder, "content-header33.xml"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "DK_FSN_DOCUMENT_0082AF35E23F6E0655701C2B792004259BF6D8765F4B84796FB919A914A3804C.pfx"), Path.Combine(sFileFolder, "DK_FSN_DOCUMENT_0082AF35E23F6E0655701C2B792004259BF6D8765F4B84796FB919A914A3804C.pfx"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "FED4000000011183.conf"), Path.Combine(sFileFolder, "FED4000000011183.conf"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "FED4000000011184.conf"), Path.Combine(sFileFolder, "FED4000000011184.conf"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "fse-content-header33.xml"), Path.Combine(sFileFolder, "fse-content-header33.xml"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "fsn-header16.xml"), Path.Combine(sFileFolder, "fsn-header16.xml"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "fsn-header20.xml"), Path.Combine(sFileFolder, "fsn-header20.xml"), true);
                        }
                        else if (clsDef.site == clsDef.SiteList.PELTENEX)
                        {
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "0000000000010630.conf"), Path.Combine(sFileFolder, "0000000000010630.conf"), true);
                            System.IO.File.Copy(Path.Combine(sCopyFolder, "fsn-header20.xml"), Path.Combine(sFileFolder, "fsn-header20.xml"), true);
                        }

                    }

                }

                // viewSize is optional. An empty value keeps the current clsDef.viewSize, and a
                // non-numeric one throws into the outer catch.
                string sViewSize = cComm.getConfig("viewSize");
                if (sViewSize != "") clsDef.viewSize = Convert.ToInt32(sViewSize);

                // Debug runs read the meta XML from disk, so it is not saved back.
                if (args[0] != "test") cComm.saveMetaXml();
                clsCommon.watchTime("008   saveMetaXml");


                // lkrms5.exe is not checked for PRIRIRA, while lkrms6.exe is checked for every
                // site. Either check can end the application after relaunching a new executable.
                if (clsDef.site != clsDef.SiteList.PRIRIRA)
                {
                    updateLKRMS();
                    clsCommon.watchTime("009   updateLKRMS");
                }
                
                updateLKRMS6();
                clsCommon.watchTime("010   updateLKRMS6");

                if (clsDef.MSG_SHOW) clsCommon.WMsg(clsDef.metaXml, "3333");
                
                // hwpcomp 2011.08.26 추가
                if (sForm == "hwpcomp")
                {

                    // hwpcomp works on two files. The paths, titles and revision dates of both
                    // come from the meta XML, and the form returns before the site settings.
                    clsDef.file1 = getValueFromMetaXml("file1");
                    clsDef.file2 = getValueFromMetaXml("file2");
                    clsDef.file1Title = getValueFromMetaXml("file1Title");
                    clsDef.file2Title = getValueFromMetaXml("file2Title");
                    clsDef.file1Revdt = getValueFromMetaXml("file1Revdt");
                    clsDef.file2Revdt = getValueFromMetaXml("file2Revdt");

                    return sForm;
                }

                //다운로드
                if (sForm == "downloadfile")
                {
                    // downloadfile returns with nothing further set up.
                    return sForm;
                }
                // A gianinfo element with no exeform gives the fixed form name SUITGIAN.
                if (getValueFromMetaXml("gianinfo") != "" && getValueFromMetaXml("exeform") == "")
                {
                    return "SUITGIAN";
                }

                // center and LANDSCAPE depend on the site. PELMERIO is landscape without
                // centering, the five listed sites are landscape and centered, and any other site
                // is portrait without centering.
                if (clsDef.site == clsDef.SiteList.PELMERIO)
                {
                    clsDef.center = "0";
                    clsDef.LANDSCAPE = true;
                }
                else if (clsDef.site == clsDef.SiteList.PRIDENIX || clsDef.site == clsDef.SiteList.KR || clsDef.site == clsDef.SiteList.MELVORIX || clsDef.site == clsDef.SiteList.PELTENEX || clsDef.site == clsDef.SiteList.EVVITRO)
                {
                    clsDef.center = "1";
                    clsDef.LANDSCAPE = true;
                }
                else
                {
                    clsDef.center = "0";
                    clsDef.LANDSCAPE = false;
                }

                // Brackets around buchick text: MELTERIX uses square brackets, buchickLT or the
                // four listed sites use angle brackets, and all others use round ones, each left
                // bracket having a leading space. BELVAVIK is then set to "<" with no space, so
                // for that site the earlier " <" does not remain.
                if (clsDef.site == clsDef.SiteList.MELTERIX)
                {
                    clsDef._sLeftParanth4buchick = " [";
                    clsDef._ssRightParanth4buchick = "]";
                }
                else if (clsDef.buchickLT || clsDef.site == clsDef.SiteList.GALNENO || clsDef.site == clsDef.SiteList.BUD || clsDef.site == clsDef.SiteList.BELVAVIK || clsDef.site == clsDef.SiteList.BELRELIA)
                {
                    clsDef._sLeftParanth4buchick = " <";
                    clsDef._ssRightParanth4buchick = ">";
                }
                else
                {
                    clsDef._sLeftParanth4buchick = " (";
                    clsDef._ssRightParanth4buchick = ")";
                }

                if (clsDef.site == clsDef.SiteList.BELVAVIK)
                {
                    clsDef._sLeftParanth4buchick = "<";
                    clsDef._ssRightParanth4buchick = ">";
                }
                clsCommon.watchTime("011   _ssRightParanth4buchick");
                // Book variables are loaded for every form except the four listed.
                if (sForm != "KIERMULTIGIAN" && sForm != "ICPARULEGIAN" && sForm != "downlaw" && sForm != "MULTIGIAN")
                {
                    SetVariableVaule();
                    clsCommon.watchTime("012   SetVariableVaule");
                }
                // User fields come from the meta XML through cComm.getMeatXml, and noopen is on
                // only for exactly "Y".
                clsDef.Meta.sabun = cComm.getMeatXml("sabun");
                clsDef.Meta.dept = cComm.getMeatXml("dept");
                clsDef.Meta.name = cComm.getMeatXml("name");

                if (cComm.getMeatXml("noopen") == "Y")
                {
                    clsDef.Meta.bnoopen = true;
                }
                else
                {
                    clsDef.Meta.bnoopen = false;
                }

                // Attachment and file details are kept as plain strings; a missing element gives
                // an empty string.
                clsDef.attachfile = getValueFromMetaXml("attachfile");
                clsDef.attachfilecd = getValueFromMetaXml("attachfilecd");
                clsDef.attachfilemode = getValueFromMetaXml("attachfilemode");
                clsDef.attachfilegyuljaeurl = getValueFromMetaXml("attachfilegyuljaeurl");
                clsDef.attachfilemail = getValueFromMetaXml("attachfilemail");
                clsDef.fileinfo = getValueFromMetaXml("fileinfo");

                clsDef.sfname = getValueFromMetaXml("sfname");
                clsDef.wonan = getValueFromMetaXml("wonan");

                if (clsDef.MSG_SHOW) clsCommon.WMsg(clsDef.metaXml, "444");
       
                // The text of the last checkpoint is kept in clsDef.watchMsg.
                clsDef.watchMsg = clsCommon.watchTime("013   getValueFromMetaXml");
            }
            catch (Exception ex)
            {
                // The exception text is shown, and execution then falls through to return sForm.
                clsCommon.WMsg(args.ToString() + "/r" + ex.ToString(), "getExeForm");
            }

            if (clsDef.MSG_SHOW) clsCommon.WMsg("sForm = " + sForm, "sForm");
            return sForm;
        }

        /// <summary>
        /// Keeps lkrms5.exe in the exe folder in step with the server copy. The server address is
        /// LawXmlconfigurl with its config file name replaced by lkrms5.exe, or the fixed jsp path
        /// when jspConfig is on. A download happens when the server Last-Modified time and the
        /// local write time differ by more than 300 seconds in either direction. Outside debug mode
        /// the new file is then started and this application exits. All exceptions are swallowed,
        /// so a failed check does not stop start-up.
        /// </summary>
        private void updateLKRMS()
        {
            try
            {
                string sPath = cComm.getConfig("exeDownPath");
                sPath = string.Format("{0}\\velvetix\\exe",clsDef.velvetixDrive);
                if (sPath == "") return;

                string sNewFile = getValueFromMetaXml("LawXmlconfigurl").Trim().Replace("AlveLix.exe.config", "lkrms5.exe");
                
                if (clsDef.site == clsDef.SiteList.PRIRIRA)
                {
                    sNewFile = getValueFromMetaXml("LawXmlconfigurl").Trim().Replace("AlveLix.xml", "lkrms5.exe");
                }
                
                if (clsDef.jspConfig_metaXml) sNewFile = getValueFromMetaXml("LawXmlconfigurl").Trim() + "jsp/bylaw/dllapp/lkrms5.exe";

                string sFile = sPath + "\\lkrms5.exe";
                // When lkrms5.exe does not exist, FileInfo reports the earliest file time, so the
                // difference is large and the file is downloaded.
                FileInfo fi = new FileInfo(sFile);
                
                DateTime dt_lkrms5_app = fi.LastWriteTime;

                // If the server cannot be reached, getServrLastModified returns the local time,
                // the difference is zero and nothing is downloaded.
                DateTime dt_new_lkrms5 = getServrLastModified(sNewFile, dt_lkrms5_app);
                long lng_new_lkrms5 = dt_new_lkrms5.ToFileTime();
                long lng_local_lkrms5 = dt_lkrms5_app.ToFileTime();

                
                // FileTime counts 100-nanosecond ticks, so dividing by 10,000,000 gives whole
                // seconds. For example, a server copy ten minutes newer gives 6,000,000,000 ticks,
                // which is 600 seconds and above the 300-second limit. A two-minute gap gives 120
                // seconds and no download.
                long abs_lngNewLng_old_lkrms5 = Math.Abs((lng_new_lkrms5 - lng_local_lkrms5) / 10000000);

                if (abs_lngNewLng_old_lkrms5 > 300)
                {
                    WebClient c = new WebClient();
                    c.DownloadFile(sNewFile, sFile);
                    fi = new FileInfo(sFile);
                    // Setting the write time to the server value makes the next comparison come
                    // out at zero.
                    fi.LastWriteTime = dt_new_lkrms5;

                    // Debug runs only report the change; the relaunch and exit happen only in
                    // normal runs.
                    if (clsDef.debug) clsCommon.WMsg("lkrms5.exe 변경 사항을 반영하기 위해 프로그램을 다시 시작 합니다.");

                    if (!clsDef.debug)
                    {
                        startLkrms5();

                        Application.Exit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Same update as updateLKRMS, but for lkrms6.exe, with two differences. The server address
        /// is found by replacing the last slash-separated segment of LawXmlconfigurl, and the check
        /// is skipped when lkrms6.exe is not already in the exe folder.
        /// </summary>
        private void updateLKRMS6()
        {
            try
            {
                string sPath = cComm.getConfig("exeDownPath");
                sPath = string.Format("{0}\\velvetix\\exe",clsDef.velvetixDrive);
                if (sPath == "") return;

                string finalConfig = getValueFromMetaXml("LawXmlconfigurl").Trim();
                // Reversing the split puts the last path segment first. A URL that ends in a slash
                // has an empty last segment, so lkrms6.exe is appended. Otherwise that segment is
                // replaced, turning a/b/cfg.xml into a/b/lkrms6.exe. Replace changes every
                // occurrence of the segment text in the URL, not only the last one.
                string[] arConfigs = finalConfig.Split('/');

                Array.Reverse(arConfigs);
                string strFile = arConfigs[0];

                string sNewFile = strFile == "" ? finalConfig + "lkrms6.exe" : finalConfig.Replace(strFile, "lkrms6.exe");
  
                if (clsDef.jspConfig_metaXml) sNewFile = getValueFromMetaXml("LawXmlconfigurl").Trim() + "jsp/bylaw/dllapp/lkrms6.exe";
                string sFile = sPath + "\\lkrms6.exe";

                // Only an existing lkrms6.exe is updated; a missing one is not downloaded here.
                if (!File.Exists(sFile))
                {
                    return;
                }

                FileInfo fi = new FileInfo(sFile);

                DateTime dt_lkrms6_app = fi.LastWriteTime;

                DateTime dt_new_lkrms6 = getServrLastModified(sNewFile, dt_lkrms6_app);
                long lng_new_lkrms6 = dt_new_lkrms6.ToFileTime();
                long lng_local_lkrms6 = dt_lkrms6_app.ToFileTime();

                // Seconds between the two times, computed as in updateLKRMS; more than 300
                // triggers a download.
                long abs_lngNewLng_lkrms6 = Math.Abs((lng_new_lkrms6 - lng_local_lkrms6) / 10000000);

                if (abs_lngNewLng_lkrms6 > 300)
                {
                    WebClient c = new WebClient();
                    c.DownloadFile(sNewFile, sFile);
                    // fi was created before the download, and setting LastWriteTime writes to the
                    // file on disk, so the downloaded file receives the server time.
                    fi.LastWriteTime = dt_new_lkrms6;

                    if (clsDef.debug) clsCommon.WMsg("lkrms6.exe 변경 사항을 반영하기 위해 프로그램을 다시 시작 합니다.");

                    if (!clsDef.debug)
                    {
                        startLkrms6();

                        Application.Exit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reports whether a server file and a local file differ. It returns true when the local
        /// file is missing, when the times differ at all, or when any step fails, including the
        /// request itself. It returns false only when the server Last-Modified time equals the
        /// local write time exactly.
        /// </summary>
        private bool isLKrmsChange(string serverFile, string localFile)
        {
            try
            {
                Uri uri = new Uri(serverFile);
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(uri);
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                DateTime lastModified = httpResponse.LastModified;

                httpResponse.Close();

                if (!File.Exists(localFile)) return true;

                FileInfo fi = new FileInfo(localFile);
                DateTime lastWrite = fi.LastWriteTime;

                if (DateTime.Compare(lastModified, lastWrite) != 0)
                    return true;
                else
                    return false;
            }
            catch
            {
                return true;
            }
        }

        /// <summary>
        /// Reads the Last-Modified header of serverFile from a full response and closes the
        /// response right away. Any failure, such as a bad URI or no connection, returns pcFile.
        /// The callers pass the local time as pcFile, so a failed check looks like no change.
        /// </summary>
        private DateTime getServrLastModified(string serverFile, DateTime pcFile)
        {
            try
            {
                Uri uri = new Uri(serverFile);
                HttpWebRequest httpRequest = (HttpWebRequest)WebRequest.Create(uri);
                HttpWebResponse httpResponse = (HttpWebResponse)httpRequest.GetResponse();
                DateTime lastModified = httpResponse.LastModified;

                httpResponse.Close();

                return lastModified;
            }
            catch
            {
                return pcFile;
            }
        }

        /// <summary>
        /// Starts lkrms5.exe with _args as its command line, so it receives the same meta XML this
        /// run decoded. A missing or zero-length file shows a message instead. It then asks this
        /// application to exit and waits, polling each second, until the started process has
        /// exited.
        /// </summary>
        private void startLkrms5()
        {
            Process p = new Process();
            string sFile = string.Format ("{0}\\velvetix\\exe\\lkrms5.exe",clsDef.velvetixDrive);
            p.StartInfo.FileName = sFile;
            p.StartInfo.Arguments = _args;
            p.EnableRaisingEvents = true;

            FileInfo finfo = new FileInfo(p.StartInfo.FileName);
            if (finfo.Exists && finfo.Length > 0)
            {
                try
                {
                    p.Start();

                }
                catch (Exception ex)
                {
                    clsCommon.WMsg("LKRMS 프로그램을 실행 할 수 없습니다!" + "\r" + ex.ToString(), "startProcess");
                }
            }
            else
            {
                clsCommon.WMsg("LKRMS 프로그램을 실행 할 수 없습니다!" + "\r\r" + "파일사이즈가 0 이거나 파일이 없습니다.", "startLkrms5");
            }

            Application.Exit();
            // WaitForExit(1000) returns true once the process ends; Refresh between waits updates
            // the cached process data.
            do
            {
                if (!p.HasExited)
                {
                    p.Refresh();
                }
            } while (!p.WaitForExit(1000));
        }

        /// <summary>
        /// Same as startLkrms5, but for lkrms6.exe, with the same _args and the same wait loop.
        /// </summary>
        private void startLkrms6()
        {
            Process p = new Process();
            string sFile = string.Format("{0}\\velvetix\\exe\\lkrms6.exe",clsDef.velvetixDrive);
            p.StartInfo.FileName = sFile;
            p.StartInfo.Arguments = _args;
            p.EnableRaisingEvents = true;

            FileInfo finfo = new FileInfo(p.StartInfo.FileName);
            if (finfo.Exists && finfo.Length > 0)
            {
                try
                {
                    p.Start();

                }
                catch (Exception ex)
                {
                    clsCommon.WMsg("LKRMS 프로그램을 실행 할 수 없습니다!" + "\r" + ex.ToString(), "startProcess");
                }
            }

            else
            {

                clsCommon.WMsg("LKRMS 프로그램을 실행 할 수 없습니다!" + "\r\r" + "파일사이즈가 0 이거나 파일이 없습니다.", "startLkrms6");
            }

            Application.Exit();
            do
            {
                if (!p.HasExited)
                {
                    p.Refresh();
                }
            } while (!p.WaitForExit(1000));

        }

        /// <summary>
        /// Parses clsDef.metaXml through cComm.getDocRoot on every call. It returns the inner text
        /// of the first node matching clsDef.descendant followed by the element name, or an empty
        /// string when no node matches. A null root asks the application to exit. An exception is
        /// shown together with the meta XML and also exits.
        /// </summary>
        private string getValueFromMetaXml(string element)
        {
            string retValue = string.Empty;
            
            try
            {
                clsCommon.doc_root doc_root = cComm.getDocRoot(clsDef.metaXml);

                if (doc_root == null)
                {
                    Application.Exit();
                }
                XmlNode node = doc_root.root.SelectSingleNode(clsDef.descendant + element);
                if (node != null) retValue = node.InnerText;
            }
            catch (Exception e)
            {
                clsCommon.WMsg(e.ToString()+ "\r" + clsDef.metaXml, "getValueFromMetaXml");
                Application.Exit();
            }
                 
            return retValue;
        }

        /// <summary>
        /// Fills clsDef.BookInfo and related fields. Without server mode the values come from the
        /// meta XML; in server mode they come from the database keyed by statehistoryid, which must
        /// be present. Returns true when no exception occurred. On an exception it shows a message,
        /// asks the application to exit and returns false.
        /// </summary>
        private bool SetVariableVaule()
        {
            bool bflag = false;
            
            try
            {
                if (!clsDef.serverMode)
                {
                    getVariableFromMetaXml();
                }
                else
                {
                    clsDef.BookInfo.stateHistoryId = cComm.getMeatXml("statehistoryid");
                    
                    if (clsDef.BookInfo.stateHistoryId == "")
                    {
                        clsCommon.WMsg("메타xml에 statehistoryid 가없습니다");
                        Application.Exit();   
                    }
                    
                    cComm.getVariableFromDB(clsDef.BookInfo.stateHistoryId);
                }
                bflag = true;
            }
            catch (Exception e)
            {
                clsCommon.WMsg(e.ToString(),"getVariableFromDB");
                Application.Exit();
            }

            return bflag;
        }

        /// <summary>
        /// Reads book values from the meta XML and derives the working revision numbers and the
        /// date used in revision tags.
        /// </summary>
        private void getVariableFromMetaXml()
        {

            clsDef.BookInfo.stateHistoryId = cComm.getMeatXml("statehistoryid");
            clsDef.before_statehistoryid = cComm.getMeatXml("before_statehistoryid");
            // revmode must be numeric; an empty or non-numeric value throws, and SetVariableVaule
            // catches it.
            clsDef.revMode = Convert.ToInt32(cComm.getMeatXml("revmode"));
            clsDef.BookInfo.oBookId = cComm.getMeatXml("obookid");
            clsDef.BookInfo.bookId = cComm.getMeatXml("bookid");
            clsDef.BookInfo.revCha = cComm.getMeatXml("revcha");
            clsDef.BookInfo.startDt = cComm.getMeatXml("startdt");
            clsDef.BookInfo.endDt = cComm.getMeatXml("enddt");
            clsDef.BookInfo.revCd = cComm.getMeatXml("revcd");
            clsDef.BookInfo.stateCd = cComm.getMeatXml("statecd");
            clsDef.BookInfo.stateId = cComm.getMeatXml("stateid");
            clsDef.BookInfo.promulDt = cComm.getMeatXml("promuldt");

            // An empty promuldt shows a message telling the user to contact the administrator and
            // asks the application to exit.
            if (clsDef.BookInfo.promulDt.Equals(""))
            {
                clsCommon.WMsg("공포일이 없습니다!" + "\r\n" + "관리자에게 문의하세요!", "getVariableFromMetaXml");
                Application.Exit();
            }

            clsDef.BookInfo.lawTitle = cComm.getMeatXml("title");
            clsDef.curCha = clsDef.BookInfo.revCha;

            // revMode 1 is treated as 3. For modes 2 and 3 the current number is one less than
            // revCha, as the Korean comment below says; for example, revCha "5" gives curCha "4".
            // Mode 2 also sets revCd to the Korean word for revision. A non-numeric revCha throws
            // here.
            if (clsDef.revMode == 1)
            {
                clsDef.revMode = 3;
            }
            if (clsDef.revMode == 2 || clsDef.revMode == 3)
            {
                //개정시는 new 생성본과 에노트 모두 * 현재 N+1회 * 전 N회 입니다.
                if (clsDef.revMode == 2)
                {
                    clsDef.BookInfo.revCd = "개정";
                }
                clsDef.curCha = (Convert.ToInt32(clsDef.BookInfo.revCha) - 1).ToString();
            }

            // The *4Work fields keep copies of these starting values.
            clsDef.revCha4Work = clsDef.BookInfo.revCha;
            clsDef.curCha4Work = clsDef.curCha;
            clsDef.promulDt4Work = clsDef.BookInfo.promulDt;
            clsDef.startDt4Work = clsDef.BookInfo.startDt;

            // Config REVTAGDT chooses the date used in revision tags: PROMUL picks promulDt and
            // START picks startDt. Any other value, including an empty one, shows a message and
            // asks the application to exit.
            if (cComm.getConfig("REVTAGDT") == "PROMUL")
            {
                clsDef.usePromuldtTag = true;
                clsDef.revTagDt = clsDef.BookInfo.promulDt;
            }
            else if (cComm.getConfig("REVTAGDT") == "START")
            {
                clsDef.usePromuldtTag = false;
                clsDef.revTagDt = clsDef.BookInfo.startDt;
            }
            else
            {
                clsCommon.WMsg("개정태그 기준일이 config 파일에 정의되지 않았습니다!" + "\r\n" + "관리자에게 문의하세요!", "cComm.getConfig(\"REVTAGDT\")");
                Application.Exit();
            }
        }

        /// <summary>
        /// Copies config values into clsDef. Template names fall back to fixed .hwp file names when
        /// their config value is empty. Each on/off option is set only when its value is exactly
        /// "1"; other values leave the field as it was, so the config reads never turn a flag off.
        /// The site overrides that follow take precedence over the config flags, and tagJum is
        /// chosen last from newrevtag.
        /// </summary>
        internal void SetConfigValue()
        {

            ///양식
            clsDef.rptFile.jun양식 = cComm.getConfig("jun양식");
            if (clsDef.rptFile.jun양식 == string.Empty) clsDef.rptFile.jun양식 = "jun.hwp";

            clsDef.rptFile.sin양식 = cComm.getConfig("sin양식");
            if (clsDef.rptFile.sin양식 == string.Empty) clsDef.rptFile.sin양식 = "sin.hwp";

            clsDef.rptFile.gae양식 = cComm.getConfig("gae양식");
            if (clsDef.rptFile.gae양식 == string.Empty) clsDef.rptFile.gae양식 = "gae.hwp";

            clsDef.rptFile.jun4down양식 = cComm.getConfig("jun4down양식");
            if (clsDef.rptFile.jun4down양식 == string.Empty) clsDef.rptFile.jun4down양식 = "jun4down.hwp";

            clsDef.rptFile.제정이유 = cComm.getConfig("제정이유");
            if (clsDef.rptFile.제정이유 == string.Empty) clsDef.rptFile.제정이유 = "rea4j.hwp";

            clsDef.rptFile.개정이유 = cComm.getConfig("개정이유");
            if (clsDef.rptFile.개정이유 == string.Empty) clsDef.rptFile.개정이유 = "rea.hwp";

            clsDef.rptFile.폐지이유 = cComm.getConfig("폐지이유");
            if (clsDef.rptFile.폐지이유 == string.Empty) clsDef.rptFile.폐지이유 = "rea4a.hwp";

            clsDef.rptFile.전부개정이유 = cComm.getConfig("전부개정이유");
            if (clsDef.rptFile.전부개정이유 == string.Empty) clsDef.rptFile.전부개정이유 = "reaa.hwp";

            // sleepTime defaults to 1000 when empty; a non-numeric value throws to the caller.
            string sTmp = cComm.getConfig("sleepTime");
            if (sTmp == "") clsDef.sleepTime = 1000;
            else
            {
                clsDef.sleepTime = Convert.ToInt32(sTmp);
            }

            // site is set before every site comparison below, and getExeForm's own site checks
            // depend on it too.
            clsDef.site = cComm.getConfig("SITE");

            ///개정태그 문자 (LTag, RTag, 전문개정 태그)
            cComm.setRevTagCharacter();

            ///신구대비에 서브타이틀 별표주석딸리는 옵션
            if (cComm.getConfig("byuljifullname") == "1")
                clsDef.byuljifullname = true;
            if (cComm.getConfig("jotitle4sin") == "1")
                clsDef.jotitle4sin = true;
            if (cComm.getConfig("DRM") == "1")
                clsDef.DRM = true;
            if (cComm.getConfig("saveByCode") == "1")
                clsDef.saveByCode = true;
            if (cComm.getConfig("TB_LM_ALLDOWN") == "1")
                clsDef.TB_LM_ALLDOWN = true;
            if (cComm.getConfig("hwpstyle") == "1")
                clsDef.hwpstyle = true;
            if (cComm.getConfig("multipart") == "1")
                clsDef.multipart = true;
            if (cComm.getConfig("sinHwpSkippedJolist") == "1")
                clsDef.sinHwpSkippedJolist = true;
            if (cComm.getConfig("newsin") == "1")
                clsDef.newsin = true;
            if (cComm.getConfig("getQueryReqFile") == "1")
                clsDef.getQueryReqFile = true;

            if (cComm.getConfig("QueryFileMultiPart") == "1")
                clsDef.QueryFileMultiPart = true;

            if (cComm.getConfig("includeDeleteMarkByul") == "1")
                clsDef.includeDeleteMarkByul = true;
            if (cComm.getConfig("COLORTAG") == "1")
                clsDef.COLORTAG = true;
            if (cComm.getConfig("colorJoTitle") == "1")
                clsDef.colorJoTitle = true;
            if (cComm.getConfig("juyobox") == "1")
                clsDef.juyobox = true;
            if (cComm.getConfig("newHeaderfooter") == "1")
                clsDef.newHeaderfooter = true;
            if (cComm.getConfig("buchickLT") == "1")
                clsDef.buchickLT = true;
            if (cComm.getConfig("notshowoldbyul") == "1")
                clsDef.notshowoldbyul = true;
            if (cComm.getConfig("bigoStyle") == "1")
                clsDef.bigoStyle = true;
            if (cComm.getConfig("abolish") == "1")
                clsDef.abolish = true;
            if (cComm.getConfig("includeByul4jun") == "1")
                clsDef.includeByul4jun = true;
            if (cComm.getConfig("includeByul4sin") == "1")
                clsDef.includeByul4sin = true;
            if (cComm.getConfig("juyoEncoding") == "1")
                clsDef.juyoEncoding = true;
            if (cComm.getConfig("jangjeol") == "1")
                clsDef.jangjeol = true;
            if (cComm.getConfig("utf8") == "1")
                clsDef.utf8 = true;
            if (cComm.getConfig("newrevtag") == "1")
                clsDef.newrevtag = true;
            if (cComm.getConfig("contTitleLikeMelterix") == "1")
                clsDef.contTitleLikeMelterix = true;
            if (cComm.getConfig("newgae") == "1")
                clsDef.newgae = true;
            if (cComm.getConfig("GOYANGSIYEON") == "1")
                clsDef.GOYANGSIYEON = true;
            if (cComm.getConfig("newbyul") == "1")
                clsDef.newbyul = true;
            if (cComm.getConfig("hideSaveButton") == "1")
                clsDef.hideSaveButton = true;
            if (cComm.getConfig("MokchaPrtIncludeByul") == "1")
                clsDef.MokchaPrtIncludeByul = true;
            if (cComm.getConfig("junXsl") == "1")
                clsDef.junXsl = true;
            if (cComm.getConfig("copyPaste") == "1")
                clsDef.copyPaste = true;
            if (cComm.getConfig("Newbyulji") == "1")
                clsDef.Newbyulji = true;
            if (cComm.getConfig("CELL_NOT_WORK") == "1")
                clsDef.CELL_NOT_WORK = true;

            // HWPX also decides the extension: .hwpx when on, .hwp otherwise.
            if (cComm.getConfig("HWPX") == "1")
            {
                clsDef.HWPX = true;
                clsDef.HwpExt = ".hwpx";
            }
            else
            {
                clsDef.HwpExt = ".hwp";
            }

            if (cComm.getConfig("saveBasicFile") == "1")
                clsDef.saveBasicFile = true;
            if (cComm.getConfig("joRevTagEnter") == "1")
                clsDef.joRevTagEnter = true;
            // These two options are stored in clsWin rather than clsDef.
            if (cComm.getConfig("hwpAutomation") == "1")

                clsWin.hwpAutomation = true;
            if (cComm.getConfig("FrameFullScreen") == "1")
                clsWin.FrameFullScreen = true;

            string sFontSize = cComm.getConfig("sinfontsize");
            // Dashes are removed from sinpdt and junpdt.
            clsDef.sinpdt = cComm.getConfig("sinpdt").Replace("-", "");
            clsDef.junpdt = cComm.getConfig("junpdt").Replace("-", "");

            // Font size and line spacing fall back to 0 when empty or not numeric, unlike
            // sleepTime.
            try
            {
                clsDef.sinfontsize = Convert.ToInt32(sFontSize);
            }
            catch
            {
                clsDef.sinfontsize = 0;
            }
            string sLineSpacing = cComm.getConfig("sinLineSpacing");
            try
            {
                clsDef.sinLineSpacing = Convert.ToInt32(sLineSpacing);
            }
            catch
            {
                clsDef.sinLineSpacing = 0;
            }

            // KR and BRIDERIO hide the save button whatever the config says.
            if (clsDef.site == clsDef.SiteList.KR || clsDef.site == clsDef.SiteList.BRIDERIO)
            {
                clsDef.hideSaveButton = true;
            }

            clsDef.XSL.XslVIEW = cComm.getConfig("XslVIEW");

            // ORGSITE and DEBUGSITE both start as the configured site.
            clsDef.ORGSITE = clsDef.site;
            clsDef.DEBUGSITE = clsDef.site;
            // In debug mode MELTERIX shows the save button and turns PBEWithMD5AndDES off,
            // replacing the meta XML value read earlier in getExeForm. BELRELIA turns
            // joRevTagEnter on.
            if (clsDef.debug)
            {

                if (clsDef.site == clsDef.SiteList.MELTERIX)
                {
                    clsDef.hideSaveButton = false;
                    clsDef.PBEWithMD5AndDES = false;
                }
                else if (clsDef.site == clsDef.SiteList.BELRELIA)
                {
                    clsDef.joRevTagEnter = true;
                }
            }

            // RALTATIX forces six options regardless of config. BELRELIA turns copyPaste on, and
            // MELTERIX turns newrevtag on, which feeds tagJum next.
            if (clsDef.site == clsDef.SiteList.RALTATIX)
            {
                clsDef.sinHwpSkippedJolist = false;
                clsDef.colorJoTitle = false;
                clsDef.jotitle4sin = true;
                clsDef.COLORTAG = false;
                clsDef.newgae = true;
                clsDef.hideSaveButton = false;
            }
            else if (clsDef.site == clsDef.SiteList.BELRELIA)
                clsDef.copyPaste = true;
            else if (clsDef.site == clsDef.SiteList.MELTERIX)
                clsDef.newrevtag = true;

            // tagJum is "." with newrevtag and empty otherwise, so it must come after the MELTERIX
            // override.
            if (clsDef.newrevtag)
            {
                clsDef.tagJum = ".";
            }
            else
            {
                clsDef.tagJum = "";
            }
            
            if (clsDef.site == clsDef.SiteList.KR)
            {
                clsDef.includeDeleteMarkByul = true;
            }
            // USEGLAW is set from config only for ZENVIVIO; other sites leave it unchanged.
            if (clsDef.site == clsDef.SiteList.ZENVIVIO)
            {
                if (cComm.getConfig("useglaw") == "1")
                {
                    clsDef.USEGLAW = true;
                }
                else
                {
                    clsDef.USEGLAW = false;
                }
            }
        }

        /// <summary>
        /// Velvetix folder path with a trailing backslash, set by getExeForm; the test branch reads
        /// its meta XML files from here.
        /// </summary>
        internal static string _folder = string.Empty;
    }
}
