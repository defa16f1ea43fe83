using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.IO;
using System.Threading;
using System.Text;
using System.Security.Cryptography;
using System.Net.Http;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ICSharpCode.SharpZipLib.Zip;

namespace AlveLix
{
    public partial class clsCommon
    {
        /// <summary>
        /// Returns whether node is live at revision revCha, still counting a node whose range ends
        /// exactly at revCha unless that end is a deletion. The checks run in order: the MELTERIX
        /// superseded-copy rule, then the tree lookup for jo, then the element-name filter, then
        /// the numeric startcha to endcha range.
        /// </summary>
        internal bool isCurrentNotIncludeEndchaEQUALRevcha(XmlNode node, DevComponents.AdvTree.AdvTree advTree1)
        {
            try
            {

                // Under MELTERIX, an open-ended (endcha 9999) revised node is hidden once any
                // same-named element points back to it via bcontid, so only the newer copy shows.
                if (clsDef.site == clsDef.SiteList.MELTERIX &&
                  node.GetAttVal(clsDef.attr.endcha, "") == "9999" &&
                  node.GetAttVal(clsDef.attr.curstate, "") == clsDef.stateVal.revised
                    )
                {
                    // Searches the whole of clsLaw.dcLaw.root for same-named elements whose
                    // bcontid equals this node's contid, so that document must already be loaded;
                    // a single hit is enough to hide the node.
                    string xpath = string.Format("{0}{1}[@bcontid='{2}']",
                       clsDef.descendant,
                       node.Name,
                       node.GetAttVal(clsDef.attr.contid, "")
                    );
                    XmlNodeList list = clsLaw.dcLaw.root.SelectNodes(xpath);
                    if (list.Count >= 1)
                    {
                        return false;
                    }
                }

                // When a tree is supplied, a jo is judged only by whether the tree holds a node
                // keyed by its contid, and the revision range below is never consulted for it.
                if (advTree1 != null && node.Name == clsDef.elem.jo)
                {
                    string contID_Jo = getNodeAttVal(node, clsDef.attr.contid);
                    DevComponents.AdvTree.Node oNode = advTree1.FindNodeByDataKey(contID_Jo);
                    if (oNode == null) return false;
                    return true;
                }

                // Only these structural elements, or a name containing byul, can be current; hang,
                // ho and other content elements return false here.
                if (node.Name != clsDef.elem.pyun &&
                    node.Name != clsDef.elem.jang &&
                    node.Name != clsDef.elem.jeol &&
                    node.Name != clsDef.elem.gwan &&
                    node.Name != clsDef.elem.jo &&
                    node.Name != clsDef.elem.buchick &&
                    !node.Name.Contains(clsDef.elem.byul)
                    )
                    return false;

                string strStartCha = getNodeAttVal(node, clsDef.attr.startcha);
                string strEndCha = getNodeAttVal(node, clsDef.attr.endcha);
                string strCurState = getNodeAttVal(node, clsDef.attr.curstate);
                // Text directly under buchick takes its range and state from that buchick, and an
                // element wrapped in a NEW element takes them from the wrapper's parent, so the
                // wrapper itself carries no range.
                if (node.ParentNode != null && node.ParentNode.Name == clsDef.elem.buchick)
                {
                    strStartCha = getNodeAttVal(node.ParentNode, clsDef.attr.startcha);
                    strEndCha = getNodeAttVal(node.ParentNode, clsDef.attr.endcha);
                    strCurState = getNodeAttVal(node.ParentNode, clsDef.attr.curstate);
                }
                else if (node.ParentNode != null && node.ParentNode.Name == clsDef.gElem.NEW)
                {
                    strStartCha =
                        getNodeAttVal(node.ParentNode.ParentNode, clsDef.attr.startcha);
                    strEndCha =
                        getNodeAttVal(node.ParentNode.ParentNode, clsDef.attr.endcha);
                    strCurState =
                        getNodeAttVal(node.ParentNode.ParentNode, clsDef.attr.curstate);
                }
                // Missing attributes count as 0, so a node with no endcha is out of range for any
                // positive revCha. Non-numeric values, including a non-numeric revCha, make
                // Convert.ToInt32 throw and end in the catch, which reports false.
                if (strStartCha == "") strStartCha = "0";
                if (strEndCha == "") strEndCha = "0";
                int intEndCha = Convert.ToInt32(strEndCha);
                int intStartCha = Convert.ToInt32(strStartCha);
                int intRevCha = Convert.ToInt32(clsDef.BookInfo.revCha);
                // Example with revCha 5: startcha 3 and endcha 7 is current; startcha 6 fails
                // here; endcha 4 fails on the next line; endcha 5 passes unless curstate is
                // delete.
                if (intStartCha > intRevCha) return false;
                if (intEndCha < intRevCha) return false;
                // At the boundary endcha == revCha the node still counts as current unless it is
                // marked deleted. That check reads the curstate taken along with the range, so a
                // buchick or NEW parent's state applies when the range came from there.
                if (intEndCha == intRevCha &&
                    strCurState == clsDef.stateVal.delete
                    )
                    return false;
                return true;
            }
            catch (Exception ee)
            {
                // The logged text lists the node's name, contid and contno ahead of the exception
                // text, so the failing node can be found in the document.
                string msg = string.Format("nodeName={0} \rcontid={1} \rcontno={2} \r{3}",
                    node.Name,
                    getNodeAttVal(node,clsDef.attr.contid),
                    getNodeAttVal(node, clsDef.attr.contno),
                    ee.ToString()
                    );
                WMsg(msg, "isCurrent");
                return false;
            }
        }

