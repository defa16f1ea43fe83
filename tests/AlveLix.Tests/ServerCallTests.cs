using System;
using System.IO;
using System.Text;
using Xunit;

namespace AlveLix.Tests
{
    /// <summary>
    /// The program's own calls against the server stand-in: the start (config and the book's values through SQL),
    /// the law XML, the SQL round trip, ids, upload and download, and a saved XML read back.
    /// </summary>
    public class ServerCallTests
    {
        readonly clsCommon cComm = new clsCommon();

        public ServerCallTests()
        {
            // a start that reads the config and the book (check returns before them); no window is opened here
            Harness.Begin("approval");
        }

        [Fact]
        public void GetExeForm_reads_the_config_and_the_books_values_and_clsLaw_loads_its_xml()
        {
            // config
            Assert.Equal("ALVELIX", clsDef.site);
            Assert.Equal(Harness.Server + "getQueryReq", cComm.getConfig("getQueryReq"));
            // the book of state history 10021 through SQL (getVariableFromDB)
            Assert.Equal("복무규정", clsDef.BookInfo.lawTitle);
            Assert.Equal("1002", clsDef.BookInfo.bookId);
            Assert.Equal("3", clsDef.BookInfo.revCha);
            Assert.Equal("2025-02-01", clsDef.BookInfo.startDt);
            // its law XML and comparison XML
            var law = new clsLaw("ServerCallTests");
            Assert.False(law.bERR);
            Assert.Equal("복무규정", clsLaw.dcLaw.root.GetAttribute("title"));
            Assert.NotNull(clsLaw.dcLaw.root.SelectSingleNode("descendant::jo[@title='유연근무']"));
            Assert.NotNull(clsLaw.dcGLaw.root.SelectSingleNode("descendant::jo[@curstate='revision']/old"));
        }

        [Fact]
        public void Sql_comes_back_as_rows_and_an_unknown_id_as_empty()
        {
            string sql = "select BOOKID as ID, TITLE, REVCHA from TB_LM_RULEHISTORY where OBOOKID = 100 order by BOOKID";
            var rows = cComm.getDocRoot(cComm.getXmlDataFromDB(sql)).root.SelectNodes("item");
            Assert.Equal(3, rows.Count);
            Assert.Equal("1001", rows[1].Attributes["ID"].Value);
            Assert.Equal("2", cComm.getDataFromDB(sql, "1001", "REVCHA"));
            Assert.Equal("", cComm.getDataFromDB(sql, "9999", "REVCHA"));
        }

        [Fact]
        public void GetID_hands_out_increasing_ids()
        {
            long a = long.Parse(cComm.getID("FileID")), b = long.Parse(cComm.getID("FileID"));
            long c = long.Parse(cComm.getID("ContID")), d = long.Parse(cComm.getID("ContID"));
            Assert.True(b > a && d > c, a + " " + b + " " + c + " " + d);
        }

        [Fact]
        public void An_uploaded_file_is_found_and_downloaded_on_the_next_request()
        {
            string local = Path.Combine(Harness.RunDir, "upload-test.hwp");
            File.WriteAllText(local, "결재문서 " + Guid.NewGuid(), Encoding.UTF8);
            Assert.True(cComm.upLoadToServer(local, "1000", "RES", "10021", "1002", false));

            string serverFile = cComm.getServerFileNameByStateHistoryId("10021", "RES");
            Assert.EndsWith(".hwp", serverFile);
            string back = Path.Combine(Harness.RunDir, "download-test.hwp");
            File.Delete(back);
            Assert.Equal(back, cComm.fileDownLoadToPcName(serverFile, back));
            Assert.Equal(File.ReadAllText(local), File.ReadAllText(back));
        }

        [Fact]
        public void A_saved_xml_comes_back_on_the_next_request()
        {
            // clsLaw's save to the server (the multipart post of both XMLs with the metaXml, as insertBuchick saves):
            // the draft's XML with a new supplementary provision, saved for state history 10001 and read back from it
            string meta = clsDef.metaXml, saved = clsDef.BookInfo.stateHistoryId;
            var law = new clsLaw("ServerCallTests");
            // (the draft's own provision, when the insertBuchick start already added it, is taken out first)
            foreach (var dc in new[] { clsLaw.dcLaw, clsLaw.dcGLaw })
                foreach (System.Xml.XmlNode b in dc.root.SelectNodes("descendant::buchick[@startcha='3']")) b.ParentNode.RemoveChild(b);
            try
            {
                clsDef.metaXml = meta.Replace("<statehistoryid>10021<", "<statehistoryid>10001<");
                law.insertBuchick(true);
                clsDef.BookInfo.stateHistoryId = "10001";
                Assert.False(new clsLaw("ServerCallTests").bERR);
                Assert.NotNull(clsLaw.dcLaw.root.SelectSingleNode("descendant::jo[@title='유연근무']"));
                Assert.Equal("이 규정은 2025년 2월 1일부터 시행한다.",
                    clsLaw.dcGLaw.root.SelectSingleNode("descendant::buchick[@startcha='3']/new/jo/hang/cont").InnerText);
            }
            finally { clsDef.metaXml = meta; clsDef.BookInfo.stateHistoryId = saved; }
        }
    }
}
