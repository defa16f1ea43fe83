using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AlveLix
{
    public partial class clsCommon
    {
        /// <summary>
        /// XmlErrCheck 와 VEHandler 가 함께 쓰는 스키마 검사 오류 목록
        /// </summary>
        DataTable _dtError;

        #region 메시지

        /// <summary>
        /// 경고 메시지
        /// </summary>
        public static void WMsg(string msg)
        {
            MessageBox.Show(msg, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 경고 메시지 (제목)
        /// </summary>
        public static void WMsg(string msg, string title)
        {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 오류 메시지
        /// </summary>
        public static void WMsg(Exception ex)
        {
            MessageBox.Show(ex.ToString(), ex.GetType().Name, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// 알림 메시지
        /// </summary>
        public static void Msg(string msg, string title)
        {
            MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// 예/아니오 질문 : 예 이면 true
        /// </summary>
        public bool ynMsg(string msg, string title)
        {
            return MessageBox.Show(msg, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }

        /// <summary>
        /// 확인/취소 질문 : 확인 이면 true
        /// </summary>
        public bool oMsg(string msg, string title)
        {
            return MessageBox.Show(msg, title, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        #endregion 메시지

        /// <summary>
        /// 숫자 입력만 허용 (KeyPress)
        /// </summary>
        public void keyCheck(object sender, KeyPressEventArgs e)
        {
            if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar)) e.Handled = true;
        }

        #region xml 문서

        /// <summary>
        /// xml 문자열(bFile 이면 xml 파일)을 doc_root 로 만든다. 잘못된 xml 이거나 읽을 수 없으면 null
        /// </summary>
        public doc_root getDocRoot(string xml, bool bFile = false)
        {
            try
            {
                doc_root dr = new doc_root();
                dr.xdoc = new XmlDocument();
                if (bFile) dr.xdoc.Load(xml);
                else dr.xdoc.LoadXml(xml);
                dr.root = dr.xdoc.DocumentElement;
                return dr;
            }
            catch (Exception ex)
            {
                LogWrite((bFile ? "getDocRootFromFile 오류 " + xml : "getDocRoot 오류") + "\r\n" + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// xml 파일을 doc_root 로 만든다. 읽을 수 없으면 null
        /// </summary>
        public doc_root getDocRootFromFile(string fileName)
        {
            return getDocRoot(fileName, true);
        }

        /// <summary>
        /// 서버 응답 stream 을 모두 읽어 문자열로 (stream 이 없으면 "")
        /// </summary>
        public string streamToStr(Stream stream)
        {
            if (stream == null) return string.Empty;

            using (StreamReader sr = new StreamReader(stream, Encoding.UTF8))
            {
                return sr.ReadToEnd();
            }
        }

        public Stream strToStream(string str)
        {
            return new MemoryStream(Encoding.UTF8.GetBytes(str));
        }

        /// <summary>
        /// 다른 문서(root)에서 node 와 같은 구조(요소명, contid)를 찾는다.
        /// 부칙, 별표류는 부모 요소명까지 맞춘다.
        /// </summary>
        public XmlNode findNode(XmlNode root, XmlNode node)
        {
            if (root == null || node == null) return null;

            string parentNodeName = string.Empty;
            if (node.Name.Equals(clsDef.elem.buchick) ||
                !node.Name.Equals(clsDef.elem.byullist) && node.Name.Contains(clsDef.elem.byul))
                parentNodeName = node.ParentNode.Name + "/";

            string xPath = "descendant::" + parentNodeName + node.Name +
                           "[@contid=\"" + getNodeAttVal(node, "contid") + "\"]";

            return root.SelectSingleNode(xPath);
        }

        /// <summary>
        /// 현재 선택된 구조(clsDef.selXmlNode)를 root 문서에서 찾는다.
        /// </summary>
        public XmlNode findSelNode(XmlNode root)
        {
            return findNode(root, clsDef.selXmlNode);
        }

        /// <summary>
        /// 조 이상 구조의 위치번호 : 편[0] | 장[1] | 절[2] | 관[3] | 조[4] | 조 부속번호[5]
        /// node 와 그 상위 구조의 contno (없으면 0)
        /// </summary>
        public int[] FindParentNodeJoEsang(XmlNode node)
        {
            int[] rtn = new int[6];
            for (XmlNode tnode = node; tnode != null; tnode = tnode.ParentNode)
            {
                int idx = Array.IndexOf(_joEsangPyun, tnode.Name);
                if (idx < 0) continue;

                string no = getNodeAttVal(tnode, clsDef.attr.contno);
                if (no != "") rtn[idx] = Convert.ToInt32(no);
                if (tnode.Name == clsDef.elem.jo)
                {
                    string subNo = getNodeAttVal(tnode, clsDef.attr.contsubno);
                    if (subNo != "") rtn[5] = Convert.ToInt32(subNo);
                }
            }
            return rtn;
        }

        /// <summary>
        /// 조 아래 구조의 위치번호 : 항[0] | 호[1] | 목[2] | 단[3] (getGujo 의 번호, 없으면 0)
        /// </summary>
        public int[] FindParentNodeJosub(XmlNode node)
        {
            int[] rtn = new int[4];
            string[] gujo = getGujo(node);
            for (int i = 0; i < rtn.Length; i++)
            {
                if (gujo[i] != "") rtn[i] = Convert.ToInt32(gujo[i]);
            }
            return rtn;
        }

        #endregion xml 문서
    }
}