        /// <summary>
        /// Stamps imgFile beneath the content of every page of inFile and writes the result to
        /// outFile. Size and placement are worked out once from page 1 and reused on all pages,
        /// whatever their size.
        /// </summary>
        internal void addWaterMarkImage(string inFile, string outFile, string imgFile, int rotateAngle)
        {
            PdfReader pdfReader = new PdfReader(inFile);
            iTextSharp.text.Rectangle sizeOrg = pdfReader.GetPageSizeWithRotation(1); //원본문서 페이지 크기
            PdfStamper stamper = new PdfStamper(pdfReader, new FileStream(outFile, FileMode.Create));

            iTextSharp.text.Image image = iTextSharp.text.Image.GetInstance(imgFile);
            int xPostion = 0;
            int yPostion = 0;

            // Images larger than the page in either direction are scaled to fit with their aspect
            // ratio kept; smaller ones keep their size. The lower-left corner is centred
            // horizontally and set one third of the spare height up. Example on a 595 x 842 page
            // with a 200 x 100 image: x = 197.5, which Convert.ToInt32 rounds to 198, and y =
            // 247.33, giving 247.
            if (image.Width > sizeOrg.Width || image.Height > sizeOrg.Height)
            {
                image.ScaleToFit(sizeOrg.Width, sizeOrg.Height);
                xPostion = Convert.ToInt32((sizeOrg.Width - image.ScaledWidth) / 2);
                yPostion = Convert.ToInt32((sizeOrg.Height - image.ScaledHeight) / 3);
            }
            else
            {
                xPostion = Convert.ToInt32((sizeOrg.Width - image.Width) / 2);
                yPostion = Convert.ToInt32((sizeOrg.Height - image.Height) / 3);
            }
            image.SetAbsolutePosition(xPostion, yPostion);
            // The rotation is set after the position, which was computed from the unrotated width
            // and height.
            image.RotationDegrees = rotateAngle;

            int n = pdfReader.NumberOfPages;

            for (int pageIndex = 1; pageIndex <= n; pageIndex++)
            {
                // Under-content is drawn before the page's own content, so existing text stays on
                // top of the image.
                PdfContentByte waterContent = stamper.GetUnderContent(pageIndex);
                waterContent.AddImage(image);
            }

            // Closing the stamper writes outFile, and it reads from the reader while doing so, so
            // the reader is closed after it.
            stamper.Close();
            pdfReader.Close();
        }

        internal string changeImageToStr(string strSearch)
        {
            // The second pattern runs to the closing '>', so it matches the whole "<image" tag.
            // What extract_Imgsrc receives from it depends on that helper.
            string[] arImg = new string[]{"<IMG.*?[\\s\\S]*?>",
                                      "<image.*?[\\s\\S]*?>"};
            string rtnSearch = strSearch;
            // Each pattern is matched against the original strSearch while the replacements build
            // up in rtnSearch. String.Replace swaps every copy of a source at once, so a later tag
            // with the same source finds nothing left to replace.
            for (int i = 0; i < arImg.Length; i++)
            {
                MatchCollection mclIMG = System.Text.RegularExpressions.Regex.Matches(
                                         strSearch, arImg[i], RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                foreach (Match anItem in mclIMG)
                {
                    string str1stHalf = anItem.Value;
                    string strImgSrc = extract_Imgsrc(str1stHalf);
                    if (strImgSrc.Contains("file:///"))
                    {
                        string strFileName = strImgSrc.Replace("file:///", "").Replace("/", @"\");
                        string strFileBase64 = getStringFromImageFile(strFileName);
                        rtnSearch = rtnSearch.Replace(strImgSrc, strFileBase64);
                    }
                }
            }
            return rtnSearch;
        }

        /// <summary>
        /// Loads the image, re-encodes it in its own raw format and returns a data URI whose
        /// subtype is the lowercased file extension, so photo.JPG gives data:image/jpg;base64,...
        /// with the bytes. Any failure is logged and gives an empty string.
        /// </summary>
        internal string getStringFromImageFile(string filename)
        {
            string rtnImgStr = string.Empty;
            string base64 = string.Empty;
            try
            {
                System.Drawing.Image image = System.Drawing.Image.FromFile(filename);
                MemoryStream m = new MemoryStream();
                image.Save(m, image.RawFormat);
                byte[] imageBytes = m.ToArray();
                base64 = Convert.ToBase64String(imageBytes);
                FileInfo fi = new FileInfo(filename);
                rtnImgStr = string.Format("data:image/{0};base64,{1}",
                    fi.Extension.Replace(".", "").ToLower(),
                           base64);
            }
            catch (Exception ex)
            {
                WMsg(ex.ToString(), "getStringFromImageFile");
            }
            return rtnImgStr;
        }

        /// <summary>
        /// Writes a PNG copy of inImgFile in which every pixel keeps its RGB but has its alpha set
        /// to trans. Any error gives false, including a trans outside 0 to 255, which
        /// Color.FromArgb rejects.
        /// </summary>
        internal bool imageTrans(string inImgFile, string outImgFile, int trans)
        {
            bool rtn = false;
            try
            {
                Bitmap sourceBitmap = new Bitmap(inImgFile);
                Bitmap targetBitmap = new Bitmap(sourceBitmap.Width, sourceBitmap.Height);
                // 전체(높이, 폭) 이미지 루프
                for (int y = 0; y < sourceBitmap.Height; y++)
                {
                    for (int x = 0; x < sourceBitmap.Width; x++)
                    {
                        // Color.FromArgb(alpha, baseColor) discards the source alpha, so pixels
                        // that were already transparent become as opaque as the rest. Example:
                        // trans 128 gives every pixel about half opacity.
                        Color temp = Color.FromArgb(trans, sourceBitmap.GetPixel(x, y));
                        targetBitmap.SetPixel(x, y, temp);
                    }
                }
                // PNG keeps the alpha channel set above.
                targetBitmap.Save(outImgFile, ImageFormat.Png);
                rtn = true;
            }
            catch (Exception ex)
            {
                rtn = false;
            }
            return rtn;
        }

        /// <summary>
        /// Overwrites fileFullName with fileContents in euc-kr, creating its folder first.
        /// WriteLine adds a line end after the contents, unlike iniFileWrite, which writes trimmed
        /// text with none.
        /// </summary>
        internal void wrtieFile(string fileFullName, string fileContents)
        {
            try
            {
                FileInfo fio = new FileInfo(fileFullName);
                string dir = fio.DirectoryName;

                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                // Every call waits one second before opening the file, so each write takes at
                // least that long.
                Thread.Sleep(1000);
                FileStream fs = new FileStream(fileFullName, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("euc-kr"));
                sw.WriteLine(fileContents);
                sw.Close();
                fs.Close();
            }
            catch (Exception err)
            {
                // Failures are logged unless the path contains send, in which case they are
                // dropped; the caller gets no result in either case.
                if (!fileFullName.Contains("send")) WMsg(err.ToString());
            }
        }

        /// <summary>
        /// Copies pdfSourceFile to pdfDestinationFile, leaving out pages whose raw content stream
        /// is 20 bytes or shorter, which are taken as blank. Returns true once the copy finishes
        /// and false on any exception, with nothing logged.
        /// </summary>
        internal bool removeBlankPdfPages(string pdfSourceFile, string pdfDestinationFile)
        {
            bool rtn = false;
            try
            {
                PdfReader reader = new PdfReader(pdfSourceFile);
                RandomAccessFileOrArray rafSrc = new RandomAccessFileOrArray(pdfSourceFile);
                // The output document is opened with the size of page 1.
                Document document = new Document(reader.GetPageSizeWithRotation(1));
                PdfCopy copy = new PdfCopy(document, new FileStream(pdfDestinationFile, FileMode.Create));
                document.Open();
                PdfImportedPage page = null;
                for (int i = 1; i <= reader.NumberOfPages; i++)
                {
                    Byte[] bytes = reader.GetPageContent(i, rafSrc);
                    MemoryStream ms = new MemoryStream();
                    ms.Write(bytes, 0, bytes.Length);
                    // Only the length of the page's content stream is measured; resources such as
                    // images are not inspected.
                    if (ms.Length > 20)
                    {
                        page = ((PdfWriter)copy).GetImportedPage(reader, i);
                        copy.AddPage(page);
                    }
                    ms.Close();
                }
                // The document is closed before the writer, and the reader is closed last because
                // imported pages are read from it until then.
                document.Close();
                copy.Close();
                rafSrc.Close();
                reader.Close();
                rtn = true;
            }
            catch
            {
            }
            return rtn;
        }

        /// <summary>
        /// Adds a width attribute after each &lt;TD holding that cell's style width, scaled by
        /// colWidth / tableWidth when the table is wider than colWidth. A TD without a usable width
        /// makes the whole call return the input with only &amp;nbsp; removed, dropping the inserts
        /// made so far.
        /// </summary>
        internal string hwpTableWidthReduce(string table, int tableWidth,int colWidth)
        {
            // width: is uppercased so the search below needs one spelling; other mixes such as
            // Width: are left as they are.
            string strTable = table.Replace("&nbsp;", "").Replace("width:", "WIDTH:");
            try
            {
                // For any document type other than SIN the target width is fixed at 9000, whatever
                // colWidth was passed.
                if (clsDef.crtDoc != "SIN") colWidth = 9000;
                
                string strSearch = "<TD";
                string strSearch2 = "WIDTH:";
                string strSearch3 = "px";
                string strSearch4 = "pt";
                
                string s2TH = "<TD.*?>";
                MatchCollection mcl2TH = System.Text.RegularExpressions.Regex.Matches(
                    strTable, s2TH, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                // Walks the matches backwards so that inserting text does not shift the Index of
                // matches still to come. Indexes are taken from strTable after the &nbsp; removal,
                // which is the same string the inserts go into.
                for (int i = mcl2TH.Count - 1; i >= 0; i--)
                {
                    Match anItem = mcl2TH[i];
                    int n = anItem.Index;
                    string str1sthalf = anItem.Value;

                    int n2 = str1sthalf.IndexOf(strSearch2);
                    if (n2 < 0) n2 = str1sthalf.IndexOf(strSearch2.ToLower());
                    if (n2 < 0) table.Replace("&nbsp;", "");
                    // A TD with no WIDTH makes IndexOf return -1 and Substring throw. The catch
                    // then returns the input with only &nbsp; removed.
                    string str2 = str1sthalf.Substring(str1sthalf.IndexOf(strSearch2));
                    // str2 starts at WIDTH:, so the first ';'-separated piece is the width
                    // declaration, for example WIDTH:120.5pt.
                    string[] strarr2 = str2.Split(';');
                    string str3 = string.Empty;
                    foreach (string item in strarr2)
                    {
                        if (item.ToUpper().Contains(strSearch2))
                        {
                            string strAtt = item;
                            // Keeps only digits and dots and drops the unit, so WIDTH:120.5pt
                            // gives 120.5. Any other digits in the same piece would be joined on.
                            for (int j = 0; j < strAtt.Length; j++)
                            {
                                char anChar = strAtt[j];
                                if (anChar == '.' || anChar >= '0' && anChar <= '9')
                                    str3 += anChar;
                            }
                            break;
                        }
                    }

                    if (str3 == string.Empty) return table.Replace("&nbsp;", "");
                    float sn3 = Convert.ToSingle(str3);
                    float sn3_new = sn3;
                    // Example: width 300, tableWidth 12000 and colWidth 9000 give 300 * 9000 /
                    // 12000 = 225, inserted as width="225". When tableWidth is at most colWidth
                    // the value is copied unchanged.
                    if (tableWidth > colWidth) sn3_new = (sn3 * colWidth) / tableWidth;
                    string strAdd = string.Format(" width=\"{0}\"", sn3_new.ToString());

                    // Inserted right after the three characters <TD, ahead of the tag's existing
                    // attributes, and <td is handled the same because the match ignores case.
                    strTable = strTable.Insert(n + strSearch.Length, strAdd);
                }

                return strTable;
            }
            catch (Exception ee)
            {
                return table.Replace("&nbsp;", "");
            }
        }

        /// <summary>
        /// Reorders each style attribute that has a height:..px; so that its width:..px; comes
        /// first, then the height, then the rest. Styles without a px height are left untouched. On
        /// error the table comes back with only &amp;nbsp; removed and whatever reordering was
        /// already done.
        /// </summary>
        internal string getTable4Hwp(string table)
        {
            string sz_table = table.Replace("&nbsp;", "");
            try
            {
                //style="width:100pt;pading-left:5pt;pading-right:5pt"
                string tdStyle = "style=\\\".*?[\\s\\S]*?\\\"";
                string widthPX = "width:.*?px;";
                string heightPX = "height:.*?px;";

                #region 1 style 속성회득
                // Each match runs from style=" to the next double quote, across line breaks.
                // Matches are found once and then replaced by value, so identical styles are all
                // rewritten at the first match.
                MatchCollection mcl = System.Text.RegularExpressions.Regex.Matches(
                    sz_table, tdStyle,
                               RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                foreach (Match anItem in mcl)
                {
                    string strExtract = string.Empty;
                    string sz_style = anItem.Value;
                    string sz_style_2 = sz_style.Replace("style=\"", "");
                    //height
                    Match mw = System.Text.RegularExpressions.Regex.Match(
                               sz_style, heightPX,
                               RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    if (mw.Success)
                    {
                        // Example: border:1px;width:50px;height:20px; becomes
                        // height:20px;border:1px;width:50px; here, and
                        // width:50px;height:20px;border:1px; after the width step.
                        sz_style_2 = mw.Value + sz_style_2.Replace(mw.Value, "");
                    }
                    else
                    {
                        continue;
                    }
                    //width
                    Match mh = System.Text.RegularExpressions.Regex.Match(
                               sz_style, widthPX,
                               RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    if (mh.Success)
                    {
                        sz_style_2 = mh.Value + sz_style_2.Replace(mh.Value, "");
                    }
                    
                    // The closing quote was never removed from sz_style_2, so only the opening
                    // style=" has to be put back.
                    sz_style_2 = "style=\"" + sz_style_2;
                    sz_table = sz_table.Replace(sz_style, sz_style_2);
                }
                #endregion
            }
            catch (Exception ee)
            {
                WMsg(ee.ToString(), "getTable4Hwp");
            }

            return sz_table;
        }

        /// <summary>
        /// Parses the table as XML, removes its first colgroup, and gives each td whose style holds
        /// width:Npt; a width attribute of N, leaving the style as it is. Returns the re-serialized
        /// XML, or on any error the input with &amp;nbsp; removed, since sz_table is only
        /// reassigned at the end.
        /// </summary>
        internal string getTable4Hwp2007(string table)
        {
            string sz_table = table.Replace("&nbsp;", "");
            try
            {
                string width = "width:.*?pt;";   //.NET 정규 표현식(Regular Expression)

                #region 1 style 속성회득
                string xml = sz_table;
                doc_root xRoot = getDocRoot(xml);

                // The XHTML default-namespace declaration is stripped and the text parsed again,
                // because XPath names without a prefix match only elements in no namespace.
                xml = xmlDocToStr(xRoot.xdoc).Replace("xmlns=\"http://www.w3.org/1999/xhtml\"", "");

                xRoot = getDocRoot(xml);
                string xpath = clsDef.descendant + "table";
                XmlNode tableNode = xRoot.root.SelectSingleNode(xpath);

                xpath = clsDef.descendant + "colgroup";
                XmlNode colGrpNode = xRoot.root.SelectSingleNode(xpath);
                // Only the first colgroup found anywhere in the document is removed.
                if (colGrpNode != null) colGrpNode.ParentNode.RemoveChild(colGrpNode);

                xpath = clsDef.descendant + "td";
                var nodeLst = xRoot.root.SelectNodes(xpath);
                foreach (XmlNode aNode in nodeLst)
                {
                    string val = getNodeAttVal(aNode, "style");
                    string newVal = val;
                    #region 1/2 (width:100pt;)
                    Match mm = System.Text.RegularExpressions.Regex.Match(
                               val, width,
                               RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    if (mm.Success)
                    {
                        string sWidth = mm.Value;
                        string strNewWidth = sWidth.Replace("width:", "")
                                                    .Replace("pt;", "");
                        // The conversion requires a numeric width; a value such as 12a throws and
                        // sends the whole call to the catch, which returns the unconverted input.
                        double newWidth1 = (double)Convert.ToDouble(strNewWidth);
                        setAttVal(aNode,"width",strNewWidth);
                    }
                    #endregion
                }
                xml = xmlDocToStr(xRoot.xdoc);
                // If the serialized declaration is exactly <?xml version="1.0"?>, it is rewritten
                // to name euc-kr. Non-breaking spaces become plain spaces.
                xml = xml.Replace("<?xml version=\"1.0\"?>","<?xml version=\"1.0\" encoding=\"euc-kr\"?>").Replace("\u00A0", " ");
                sz_table = xml;
                #endregion
            }
            catch (Exception ee)
            {
                WMsg(ee.ToString(), "getTable4Hwp");
            }

            return sz_table;
        }

        /// <summary>
        /// Scales each px or pt width inside style attributes by colWidth / tableWidth when
        /// colWidth is the smaller, and moves the new width to the front of the style. Example:
        /// colWidth 600 and tableWidth 800 give 0.75, so width:120px; becomes width:90px;.
        /// </summary>
        internal string getTable4Hwp(string table,int colWidth,int tableWidth)
        {
            float reductionRation = 1;
            // colWidth is cast to float before dividing; integer division would turn 600 / 800
            // into 0.
            if (colWidth < tableWidth) reductionRation = (float)colWidth/ tableWidth;

            string sz_table = table.Replace("&nbsp;", "");
            try
            {
                string tdCSS = "style=\\\".*?[\\s\\S]*?\\\"";
                string widthPX = "width:.*?px;";
                string width2 = "width:.*?pt;";
                string heightPX = "height:.*?px;";

                #region 1 style 속성회득
                MatchCollection mcl = System.Text.RegularExpressions.Regex.Matches(
                    sz_table, tdCSS,
                               RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                foreach (Match anItem in mcl)
                {
                    string strExtract = string.Empty;
                    string str1stHalf = anItem.Value;
                    string strTdContents = str1stHalf.Replace("style=\"", "");
                    Match mm = System.Text.RegularExpressions.Regex.Match(
                               str1stHalf, widthPX,
                               RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    Match mmPt = System.Text.RegularExpressions.Regex.Match(
                               str1stHalf, width2,
                               RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
                    // When a style holds both, the px width wins and the pt width stays where it
                    // was, unscaled.
                    if (mm.Success || mmPt.Success)
                    {
                        try
                        {
                            string sWidth = string.Empty;
                            string sUnit = string.Empty;
                            if (mm.Success)
                            {
                                sWidth = mm.Value;
                                sUnit = "px";
                            }
                            else
                            {
                                sWidth = mmPt.Value;
                                sUnit = "pt";
                            }
                            // Strips width: and the unit in all-lower or all-upper case, leaving
                            // only the number. Mixed-case spellings are not stripped, so the
                            // conversion throws into the inner catch.
                            string strNewWidth = sWidth.Replace("width:", "").Replace("PX;", "")
                                                    .Replace("WIDTH:", "")
                                                    .Replace("px;", "").Replace("pt;", "")
                                                    .Replace("PT;", "").Trim();
                            float fNewWidth1 = (float)Convert.ToDecimal(strNewWidth);
                            fNewWidth1 = fNewWidth1 * reductionRation;
                            // The result is rounded to two decimals, so 33.333 becomes 33.33, and
                            // the original unit is kept.
                            string strRtnWidth = string.Format("width:{0}{1};", 
                                Math.Round((double)fNewWidth1, 2).ToString(),
                                sUnit);
                            strTdContents = strRtnWidth + strTdContents.Replace(sWidth, "");
                        }
                        catch (Exception ee3)
                        {
                            WMsg(ee3.ToString());
                            strTdContents = mm.Value + strTdContents.Replace(mm.Value, "");
                        }
                    }
                    strTdContents = "style=\"" + strTdContents;
                    // Replacement is by value over the whole table, so every identical style
                    // string is rewritten at the first match.
                    sz_table = sz_table.Replace(str1stHalf, strTdContents);
                }
                #endregion
            }
            catch (Exception ee)
            {
                WMsg(ee.ToString(), "getTable4Hwp");
            }

            return sz_table;
        }

        /// <summary>
        /// One mm is 283.465 HWPUNIT, and Convert.ToInt64 rounds to the nearest whole number: 10 mm
        /// gives 2834.65, which returns 2835.
        /// </summary>
        internal static long mmToHWPUNIT(int mm)
        {
            double rtn = mm * 283.465;
            return System.Convert.ToInt64(rtn);
        }

        /// <summary>
        /// Inverse of mmToHWPUNIT, rounded to whole mm: 2835 gives 10.0012, which returns 10.
        /// </summary>
        internal static int HWPUNITtoMM(int HWPUNIT)
        {
            double rtn = HWPUNIT / 283.465;
            return System.Convert.ToInt32(rtn);
        }

        /// <summary>
        /// Divides by 20 in float arithmetic, then rounds to nearest with ties to even: 1440 twips
        /// give 72, and 30 twips give 1.5, which returns 2.
        /// </summary>
        internal static int twipToPixel(int twip)
        {
            float ftwip = twip;
            int rtn = System.Convert.ToInt32(ftwip / 1440 * 72);
            return rtn;
        }

        /// <summary>
        /// Uses integer arithmetic; pixel * 1440 always divides exactly by 72, so 72 gives 1440.
        /// The int product wraps once pixel reaches 1,491,309.
        /// </summary>
        internal static int pixelToTwip(int pixel)
        {
            int rtn = System.Convert.ToInt32(pixel * 1440 / 72);
            return rtn;
        }

        /// <summary>
        /// Goes from pixel to twip to whole mm to HWPUNIT, so the result is a whole number of mm
        /// times 283.465, rounded. Example: 100 px is 2000 twips, or 35.27 mm, rounded to 35, which
        /// gives 9921.
        /// </summary>
        internal int pixelToHWPUNIT(int pixel)
        {
            int nTwip = System.Convert.ToInt32(pixel * 1440 / 72);
            int nmm = twipToMM(nTwip);
            int nHU = System.Convert.ToInt32(mmToHWPUNIT(nmm));
            return nHU;
        }

        /// <summary>
        /// Uses 0.26458333 mm per pixel, which is 96 pixels per inch, while twipToPixel uses 72.
        /// Example: 100 px gives 26.46, which returns 26.
        /// </summary>
        internal int pixelTOmm(float pixel)
        {
            int rtn = System.Convert.ToInt32(pixel * 0.26458333);
            return rtn;
        }

        /// <summary>
        /// Uses 56.7 twips per mm, rounded: 10 mm gives 567.
        /// </summary>
        internal int mmTotwip(int mm)
        {
            int rtn = System.Convert.ToInt32(mm * 56.7);
            return rtn;
        }

        /// <summary>
        /// Inverse of mmTotwip: 2000 twips give 35.27, which returns 35.
        /// </summary>
        internal int twipToMM(int twip)
        {
            int rtn = System.Convert.ToInt32(twip / 56.7);
            return rtn;
        }

        /// <summary>
        /// Picks the paragraph style from the parent element. The first hang, or text directly
        /// under jo, buchick or new, gets the first-paragraph style, which is overridden for
        /// PRIDENIX and GAE. Other parents give the empty string.
        /// </summary>
        internal string getParaType(XmlNode node)
        {
            // The parent is read before the try, so a node with no parent throws to the caller
            // instead of being logged.
            string strNodeName = node.ParentNode.Name;
            string rtnVal = string.Empty;
            try
            {
                if (strNodeName.Equals("new") || strNodeName.Equals(clsDef.elem.jo) || strNodeName.Equals(clsDef.elem.buchick))
                {
                    if (clsDef.site == clsDef.SiteList.PRIDENIX)
                        rtnVal = clsDef.PARASTYPE.junCont;
                    else
                        rtnVal = clsDef.PARASTYPE.firstHang;
                    if (clsDef.crtDoc == "GAE") rtnVal = clsDef.PARASTYPE.junHang;
                }
                else if (strNodeName.Equals(clsDef.elem.hang))
                {

                    // contno is compared as text, so only a value of exactly 1 marks the first
                    // hang.
                    if (getNodeAttVal(node.ParentNode, clsDef.attr.contno).Equals("1"))
                    {
                        if (clsDef.site == clsDef.SiteList.PRIDENIX)
                            rtnVal = clsDef.PARASTYPE.junCont;
                        else
                            rtnVal = clsDef.PARASTYPE.firstHang;

                        if (clsDef.crtDoc == "GAE") rtnVal = clsDef.PARASTYPE.junHang;
                    }
                    else
                        rtnVal = clsDef.PARASTYPE.junHang;
                }
                else if (strNodeName.Equals(clsDef.elem.ho))
                    rtnVal = clsDef.PARASTYPE.junHo;
                else if (strNodeName.Equals(clsDef.elem.mok))
                    rtnVal = clsDef.PARASTYPE.junMok;
                else if (strNodeName.Equals(clsDef.elem.dan))
                    rtnVal = clsDef.PARASTYPE.junDan;
            }
            catch (Exception er)
            {
                WMsg(er.ToString(), "getParaType");
            }
            return rtnVal;
        }

        /// <summary>
        /// TargetSite is null for an exception that was never thrown, so this expects a caught
        /// exception.
        /// </summary>
        internal string msgHead(Exception ex)
        {
            string head = ex.TargetSite.ToString();
            return head;
        }

        internal string msgBody(Exception ex)
        {
            string body = ex.ToString() + "\r" + ex.StackTrace;
            return body;
        }

        /// <summary>
        /// Copies every attribute of sourceNode onto targetNode, overwriting values of the same
        /// name and adding the rest, while attributes found only on the target are kept. The same
        /// target comes back in all cases, partly updated if an error stops the loop, for example
        /// when sourceNode has no attribute collection.
        /// </summary>
        internal XmlNode copyNodeAttribute(XmlNode targetNode, XmlNode sourceNode)
        {
            XmlNode rtn = targetNode;

            try
            {
                foreach (XmlAttribute attr in sourceNode.Attributes)
                {
                    if (targetNode.Attributes[attr.Name] != null)
                        targetNode.Attributes[attr.Name].Value = attr.Value;
                    else
                    {
                        // New attributes are created by the target's own document, as XmlDocument
                        // requires for nodes added to that tree.
                        XmlNode att = targetNode.OwnerDocument.CreateAttribute(attr.Name);
                        att.Value = attr.Value;
                        targetNode.Attributes.SetNamedItem(att);
                    }
                }
                rtn = targetNode;
            }
            catch (Exception exc)
            {
                WMsg(exc);
            }

            return rtn;
        }

        /// <summary>
        /// Walks from xNode up to, but not including, the nearest jo and records each hang, ho, mok
        /// and dan f_contno by level. If two ancestors share a name, the higher one wins because it
        /// is visited later. Slot 4 holds xNode's own gbn and slot 5 is always empty. Without a jo
        /// ancestor the walk goes on to the document root.
        /// </summary>
        internal string[] getOrGujo(XmlNode xNode)
        {
            //항번호[0] | 호번호[1] | 목번호[2] | 단번호[3] | 구분[4]
            string[] rtn = new string[] { "", "", "", "", "", "" };
            for (XmlNode tnode = xNode; tnode != null; tnode = tnode.ParentNode)
            {
                if (tnode.Name == clsDef.elem.jo) break;
                if (tnode.Name == clsDef.elem.hang)
                    rtn[0] = getNodeAttVal(tnode, clsDef.attr.f_contno);
                else if (tnode.Name == clsDef.elem.ho)
                    rtn[1] = getNodeAttVal(tnode, clsDef.attr.f_contno);
                else if (tnode.Name == clsDef.elem.mok)
                    rtn[2] = getNodeAttVal(tnode, clsDef.attr.f_contno);
                else if (tnode.Name == clsDef.elem.dan)
                    rtn[3] = getNodeAttVal(tnode, clsDef.attr.f_contno);
            }

            rtn[4] = getNodeAttVal(xNode,clsDef.hangAtt.gbn);
            return rtn;
        }

        /// <summary>
        /// Same walk as getOrGujo, but it reads contno and has no gbn, so slot 4 always stays
        /// empty.
        /// </summary>
        internal string[] getGujo(XmlNode xNode)
        {
            //항번호[0] | 호번호[1] | 목번호[2] | 단번호[3]
            string[] rtn = new string[] { "", "", "", "", "" };
            for (XmlNode tnode = xNode; tnode != null; tnode = tnode.ParentNode)
            {
                if (tnode.Name == clsDef.elem.jo) break;
                if (tnode.Name == clsDef.elem.hang)
                    rtn[0] = getNodeAttVal(tnode, clsDef.attr.contno);
                else if (tnode.Name == clsDef.elem.ho)
                    rtn[1] = getNodeAttVal(tnode, clsDef.attr.contno);
                else if (tnode.Name == clsDef.elem.mok)
                    rtn[2] = getNodeAttVal(tnode, clsDef.attr.contno);
                else if (tnode.Name == clsDef.elem.dan)
                    rtn[3] = getNodeAttVal(tnode, clsDef.attr.contno);
            }

            return rtn;
        }

        internal string getExpress4update_GaeJungXml_sJo2(XmlNode xNode)
        {
            string express = string.Empty;

            express = string.Format("{0}[@contno=\"{1}\"]", xNode.Name,
                                                        getNodeAttVal(xNode, clsDef.attr.contno));
            for (XmlNode pNode = xNode.ParentNode; pNode != null; pNode = pNode.ParentNode)
            {
                if (pNode.Name == clsDef.elem.jo) break;
                express = string.Format("{0}[@contno=\"{1}\"]", pNode.Name,
                                                          getNodeAttVal(pNode, clsDef.attr.contno)) + "/" + express;
            }
            return clsDef.descendant + clsDef.elem.jo + "/" + express;
        }

        /// <summary>
        /// Like the jo-anchored version but with single quotes and no jo step, so the path starts
        /// at the highest ancestor below the jo and can match under any jo. Only the last step
        /// excludes gbn='del'; ancestors match whatever their gbn.
        /// </summary>
        internal string getExpress(XmlNode xNode)
        {
            string express = string.Empty;

            //contno를 갖는 항목 검색
            express = string.Format("{0}[@contno='{1}' and not(@gbn='del')]", xNode.Name,
                                                        getNodeAttVal(xNode, clsDef.attr.contno));
            for (XmlNode pNode = xNode.ParentNode; pNode != null; pNode = pNode.ParentNode)
            {
                if (pNode.Name == clsDef.elem.jo) break;
                express = string.Format("{0}[@contno='{1}']", pNode.Name,
                                                          getNodeAttVal(pNode, clsDef.attr.contno)) + "/" + express;
            }

            return clsDef.descendant + express;
        }

        internal string getExpress_f_contno_contno(XmlNode xNode)
        {
            string express = string.Empty;

            //contno를 갖는 항목 검색
            express = string.Format("{0}[@f_contno='{1}']", xNode.Name,
                                                        getNodeAttVal(xNode, clsDef.attr.contno)
                                                        );
            for (XmlNode pNode = xNode.ParentNode; pNode != null; pNode = pNode.ParentNode)
            {
                if (pNode.Name == clsDef.elem.jo) break;
                express = string.Format("{0}[@f_contno='{1}']", pNode.Name,
                                                          getNodeAttVal(pNode, clsDef.attr.contno)) + "/" + express;
            }

            return clsDef.descendant + express;
        }

        /// <summary>
        /// Reverse mapping: the target's contno must equal this node's f_contno at every level.
        /// </summary>
        internal string getExpress_contno_f_contno(XmlNode xNode)
        {
            string express = string.Empty;

            //contno를 갖는 항목 검색
            express = string.Format("{0}[@contno='{1}']", xNode.Name,
                                                            getNodeAttVal(xNode, clsDef.attr.f_contno)
                                                        );
            for (XmlNode pNode = xNode.ParentNode; pNode != null; pNode = pNode.ParentNode)
            {
                if (pNode.Name == clsDef.elem.jo) break;
                express = string.Format("{0}[@contno='{1}']", pNode.Name,
                                                          getNodeAttVal(pNode, clsDef.attr.f_contno)) + "/" + express;
            }

            return clsDef.descendant + express;
        }

        /// <summary>
        /// Puts the label from getXnode1stLetter, built from the node's f_contno, and the display
        /// name from NodeHNAME into a fixed parenthesized text. Anything that throws is logged and
        /// gives an empty string.
        /// </summary>
        internal string getMoveString4SinHwp(XmlNode node)
        {
            try
            {
                string first = getXnode1stLetter(node.Name,
                                                 getNodeAttVal(node, clsDef.attr.f_contno));
                string rtnStr = string.Format("(제{0}{1}에서 이동)", first, NodeHNAME(node.Name));
                return rtnStr;
            }
            catch (Exception ee)
            {
                WMsg(ee);
                return string.Empty;
            }
        }

        /// <summary>
        /// Builds the node's label from contno. hang uses the _sHang entry at that index; ho gives
        /// 3., or 3의2. when contsubno is 2; mok gives the _sMok entry plus a dot; dan gives 3).
        /// Other element names, a non-numeric contno or an index outside either table give an empty
        /// string.
        /// </summary>
        internal string getXnode1stLetter(XmlNode xnode)
        {
            try
            {
                int iContNo = Convert.ToInt32(getNodeAttVal(xnode, clsDef.attr.contno));
                string strContSubNo = getNodeAttVal(xnode, clsDef.attr.contsubno);
                string xName = xnode.Name;
                string rStr = string.Empty;
                if (xName == clsDef.elem.hang)
                {
                    rStr = clsDef._sHang[iContNo].ToString();
                }
                else if (xName == clsDef.elem.ho)
                {
                    if (strContSubNo == "" || strContSubNo == "0")
                        rStr = string.Format("{0}.", iContNo.ToString());
                    else
                        rStr = string.Format("{0}의{1}.", iContNo.ToString(), strContSubNo);
                }
                else if (xName == clsDef.elem.mok)
                {
                    rStr = string.Format("{0}.", clsDef._sMok[iContNo].ToString());
                }
                else if (xName == clsDef.elem.dan)
                {
                    rStr = string.Format("{0})", iContNo.ToString());
                }
                return rStr;
            }
            catch (Exception exc)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Same labels for a number already parsed, except that ho never shows a sub-number.
        /// </summary>
        internal string getXnode1stLetter(string xNodeName,int contNo)
        {
            try
            {
                string strFirstLetter=string.Empty;
                if (xNodeName == clsDef.elem.hang)
                    strFirstLetter = clsDef._sHang[contNo].ToString();
                else if (xNodeName == clsDef.elem.ho)
                    strFirstLetter = string.Format("{0}.", contNo.ToString());
                else if (xNodeName == clsDef.elem.mok)
                    strFirstLetter = string.Format("{0}.", clsDef._sMok[contNo].ToString());
                else if (xNodeName == clsDef.elem.dan)
                    strFirstLetter = string.Format("{0})", contNo.ToString());
                return strFirstLetter;
            }
            catch (Exception exc)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Parses the number and returns the bare label with no trailing dot or parenthesis; a
        /// non-numeric string gives an empty result.
        /// </summary>
        internal string getXnode1stLetter(string xNodeName, string sContNo)
        {
            try
            {
                int contNo = Convert.ToInt32(sContNo);
                string strFirstLetter=string.Empty;
                if (xNodeName == clsDef.elem.hang)
                    strFirstLetter =  clsDef._sHang[contNo].ToString();
                else if (xNodeName == clsDef.elem.ho)
                    strFirstLetter = string.Format("{0}", contNo.ToString());
                else if (xNodeName == clsDef.elem.mok)
                    strFirstLetter = string.Format("{0}", clsDef._sMok[contNo].ToString());
                else if (xNodeName == clsDef.elem.dan)
                    strFirstLetter = string.Format("{0}", contNo.ToString());
                return strFirstLetter;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// True when node, or an ancestor reached through an unbroken run of parents that
        /// isJoEsangPyun accepts, starts at revCha and has a curstate containing delete. The node
        /// itself is tested whatever its name, and the walk stops at the first parent that
        /// isJoEsangPyun rejects.
        /// </summary>
        internal bool parentNodeDeleted(XmlNode node)
        {
            bool rtn = false;
            // 자신의 startcha가 개정차수이고 curstate에 delete가 포함되어 있으면
            if (getNodeAttVal(node, "startcha").Equals(clsDef.BookInfo.revCha))
            {
                if (getNodeAttVal(node, clsDef.attr.curstate).Contains(clsDef.stateVal.delete))
                {
                    return true;
                }
            }

            XmlNode parentNode = node.ParentNode;
            if (parentNode != null && isJoEsangPyun(parentNode.Name))
                rtn = parentNodeDeleted(parentNode);

            return rtn;
        }

        /// <summary>
        /// Writes fileContents, trimmed and with no added line end, to clsDef._strIniFile in euc-kr
        /// after creating clsDef._strIniFilePath. A failure shows a message with the path and
        /// returns false.
        /// </summary>
        internal bool iniFileWrite(string fileContents)
        {
            try
            {
                if (!Directory.Exists(clsDef._strIniFilePath))
                {
                    Directory.CreateDirectory(clsDef._strIniFilePath);
                }
                FileStream fs = new FileStream(clsDef._strIniFile, FileMode.Create, FileAccess.Write);
                StreamWriter sw = new StreamWriter(fs, Encoding.GetEncoding("euc-kr"));
                sw.Write(fileContents.Trim());
                sw.Close(); fs.Close();
                return true;
            }
            catch (Exception er)
            {
                WMsg("전자결재용 파일생성실패\r\n" + clsDef._strIniFile + "\r\n" + er.ToString(), er.TargetSite.ToString());
                return false;
            }
        }

        /// <summary>
        /// Checks that pyun, jang, jeol, gwan and jo numbers run in sequence among elements with
        /// endcha 9999 that are not revised, one level at a time in that order. Returns the first
        /// error message found, or an empty string when everything passes.
        /// </summary>
        internal string chkJoNumber_old(string law)
        {
            string rtn = string.Empty;
            string msg = string.Empty;
            bool isJang = false;
            bool isFirstPyun = true;
            string prevNodeName = string.Empty;

            doc_root xLaw = getDocRoot(law);
            string xPath = string.Empty;
            string[] as편_장_절_관_조 = { clsDef.elem.pyun, clsDef.elem.jang,clsDef.elem.jeol,
                                           clsDef.elem.gwan, clsDef.elem.jo };
            string prvCHoTiParent = string.Empty;
            foreach (string aEoSang in as편_장_절_관_조)
            {
                // Selects every matching element at this level across the whole document, in
                // document order.
                xPath = "descendant::" + aEoSang + "[@endcha=\"9999\" and not(@curstate=\"revised\")]";
                XmlNodeList lst = xLaw.root.SelectNodes(xPath);

                // Both counters restart at 0 for each level, so the first element of a level is
                // expected to be numbered 1.
                int prvCHoTi = 0;
                int prvCSubHoTi = 0;
                foreach (XmlNode aNode in lst)
                {
                    try
                    {
                        // Above jo, the count restarts whenever the parent's contno differs from
                        // the last one recorded, so numbers run within each parent. jo is never
                        // reset and its numbers run on across the document. prvCHoTiParent carries
                        // over from one level to the next.
                        if (!aNode.Name.Equals(clsDef.elem.jo))
                        {
                            if (!prvCHoTiParent.Equals(getNodeAttVal(aNode.ParentNode, clsDef.attr.contno)))
                                prvCHoTi = 0;

                        }
                        // The first element whose parent is buchick ends this level's loop, so
                        // later elements of the level are not checked.
                        if (aNode.ParentNode.Name.Equals(clsDef.elem.buchick))
                        {
                            //부칙의 항번호부터는 체크 안함
                            break;
                        }

                        int cHoTi = 0;
                        try
                        {
                            cHoTi = Convert.ToInt32(getNodeAttVal(aNode, "contno"));
                        }
                        catch
                        {
                            // A non-numeric contno returns at once with a message that repeats it
                            // and gives the title and the level name from HNAME.
                            rtn = string.Format("{3}번호 오류 : 제{0}{3}({1})\r\n{3}번호: {2} : {3}번호는 숫자여야함"
                                  , getNodeAttVal(aNode, "contno"),
                                  getNodeAttVal(aNode, clsDef.attr.title), getNodeAttVal(aNode, "contno"),
                                  HNAME(aNode.Name));
                            return rtn;
                        }

                        string sCSubHoTi = getNodeAttVal(aNode, "contsubno");
                        // A missing contsubno counts as 0. A non-numeric one throws to the
                        // per-node catch, which logs it and moves on with the counters unchanged.
                        if (sCSubHoTi == "") sCSubHoTi = "0";
                        int cSubHoTi = Convert.ToInt32(sCSubHoTi);

                        string cSubHoTi1stLetter = string.Empty;
                        // Same number as before: a jump from sub-number 0 to 2 is accepted, and
                        // otherwise the sub-number must rise by exactly one. Example: 5, then 5
                        // sub 2, then 5 sub 3 passes, while 5 sub 2 followed by 5 sub 4 fails.
                        if (prvCHoTi == cHoTi)
                        {
                            if (prvCSubHoTi == 0 && cSubHoTi == 2)
                            {
                                prvCSubHoTi = cSubHoTi;
                                prvCHoTi = cHoTi;
                            }
                            else
                            {
                                if (prvCSubHoTi + 1 != cSubHoTi)
                                {
                                    rtn += HNAME(aEoSang) + "번호오류 : " + cHoTi.ToString() + HNAME(aEoSang) + "가 중복되었거나 조가지번호가 맞지 습니다!\r\n";
                                    return rtn;
                                }
                                prvCSubHoTi++;
                                prvCHoTi = cHoTi;
                            }
                        }
                        else
                        {
                            // A new number must be the previous one plus one. Any sub-number is
                            // accepted there and becomes the new base. Example: 3 followed by 5
                            // fails with a message naming both numbers.
                            if (prvCHoTi + 1 != cHoTi)
                            {
                                rtn += HNAME(aEoSang) + "번호오류 : " + prvCHoTi.ToString() + HNAME(aEoSang) + "다음에 " + cHoTi.ToString() + HNAME(aEoSang) + "가 나왔습니다!\r\n";
                                return rtn;
                            }
                            prvCSubHoTi = cSubHoTi;
                            prvCHoTi = cHoTi;
                        }
                        if (isFirstPyun && isJang)
                        {
                            isFirstPyun = false;
                        }
                        if (isJang)
                        {
                            isJang = false;
                            break;
                        }

                        // The parent's contno is recorded only after the node passes, so a logged
                        // exception leaves the previous value in place.
                        prvCHoTiParent = getNodeAttVal(aNode.ParentNode, clsDef.attr.contno);
                        msg = string.Empty;
                        // Each jo that passes also has its inner numbering checked by
                        // checkHangHoNumber. A non-empty result is returned at once, prefixed with
                        // the jo number.
                        if (aNode.Name.Equals(clsDef.elem.jo))
                        {
                            msg = checkHangHoNumber(aNode);
                            if (msg != string.Empty)
                            {
                                rtn += cHoTi.ToString() + "조 내용 오류\r\n" + msg;
                                return rtn;
                            }
                        }
                    }
                    catch (Exception ee)
                    {
                        WMsg(ee.ToString(), "chkJoNumber");
                    }
                }
            }
            return rtn;
        }
    }
}
