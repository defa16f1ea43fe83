/*
 * Runs a step-by-step comparison between a stored law document and a newly opened hwp file. The
 * top buttons open the file, pull its plain text (through the hwp automation object when
 * clsWin.hwpAutomation is set) and turn that text into a newLaw XML string with strToXml and
 * makeTag4Text. buttonX4_Click then parses that XML and _sLaw, walks the old tree with compareLaw
 * and the new tree with findAddedGujo, and adds one grid row per structure unit. Entering a row
 * loads its before and after text into the lower panes, highlights differences with textCompare
 * and may enable the revision buttons, which pass the row's contid to the FrmRe given to
 * SetParent. Each top button enables the next one, so the steps run in that order.
 */
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml;
using TxtCompare;

namespace AlveLix
{
	public class FrmJoCompare : Form
	{
		/// <summary>
		/// Automation wrapper created by hwp_hwp1 and embedded in panel1_hwp; its axHwpCtrl1_auto
		/// opens the chosen file and exports its text.
		/// </summary>
		private clsWin.hwpAuto hwp1;
		private HwpObjectLib.IHwpObject axHwpCtrl1_auto;
		private FrmHwpFunc _frmHwpFunc = new FrmHwpFunc();
		
		private clsCommon cComm = new clsCommon();
		private clsTextCompare cTextComp = new clsTextCompare();
		/// <summary>
		/// XML of the existing law, set by the caller through sLaw and parsed as the old side in
		/// buttonX4_Click; it is cleared when the form closes.
		/// </summary>
		private string _sLaw = string.Empty;
		/// <summary>
		/// Text exported from the hwp file by buttonX3_Click; it is only refreshed when
		/// hwpAutomation is on.
		/// </summary>
		private string _sText = string.Empty;
		/// <summary>
		/// XML built by strToXml from richTextBoxEx1; it is the new side of the comparison.
		/// </summary>
		private string _sNewLaw = string.Empty;
		private string _m_sContid = string.Empty;
		/// <summary>
		/// Receives doRevision and doDelete from the row buttons, so SetParent must run before any
		/// of buttonX5 to buttonX8 is clicked.
		/// </summary>
		private FrmRe _frmRe;
		private PanelEx panelEx1;
		private PanelEx panelEx2;
		private DataGridViewX dataGridViewX1;
		private RichTextBoxEx richTextBoxEx2;
		private RichTextBoxEx richTextBoxEx1;
		private ButtonX buttonX1;
		private LabelX labelX_File;
		private ButtonX buttonX3;
		private ButtonX buttonX2;
		private ButtonX buttonX4;
		private PanelEx panelEx3;
		private ExpandableSplitter expandableSplitter1;
		private PanelEx panelEx4;
		private ButtonX buttonX9;
		private ButtonX buttonX8;
		private ButtonX buttonX7;
		private ButtonX buttonX6;
		private ButtonX buttonX5;
		private ExpandableSplitter expandableSplitter2;
		private PanelEx panelEx5;
		private PanelEx panelEx6;
		private RichTextBoxEx richTextBoxEx_new;
		private RichTextBoxEx richTextBoxEx_old;
		private ButtonX buttonX10;
		private DataGridViewCheckBoxXColumn Column_chk;
		private DataGridViewCheckBoxXColumn Column_completed;
		private DataGridViewTextBoxColumn Column_before;
		private DataGridViewTextBoxColumn Column_after;
		private DataGridViewTextBoxColumn Column_gujo;
		private DataGridViewTextBoxColumn Column_contno;
		private DataGridViewTextBoxColumn Column_contsubno;
		private DataGridViewTextBoxColumn Column_Gutitle;
		private DataGridViewTextBoxColumn Column_gu;
		private DataGridViewTextBoxColumn Column_SinTitle;
		private DataGridViewTextBoxColumn Column_sin;
		private DataGridViewTextBoxColumn contid;
		private RichTextBoxEx richTextBoxEx3;
		private Panel panel1_hwp;
		private Process axHwpCtrl1_auto_process = null;
		private IntPtr axHwpCtrl1_auto_IntPtr = IntPtr.Zero;
		private IContainer components = null;

		/// <summary>
		/// Must hold the old law XML before buttonX4 is clicked, because getDocRoot parses this
		/// value.
		/// </summary>
		public string sLaw
		{
			get
			{
				return this._sLaw;
			}
			set
			{
				this._sLaw = value;
			}
		}

		public string m_sContid
		{
			get
			{
				return this._m_sContid;
			}
		}

		/// <summary>
		/// X1Country_Initialize runs after InitializeComponent because it looks up a grid column
		/// that InitializeComponent creates.
		/// </summary>
		public FrmJoCompare()
		{
			this.InitializeComponent();
			this.X1Country_Initialize();
		}

		public void SetParent(FrmRe frmParent)
		{
			this._frmRe = frmParent;
		}

		/// <summary>
		/// Embeds the hwp window when automation is on. It keeps the four row buttons disabled
		/// until an entered row qualifies, and keeps the lower compare panel collapsed and locked
		/// until a comparison has run.
		/// </summary>
		private void FrmJoCompare_Shown(object sender, EventArgs e)
		{
			if (clsWin.hwpAutomation)
			{
				this.hwp_hwp1();
			}
			base.WindowState = FormWindowState.Maximized;
			this.buttonX5.Enabled = false;
			this.buttonX6.Enabled = false;
			this.buttonX7.Enabled = false;
			this.buttonX8.Enabled = false;
			this.expandableSplitter1.Expanded = false;
			this.expandableSplitter1.Expandable = false;
		}

		/// <summary>
		/// Picks the fileOpen overload by hwpAutomation; buttonX3 is enabled only when a file was
		/// chosen and, with automation, actually opened.
		/// </summary>
		private void buttonX1_Click(object sender, EventArgs e)
		{
			if (clsWin.hwpAutomation)
			{
				if (this.fileOpen(this.hwp1.axHwpCtrl1_auto))
				{
					this.buttonX3.Enabled = true;
				}
			}
			else if (this.fileOpen())
			{
				this.buttonX3.Enabled = true;
			}
		}

		/// <summary>
		/// Without automation this only records the chosen path in labelX_File; nothing reads the
		/// file here.
		/// </summary>
		private bool fileOpen()
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "hwp(.hwp)|*.hwp";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			bool result;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.labelX_File.Text = openFileDialog.FileName;
				this.expandableSplitter1.Expanded = false;
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// The panel is brought forward before Open so the document appears in the embedded window.
		/// A failed Open returns false and leaves labelX_File unchanged.
		/// </summary>
		private bool fileOpen(HwpObjectLib.IHwpObject axHwpCtrl1)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
			openFileDialog.Filter = "hwp(.hwp)|*.hwp";
			openFileDialog.FilterIndex = 1;
			openFileDialog.RestoreDirectory = true;
			bool result;
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.panel1_hwp.BringToFront();
				if (!axHwpCtrl1.Open(openFileDialog.FileName))
				{
					result = false;
					return result;
				}
				this.labelX_File.Text = openFileDialog.FileName;
				this.expandableSplitter1.Expanded = false;
				result = true;
			}
			else
			{
				result = false;
			}
			return result;
		}

		/// <summary>
		/// Without automation, richTextBoxEx1 just gets whatever _sText already holds.
		/// </summary>
		private void buttonX3_Click(object sender, EventArgs e)
		{
			if (clsWin.hwpAutomation)
			{
				this._sText = this.hwp1.axHwpCtrl1_auto.GetTextFile("TEXT", "").ToString();
			}
			this.richTextBoxEx1.Text = this._sText;
			this.richTextBoxEx1.BringToFront();
			this.buttonX2.Enabled = true;
			this.expandableSplitter1.Expanded = false;
		}

		/// <summary>
		/// Converts the current box content, so edits the user makes in richTextBoxEx1 are carried
		/// into the XML.
		/// </summary>
		private void buttonX2_Click(object sender, EventArgs e)
		{
			string text = this.richTextBoxEx1.Text;
			this._sNewLaw = this.strToXml(text);
			this.richTextBoxEx2.Text = this._sNewLaw;
			this.richTextBoxEx2.BringToFront();
			this.buttonX4.Enabled = true;
			this.expandableSplitter1.Expanded = false;
		}

		/// <summary>
		/// Reads the text line by line. A line whose space-free form matches headingPattern starts
		/// a unit; the unit kind is the last character of the match, and its position in list
		/// selects the element name from listElem. Every kind except the last is written as an
		/// empty element carrying title, contno and contsubno. The last kind (jo) stays open: it
		/// collects the following lines, and makeTag4Text nests them before the element closes.
		/// Lines before the first heading are dropped, and a line matching buchickPattern stops
		/// reading.
		/// </summary>
		public string strToXml(string text)
		{
			string result = string.Empty;
			bool headingSeen = false;
			// The leading space takes index 0 so that each unit character lines up with listElem;
			// for example, the character at index 5 maps to listElem[5], jo.
			string list = " 편장절관조";
			string[] listElem = new string[]
			{
				"",
				"pyun",
				"jang",
				"jeol",
				"gwan",
				"jo"
			};
			string contno = "";
			string value = "";
			string line = string.Empty;
			string joTitle = string.Empty;
			string numberPart = string.Empty;
			string contsubno = string.Empty;
			string title = string.Empty;
			string body = string.Empty;
			// The lazy match runs from the start of the line to the first unit character, and it
			// is tested on the line with spaces removed, so spaced-out headings still match.
			string headingPattern = "^제.*?[편장절관조]";
			string buchickPattern = "^부칙";
			// The text is encoded to euc-kr bytes and read back through a StreamReader only so
			// that ReadLine can split it into lines.
			byte[] bytes = Encoding.GetEncoding("euc-kr").GetBytes(text);
			MemoryStream baseStream = new MemoryStream(bytes);
			StreamReader streamReader = new StreamReader(baseStream, Encoding.GetEncoding("euc-kr"));
			MemoryStream memoryStream = new MemoryStream();
			// The same euc-kr encoding is used for writing here and for reading the bytes back at
			// the end, so the returned string decodes correctly.
			XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, Encoding.GetEncoding("euc-kr"));
			
			xmlTextWriter.Formatting = Formatting.Indented;
			xmlTextWriter.WriteStartElement("newLaw");
			string newLaw;
			while ((line = streamReader.ReadLine()) != null)
			{
				// Reset to "0" on every line; compareLaw and findAddedGujo treat "0" as having no
				// sub-number when they build their XPath.
				contsubno = "0";
				line = line.Trim();
				if (line.Length <= 0)
				{
					continue;
				}
				string unit = string.Empty;
				Match headingMatch = Regex.Match(line.Replace(" ", ""), headingPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
				Match buchickMatch = Regex.Match(line.Replace(" ", ""), buchickPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
				if (headingMatch.Success)
				{
					string heading = headingMatch.Value;
					headingSeen = true;
					// The unit kind is the final character of the heading match, which the pattern
					// guarantees is one of the characters in list.
					unit = heading.Substring(heading.Length - 1, 1);
					title = line;
					if (unit.Equals("편") || unit.Equals("장") || unit.Equals("절") || unit.Equals("관") || unit.Equals("조"))
					{
						// With a parenthesis, the title comes from cComm.JoTitle and numberPart is
						// the text before "(". Without one, the title is the rest of the line
						// after the unit character and numberPart stays empty.
						if (line.IndexOf("(") > 0)
						{
							title = line.Substring(0, line.IndexOf(")") + 1);
							joTitle = this.cComm.JoTitle(line);
							contno = this.cComm.selectInt(heading).Trim();
							numberPart = line.Substring(0, line.IndexOf("("));
						}
						else
						{
							joTitle = line.Substring(line.IndexOf(unit) + 1).Trim();
							contno = this.cComm.selectInt(heading);
							numberPart = string.Empty;
						}
						// Only a number part containing this marker gets a sub-number, so headings
						// without parentheses always keep contsubno "0".
						if (numberPart.Replace(" ", "").Trim().Contains("조의"))
						{
							contsubno = this.cComm.Josubno(numberPart);
						}
						// Flushes the previous jo's collected body inside its still-open element
						// and then closes that element, before the new unit's element starts.
						if (body.Replace(" ", "").Trim().Length > 0)
						{
							string bodyResult = this.makeTag4Text(xmlTextWriter, body, 0);
							xmlTextWriter.WriteEndElement();
							result += bodyResult;
							body = "";
						}
						xmlTextWriter.WriteStartElement(listElem[list.IndexOf(unit)]);
						xmlTextWriter.WriteAttributeString("title", joTitle);
						xmlTextWriter.WriteAttributeString("contno", contno);
						xmlTextWriter.WriteAttributeString("contsubno", contsubno);
						// Non-jo units are closed at once, so they are siblings of the jo elements
						// rather than containers of them.
						if (!unit.Equals("조"))
						{
							xmlTextWriter.WriteEndElement();
						}
					}
					if (unit.Equals("조"))
					{
						// The body starts with the text after the first ")". When there is none,
						// IndexOf gives -1, so Substring(0) keeps the whole line.
						body = line.Substring(line.IndexOf(")") + 1) + "\n";
						value = contno;
					}
				}
				else
				{
					// Reaching this heading ends parsing; every line after it is ignored.
					if (buchickMatch.Success)
					{
						break;
					}
					// Lines before the first heading are dropped.
					if (headingSeen)
					{
						body = body + line + "\n";
					}
				}
			}
			streamReader.Close();
			// Writes and closes the last open jo; this check uses the raw body length, unlike the
			// space-stripped check inside the loop.
			if (body.Length > 1)
			{
				string bodyResult = this.makeTag4Text(xmlTextWriter, body, 0);
				xmlTextWriter.WriteEndElement();
				result += bodyResult;
				body = "";
			}
			// Closes the newLaw root, flushes the writer, then rewinds the stream and decodes the
			// written bytes as the return value.
			xmlTextWriter.WriteEndElement();
			xmlTextWriter.Flush();
			memoryStream.Position = 0L;
			streamReader = new StreamReader(memoryStream, Encoding.GetEncoding("euc-kr"));
			newLaw = streamReader.ReadToEnd();
			xmlTextWriter.Close();
			streamReader.Close();
			memoryStream.Flush();
			return newLaw;
		}

		/// <summary>
		/// Splits Contents into lines. Each line that starts with a hang, ho, mok or dan marker
		/// closes any open element at the same or a deeper level and then opens its own. Plain text
		/// piles up in cont and is written as a cont child just before the next element opens, or
		/// at the end. The method returns an empty string when no exception occurs, and the
		/// original text wrapped in a fallback element when one does.
		/// </summary>
		public string makeTag4Text(XmlTextWriter writer, string Contents, int contid)
		{
			string text = Contents;
			string list = "항호목단";
			string[] listElem = new string[]
			{
				"hang",
				"ho",
				"mok",
				"dan"
			};
			string[] fileWrite = new string[4];
			// openLevels[i] is 1 while the element for level i is open; the levels are ordered
			// hang 0, ho 1, mok 2, dan 3, the same as list and listElem.
			int[] openLevels = new int[4];
			string level = string.Empty;
			string line = string.Empty;
			string contno = string.Empty;
			string marker = string.Empty;
			string value = string.Empty;
			// For a circled-number marker, contno is that marker's index in clsDef._sHang.
			string hangPattern = "^[①②③④⑤⑥⑦⑧⑨⑩⑪⑫⑬⑭⑮⑯⑰⑱⑲⑳㉑㉒㉓㉔㉕㉖㉗㉘㉙㉚㉛㉜㉝㉞㉟㊱㊲㊳㊴㊵㊶㊷㊸㊹㊺㊻㊼㊽㊾㊿]";
			// For a digits-and-period marker, contno is the digits; for example "12." gives "12".
			string hoPattern = "^[0-9]+\\.";
			// For a one-character-and-period marker, contno is its position in clsDef._sArrMok.
			string mokPattern = "^[가-하]\\.";
			string danPattern = clsDef.matchPattern.dan;
			int levelIndex = 0;
			string[] lines = text.Replace("\r", "").Split(new char[]
			{
				'\n'
			});
			string cont = string.Empty;
			string errorXml = string.Empty;
			try
			{
				for (int i = 0; i < lines.Length; i++)
				{
					// Only leading spaces are trimmed; trailing text is kept as written.
					line = lines[i].TrimStart(new char[]
					{
						' '
					});
					if (line.Equals(""))
					{
						continue;
					}
					Match hangMatch = Regex.Match(line, hangPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
					Match hoMatch = Regex.Match(line, hoPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
					Match mokMatch = Regex.Match(line, mokPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
					Match danMatch = Regex.Match(line, danPattern, RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture);
					marker = "";
					// The patterns are tried in the order hang, ho, mok, dan, and the first match
					// decides the level.
					if (hangMatch.Success)
					{
						level = "항";
						marker = hangMatch.Value;
						contno = clsDef._sHang.IndexOf(marker).ToString();
					}
					else if (hoMatch.Success)
					{
						level = "호";
						marker = hoMatch.Value;
						contno = marker.Remove(marker.IndexOf("."));
					}
					else if (mokMatch.Success)
					{
						level = "목";
						marker = mokMatch.Value;
						for (int k = 1; k <= clsDef._sArrMok.Length; k++)
						{
							if (clsDef._sArrMok[k].Equals(marker))
							{
								contno = k.ToString();
								break;
							}
						}
					}
					else if (danMatch.Success)
					{
						level = "단";
						marker = danMatch.Value;
						contno = this.cComm.selectDanNum(marker);
					}
					if (hangMatch.Success || hoMatch.Success || mokMatch.Success || danMatch.Success)
					{
						levelIndex = list.IndexOf(level);
						// Pending text is written only when it holds more than one character.
						if (cont.Length > 1)
						{
							writer.WriteElementString("cont", cont);
							cont = "";
						}
						// Example: with hang (0) and ho (1) open, a new ho line has levelIndex 1;
						// j runs 3 down to 1, closes the ho and leaves the hang open, so the new
						// ho nests inside that hang. A new hang line closes both.
						for (int j = 3; j >= levelIndex; j--)
						{
							if (openLevels[j] != 0)
							{
								writer.WriteEndElement();
							}
							openLevels[j] = 0;
						}
						openLevels[levelIndex] = 1;
						writer.WriteStartElement(listElem[list.IndexOf(level)]);
						writer.WriteAttributeString("contno", contno);
					}
					// The marker line itself, marker included, is added to cont, so each cont text
					// starts with its marker.
					cont += line;
				}
				if (cont.Length > 1)
				{
					writer.WriteElementString("cont", cont);
					cont = "";
				}
				// Closes the remaining open levels from deepest to shallowest and leaves the
				// caller's jo element open for the caller to close.
				for (int n = 3; n >= 0; n--)
				{
					if (openLevels[n] != 0)
					{
						writer.WriteEndElement();
					}
				}
			}
			catch (Exception ex)
			{
				// The writer may be left partway through a level when this path is taken.
				clsCommon.WMsg(ex.ToString(), "makeTag4Text");
				errorXml = "<내용>" + text + "</내용>";
				return errorXml;
			}
			return errorXml;
		}

		private void DataGridViewX1_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// If the grid has a DataGridViewButtonXColumn named Column_Rev, its buttons show cell
		/// values instead of column text, and a paint hook is attached.
		/// </summary>
		private void X1Country_Initialize()
		{
			DataGridViewButtonXColumn dataGridViewButtonXColumn = this.dataGridViewX1.Columns["Column_Rev"] as DataGridViewButtonXColumn;
			if (dataGridViewButtonXColumn != null)
			{
				dataGridViewButtonXColumn.UseColumnTextForButtonValue = false;
				dataGridViewButtonXColumn.BeforeCellPaint += new EventHandler<BeforeCellPaintEventArgs>(this.X1Country_BeforeCellPaint);
			}
		}

		/// <summary>
		/// Disables the whole column every time one of its cells is about to paint.
		/// </summary>
		private void X1Country_BeforeCellPaint(object sender, BeforeCellPaintEventArgs e)
		{
			DataGridViewButtonXColumn dataGridViewButtonXColumn = sender as DataGridViewButtonXColumn;
			if (dataGridViewButtonXColumn != null)
			{
				dataGridViewButtonXColumn.Enabled = false;
			}
		}

		/// <summary>
		/// Rows from compareLaw (old units that were matched, changed or deleted) come first, then
		/// rows from findAddedGujo for new units with no old match. Afterwards the lower panel
		/// becomes expandable but stays collapsed until a row is entered.
		/// </summary>
		private void buttonX4_Click(object sender, EventArgs e)
		{
			this.dataGridViewX1.Rows.Clear();
			clsCommon.doc_root docRoot = this.cComm.getDocRoot(this._sLaw);
			clsCommon.doc_root docRoot2 = this.cComm.getDocRoot(this._sNewLaw);
			this.compareLaw(docRoot.root, docRoot2);
			clsCommon.WMsg("1");
			this.findAddedGujo(docRoot2.root, docRoot);
			clsCommon.WMsg("2");
			this.dataGridViewX1.BringToFront();
			this.expandableSplitter1.Expandable = true;
			this.expandableSplitter1.Expanded = false;
		}

		/// <summary>
		/// Only pyun, jang, jeol, gwan and jo nodes whose endcha is "9999" are compared. Each is
		/// looked up by contno, plus contsubno when that is not "0", among all descendants of the
		/// new root, and the first match is used. The values in each row follow the grid column
		/// order: chk, completed, before, after, gujo, contno, contsubno, Gutitle, gu, SinTitle,
		/// sin, contid.
		/// </summary>
		private void compareLaw(XmlNode node, clsCommon.doc_root dcNewLaw)
		{
			try
			{
				if ((node.Name.Equals(clsDef.elem.pyun) || node.Name.Equals(clsDef.elem.jang) || node.Name.Equals(clsDef.elem.jeol) || node.Name.Equals(clsDef.elem.gwan) || node.Name.Equals(clsDef.elem.jo)) && this.cComm.getNodeAttVal(node, clsDef.attr.endcha).Equals("9999"))
				{
					string contsubno = this.cComm.getNodeAttVal(node, clsDef.attr.contsubno);
					string contno = this.cComm.getNodeAttVal(node, clsDef.attr.contno);
					string xPath = string.Empty;
					// Example: a jo with contno 3 and contsubno 2 gives descendant::jo[@contno="3"
					// and (@contsubno ="2")]; with contsubno "0" the path tests contno only.
					if (contsubno.Equals("0"))
					{
						xPath = "descendant::" + node.Name + "[@contno=\"" + contno + "\"]";
					}
					else
					{
						xPath = string.Concat(new string[]
						{
							"descendant::",
							node.Name,
							"[@contno=\"",
							contno,
							"\" and (@contsubno =\"",
							contsubno,
							"\")]"
						});
					}
					XmlNode newNode = dcNewLaw.root.SelectSingleNode(xPath);
					string guTitle = this.cComm.getNodeAttVal(node, clsDef.attr.title);
					string contid = this.cComm.getNodeAttVal(node, clsDef.attr.contid);
					string before = string.Empty;
					string after = string.Empty;
					string gu = string.Empty;
					string sin = string.Empty;
					// For a jo, before holds the title plus all nested cont text and gu holds only
					// the cont text; for other units, before is just the title from contTitle.
					if (node.Name.Equals(clsDef.elem.jo))
					{
						this.getTextFromJo(node, ref before);
						this.getContFromJo(node, ref gu);
					}
					else
					{
						before = this.cComm.contTitle(node, false);
					}
					if (newNode != null)
					{
						if (node.Name.Equals(clsDef.elem.jo))
						{
							this.getTextFromJo(newNode, ref after);
							this.getContFromJo(newNode, ref sin);
						}
						else
						{
							after = this.cComm.contTitle(newNode, false);
						}
						string[] gujo = new string[] { "", "", "", "", "" };
						string[] orgGujo = new string[] { "", "", "", "", "" };
						bool changed = false;
						bool completed = false;
						// A unit whose startcha equals clsDef.BookInfo.revCha is flagged
						// completed, which keeps the row buttons disabled in CellEnter.
						if (this.cComm.getNodeAttVal(node, clsDef.attr.startcha).Equals(clsDef.BookInfo.revCha))
						{
							completed = true;
						}
						string oldText = string.Empty;
						string newText = string.Empty;
						int chgPercent = 0;
						// changed is true when the edit-operation table has any row; the other out
						// values are not used here.
						DataTable dataTable = this.cTextComp._GetEditOperations(before, after, "old_new", gujo, orgGujo, ref oldText, ref newText, ref chgPercent);
						if (dataTable.Rows.Count > 0)
						{
							changed = true;
						}
						string sinTitle = this.cComm.getNodeAttVal(newNode, clsDef.attr.title);
						object[] values = new object[]
						{
							changed,
							completed,
							before,
							after,
							node.Name,
							contno,
							contsubno,
							guTitle,
							gu,
							sinTitle,
							sin,
							contid
						};
						this.dataGridViewX1.Rows.Add(values);
					}
					else
					{
						// With no match, chk and completed are empty strings, which never equal
						// "True", so CellEnter keeps the buttons disabled for this row; a fixed
						// label stands in for the after text.
						object[] values2 = new object[]
						{
							"",
							"",
							before,
							"삭제된 구조",
							node.Name,
							contno,
							contsubno,
							guTitle,
							gu,
							"",
							"",
							contid
						};
						this.dataGridViewX1.Rows.Add(values2);
					}
				}
				// Children are visited whether or not this node matched, so nested units are
				// reached. An exception ends the remaining children at this level only; the
				// parent's loop carries on.
				for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling)
				{
					this.compareLaw(child, dcNewLaw);
				}
			}
			catch (Exception ex)
			{
				clsCommon.WMsg(ex);
			}
		}

		/// <summary>
		/// Appends the jo title, then a CR plus the first child's text for each jo, hang, ho, mok,
		/// dan or cont node whose first child is a cont element, recursing through all children in
		/// document order.
		/// </summary>
		private void getTextFromJo(XmlNode node, ref string s)
		{
			if (node.Name.Equals(clsDef.elem.jo) || node.Name.Equals(clsDef.elem.hang) || node.Name.Equals(clsDef.elem.ho) || node.Name.Equals(clsDef.elem.mok) || node.Name.Equals(clsDef.elem.dan) || node.Name.Equals(clsDef.elem.cont))
			{
				if (node.Name.Equals(clsDef.elem.jo))
				{
					s += this.cComm.contTitle(node, false);
				}
				if (node.FirstChild.Name.Equals(clsDef.elem.cont))
				{
					s = s + "\r" + node.FirstChild.InnerText;
				}
			}
			for (XmlNode newNode = node.FirstChild; newNode != null; newNode = newNode.NextSibling)
			{
				this.getTextFromJo(newNode, ref s);
			}
		}

		/// <summary>
		/// Collects only the text of cont elements, each prefixed with CR, so a non-empty result
		/// always begins with "\r".
		/// </summary>
		private void getContFromJo(XmlNode node, ref string s)
		{
			if (node.Name.Equals(clsDef.elem.cont))
			{
				s = s + "\r" + node.FirstChild.InnerText;
			}
			for (XmlNode newNode = node.FirstChild; newNode != null; newNode = newNode.NextSibling)
			{
				this.getContFromJo(newNode, ref s);
			}
		}

		/// <summary>
		/// Mirrors compareLaw in the other direction without the endcha filter. It adds a row only
		/// for new units with no match in the old tree, and leaves contid and the old-side columns
		/// empty.
		/// </summary>
		private void findAddedGujo(XmlNode node, clsCommon.doc_root dcLaw)
		{
			if (node.Name.Equals(clsDef.elem.pyun) || node.Name.Equals(clsDef.elem.jang) || node.Name.Equals(clsDef.elem.jeol) || node.Name.Equals(clsDef.elem.gwan) || node.Name.Equals(clsDef.elem.jo))
			{
				string contsubno = this.cComm.getNodeAttVal(node, clsDef.attr.contsubno);
				string contno = this.cComm.getNodeAttVal(node, clsDef.attr.contno);
				string xPath = string.Empty;
				if (contsubno.Equals("0"))
				{
					xPath = "descendant::" + node.Name + "[@contno=\"" + contno + "\"]";
				}
				else
				{
					xPath = string.Concat(new string[]
					{
						"descendant::",
						node.Name,
						"[@contno=\"",
						contno,
						"\" and (@contsubno =\"",
						contsubno,
						"\")]"
					});
				}
				XmlNode lawNode = dcLaw.root.SelectSingleNode(xPath);
				string sinTitle = this.cComm.getNodeAttVal(node, clsDef.attr.title);
				string contid = this.cComm.getNodeAttVal(node, clsDef.attr.contid);
				if (lawNode == null)
				{
					string after = string.Empty;
					string sin = string.Empty;
					if (node.Name.Equals(clsDef.elem.jo))
					{
						this.getTextFromJo(node, ref after);
						this.getContFromJo(node, ref sin);
					}
					else
					{
						after = this.cComm.contTitle(node, false);
					}
					object[] values = new object[]
					{
						"",
						"",
						"추가된 구조",
						after,
						node.Name,
						contno,
						contsubno,
						"",
						"",
						sinTitle,
						sin,
						""
					};
					this.dataGridViewX1.Rows.Add(values);
				}
			}
			for (XmlNode child = node.FirstChild; child != null; child = child.NextSibling)
			{
				this.findAddedGujo(child, dcLaw);
			}
		}

		/// <summary>
		/// Passes false to doRevision, then sets the row's chk to "False" so the buttons stay off
		/// when the row is entered again. Finally it copies the new cont text in richTextBoxEx3 to
		/// the clipboard.
		/// </summary>
		private void buttonX5_Click(object sender, EventArgs e)
		{
			string sContid = this.dataGridViewX1.CurrentRow.Cells["contid"].Value.ToString();
			this._frmRe.doRevision(sContid, false);
			this.dataGridViewX1.CurrentRow.Cells["Column_chk"].Value = "False";
			this.richTextBoxEx3.SelectAll();
			this.richTextBoxEx3.Copy();
		}

		/// <summary>
		/// Same as buttonX5_Click except that it passes true to doRevision.
		/// </summary>
		private void buttonX6_Click(object sender, EventArgs e)
		{
			string sContid = this.dataGridViewX1.CurrentRow.Cells["contid"].Value.ToString();
			this._frmRe.doRevision(sContid, true);
			this.dataGridViewX1.CurrentRow.Cells["Column_chk"].Value = "False";
			this.richTextBoxEx3.SelectAll();
			this.richTextBoxEx3.Copy();
		}

		/// <summary>
		/// Passes true to doDelete and clears chk; nothing is copied to the clipboard.
		/// </summary>
		private void buttonX7_Click(object sender, EventArgs e)
		{
			string sContid = this.dataGridViewX1.CurrentRow.Cells["contid"].Value.ToString();
			this._frmRe.doDelete(sContid, true);
			this.dataGridViewX1.CurrentRow.Cells["Column_chk"].Value = "False";
		}

		/// <summary>
		/// Passes false to doDelete and clears chk.
		/// </summary>
		private void buttonX8_Click(object sender, EventArgs e)
		{
			string sContid = this.dataGridViewX1.CurrentRow.Cells["contid"].Value.ToString();
			this._frmRe.doDelete(sContid, false);
			this.dataGridViewX1.CurrentRow.Cells["Column_chk"].Value = "False";
		}

		private void buttonX9_Click(object sender, EventArgs e)
		{
			this.textCompare();
		}

		/// <summary>
		/// Diffs the two panes in both directions. Rows marked changed or deleted give a pos and
		/// length, which are painted red on yellow in the box whose text was the first argument;
		/// ranges of one character are skipped. DoEvents lets pending window messages run between
		/// highlights.
		/// </summary>
		private void textCompare()
		{
			TxtCompare.TxtCompare txtCompare = new TxtCompare.TxtCompare();
			txtCompare.gbn = "OldNew";
			DataTable dataTable = txtCompare._GetEditOperations(this.richTextBoxEx_old.Text, this.richTextBoxEx_new.Text);
			txtCompare = new TxtCompare.TxtCompare();
			txtCompare.gbn = "NewOld";
			DataTable dataTable2 = txtCompare._GetEditOperations(this.richTextBoxEx_new.Text, this.richTextBoxEx_old.Text);
			foreach (DataRow dataRow in dataTable.Rows)
			{
				if (dataRow["gbn"].Equals("changed") || dataRow["gbn"].Equals("deleted"))
				{
					int pos = Convert.ToInt32(dataRow["pos"]);
					int length = Convert.ToInt32(dataRow["length"]);
					if (length > 1)
					{
						this.richTextBoxEx_old.SelectionStart = pos;
						this.richTextBoxEx_old.SelectionLength = length;
						this.richTextBoxEx_old.SelectionColor = Color.FromName("Red");
						this.richTextBoxEx_old.SelectionBackColor = Color.FromName("Yellow");
						Application.DoEvents();
					}
				}
			}
			foreach (DataRow dataRow2 in dataTable2.Rows)
			{
				if (dataRow2["gbn"].Equals("changed") || dataRow2["gbn"].Equals("deleted"))
				{
					int pos = Convert.ToInt32(dataRow2["pos"]);
					int length = Convert.ToInt32(dataRow2["length"]);
					if (length > 1)
					{
						this.richTextBoxEx_new.SelectionStart = pos;
						this.richTextBoxEx_new.SelectionLength = length;
						this.richTextBoxEx_new.SelectionColor = Color.FromName("Red");
						this.richTextBoxEx_new.SelectionBackColor = Color.FromName("Yellow");
						Application.DoEvents();
					}
				}
			}
		}

		/// <summary>
		/// Keeps the old pane at half the panel width; for example, 864 gives 432, so the old and
		/// new panes split evenly.
		/// </summary>
		private void panelEx3_SizeChanged(object sender, EventArgs e)
		{
			this.panelEx5.Width = this.panelEx3.Width / 2;
		}

		/// <summary>
		/// Clears _sLaw, so the caller has to set sLaw again before another comparison.
		/// </summary>
		private void FrmJoCompare_FormClosing(object sender, FormClosingEventArgs e)
		{
			this._sLaw = "";
		}

		private void buttonX10_Click(object sender, EventArgs e)
		{
			this._sLaw = "";
			this.Close();
		}

		private void dataGridViewX1_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			// Mono enters the first row while Rows.Add is still adding it, before its values are set.
			if (this.dataGridViewX1.Rows.Count == 1 || this.dataGridViewX1.CurrentRow == null || this.dataGridViewX1.CurrentRow.IsNewRow || this.dataGridViewX1.CurrentRow.Cells["contid"].Value == null)
			{
				return;
			}
			// Reading these cells assumes every column holds a value; rows added by compareLaw and
			// findAddedGujo always fill all twelve.
			string contid = this.dataGridViewX1.CurrentRow.Cells["contid"].Value.ToString();
			string before = this.dataGridViewX1.CurrentRow.Cells["Column_before"].Value.ToString();
			string after = this.dataGridViewX1.CurrentRow.Cells["Column_after"].Value.ToString();
			string gu = this.dataGridViewX1.CurrentRow.Cells["Column_gu"].Value.ToString();
			string sin = this.dataGridViewX1.CurrentRow.Cells["Column_sin"].Value.ToString();
			// Holds the new cont text so buttonX5 and buttonX6 can copy it to the clipboard.
			this.richTextBoxEx3.Text = sin;
			// The buttons turn on only when chk is "True", completed is not "True" and the unit is
			// a jo; each later check can only turn them off.
			bool actionsOn = false;
			if (this.dataGridViewX1.CurrentRow.Cells["Column_chk"].Value.ToString().Equals("True"))
			{
				actionsOn = true;
			}
			if (this.dataGridViewX1.CurrentRow.Cells["Column_completed"].Value.ToString().Equals("True"))
			{
				actionsOn = false;
			}
			if (!this.dataGridViewX1.CurrentRow.Cells["Column_gujo"].Value.ToString().Equals("jo"))
			{
				actionsOn = false;
			}
			if (!actionsOn)
			{
				this.buttonX5.Enabled = false;
				this.buttonX6.Enabled = false;
				this.buttonX7.Enabled = false;
				this.buttonX8.Enabled = false;
			}
			else
			{
				this.buttonX5.Enabled = true;
				this.buttonX6.Enabled = true;
				this.buttonX7.Enabled = true;
				this.buttonX8.Enabled = true;
			}
			this.richTextBoxEx_old.Text = before;
			this.richTextBoxEx_new.Text = after;
			this.expandableSplitter1.Expanded = true;
			this.textCompare();
		}

		/// <summary>
		/// Keeps the embedded hwp window sized to the panel through clsWin.reSize2.
		/// </summary>
		private void panel1_hwp_Resize(object sender, EventArgs e)
		{
			clsWin.reSize2(this.hwp1, this.panel1_hwp);
		}

		/// <summary>
		/// Creates and embeds a new automation instance only when none exists or hwpAuto_isNull
		/// reports on its process id.
		/// </summary>
		private void hwp_hwp1()
		{
			if (this.hwp1 == null || clsWin.hwpAuto_isNull(this.hwp1.processId))
			{
				this.hwp1 = clsWin.hwpAuto_make();
				clsWin.moveHwpToPanel(this.hwp1, this.panel1_hwp, true);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panelEx1 stacks the grid, the hwp panel and the two conversion text boxes in one fill
		/// area, and the handlers switch between them with BringToFront. panelEx3 holds the old and
		/// new panes and the row buttons, and expandableSplitter1 collapses it.
		/// </summary>
		private void InitializeComponent()
		{
			DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
			DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmJoCompare));
			this.panelEx1 = new PanelEx();
			this.dataGridViewX1 = new DataGridViewX();
			this.Column_chk = new DataGridViewCheckBoxXColumn();
			this.Column_completed = new DataGridViewCheckBoxXColumn();
			this.Column_before = new DataGridViewTextBoxColumn();
			this.Column_after = new DataGridViewTextBoxColumn();
			this.Column_gujo = new DataGridViewTextBoxColumn();
			this.Column_contno = new DataGridViewTextBoxColumn();
			this.Column_contsubno = new DataGridViewTextBoxColumn();
			this.Column_Gutitle = new DataGridViewTextBoxColumn();
			this.Column_gu = new DataGridViewTextBoxColumn();
			this.Column_SinTitle = new DataGridViewTextBoxColumn();
			this.Column_sin = new DataGridViewTextBoxColumn();
			this.contid = new DataGridViewTextBoxColumn();
			this.richTextBoxEx2 = new RichTextBoxEx();
			this.richTextBoxEx1 = new RichTextBoxEx();
			this.panelEx2 = new PanelEx();
			this.buttonX10 = new ButtonX();
			this.buttonX1 = new ButtonX();
			this.buttonX3 = new ButtonX();
			this.buttonX2 = new ButtonX();
			this.buttonX4 = new ButtonX();
			this.labelX_File = new LabelX();
			this.panelEx3 = new PanelEx();
			this.panelEx6 = new PanelEx();
			this.richTextBoxEx_new = new RichTextBoxEx();
			this.richTextBoxEx3 = new RichTextBoxEx();
			this.expandableSplitter2 = new ExpandableSplitter();
			this.panelEx5 = new PanelEx();
			this.richTextBoxEx_old = new RichTextBoxEx();
			this.panelEx4 = new PanelEx();
			this.buttonX9 = new ButtonX();
			this.buttonX8 = new ButtonX();
			this.buttonX7 = new ButtonX();
			this.buttonX6 = new ButtonX();
			this.buttonX5 = new ButtonX();
			this.expandableSplitter1 = new ExpandableSplitter();
			this.panel1_hwp = new Panel();
			this.panelEx1.SuspendLayout();
			((ISupportInitialize)this.dataGridViewX1).BeginInit();
			this.panelEx2.SuspendLayout();
			this.panelEx3.SuspendLayout();
			this.panelEx6.SuspendLayout();
			this.panelEx5.SuspendLayout();
			this.panelEx4.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = SystemColors.Control;
			this.panelEx1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx1.Controls.Add(this.dataGridViewX1);
			this.panelEx1.Controls.Add(this.panel1_hwp);
			this.panelEx1.Controls.Add(this.richTextBoxEx2);
			this.panelEx1.Controls.Add(this.richTextBoxEx1);
			this.panelEx1.Dock = DockStyle.Fill;
			this.panelEx1.Location = new Point(0, 64);
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Size = new Size(864, 520);
			this.panelEx1.Style.Alignment = StringAlignment.Center;
			this.panelEx1.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx1.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx1.Style.Border = eBorderType.SingleLine;
			this.panelEx1.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx1.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx1.Style.GradientAngle = 90;
			this.panelEx1.TabIndex = 0;
			this.panelEx1.Text = "panelEx1";
			// 
			// dataGridViewX1
			// 
			dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = SystemColors.Control;
			dataGridViewCellStyle1.Font = new Font("굴림", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = SystemColors.WindowText;
			dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
			this.dataGridViewX1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewX1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewX1.Columns.AddRange(new DataGridViewColumn[]
			{
				this.Column_chk,
				this.Column_completed,
				this.Column_before,
				this.Column_after,
				this.Column_gujo,
				this.Column_contno,
				this.Column_contsubno,
				this.Column_Gutitle,
				this.Column_gu,
				this.Column_SinTitle,
				this.Column_sin,
				this.contid
			});
			dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = SystemColors.Window;
			dataGridViewCellStyle2.Font = new Font("굴림", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = SystemColors.WindowText;
			dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
			this.dataGridViewX1.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewX1.Dock = DockStyle.Fill;
			this.dataGridViewX1.EnableHeadersVisualStyles = false;
			this.dataGridViewX1.GridColor = Color.FromArgb(170, 170, 170);
			this.dataGridViewX1.Location = new Point(0, 0);
			this.dataGridViewX1.MultiSelect = false;
			this.dataGridViewX1.Name = "dataGridViewX1";
			dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = SystemColors.Control;
			dataGridViewCellStyle3.Font = new Font("굴림", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(129)));
			dataGridViewCellStyle3.ForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.SelectionBackColor = SystemColors.Highlight;
			dataGridViewCellStyle3.SelectionForeColor = SystemColors.WindowText;
			dataGridViewCellStyle3.WrapMode = DataGridViewTriState.True;
			this.dataGridViewX1.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.dataGridViewX1.RowTemplate.Height = 23;
			this.dataGridViewX1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.dataGridViewX1.Size = new Size(864, 520);
			this.dataGridViewX1.TabIndex = 0;
			this.dataGridViewX1.CellEnter += new DataGridViewCellEventHandler(this.dataGridViewX1_CellEnter);
			// 
			// Column_chk
			// 
			this.Column_chk.Checked = true;
			this.Column_chk.CheckState = CheckState.Indeterminate;
			this.Column_chk.CheckValue = null;
			this.Column_chk.Frozen = true;
			this.Column_chk.HeaderText = "개정가능";
			this.Column_chk.Name = "Column_chk";
			this.Column_chk.ReadOnly = true;
			this.Column_chk.Resizable = DataGridViewTriState.True;
			this.Column_chk.Width = 80;
			// 
			// Column_completed
			// 
			this.Column_completed.Checked = true;
			this.Column_completed.CheckState = CheckState.Indeterminate;
			this.Column_completed.CheckValue = null;
			this.Column_completed.Frozen = true;
			this.Column_completed.HeaderText = "작업완료";
			this.Column_completed.Name = "Column_completed";
			this.Column_completed.ReadOnly = true;
			this.Column_completed.Resizable = DataGridViewTriState.True;
			this.Column_completed.Width = 80;
			// 
			// Column_before
			// 
			this.Column_before.Frozen = true;
			this.Column_before.HeaderText = "개정전";
			this.Column_before.Name = "Column_before";
			this.Column_before.ReadOnly = true;
			this.Column_before.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.Column_before.Width = 500;
			// 
			// Column_after
			// 
			this.Column_after.HeaderText = "개정된";
			this.Column_after.Name = "Column_after";
			this.Column_after.ReadOnly = true;
			this.Column_after.SortMode = DataGridViewColumnSortMode.NotSortable;
			this.Column_after.Width = 500;
			// 
			// Column_gujo
			// 
			this.Column_gujo.HeaderText = "구조";
			this.Column_gujo.Name = "Column_gujo";
			this.Column_gujo.ReadOnly = true;
			this.Column_gujo.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_contno
			// 
			this.Column_contno.HeaderText = "번호";
			this.Column_contno.Name = "Column_contno";
			this.Column_contno.ReadOnly = true;
			this.Column_contno.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_contsubno
			// 
			this.Column_contsubno.HeaderText = "부속번호";
			this.Column_contsubno.Name = "Column_contsubno";
			this.Column_contsubno.ReadOnly = true;
			this.Column_contsubno.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_Gutitle
			// 
			this.Column_Gutitle.HeaderText = "개정전제목";
			this.Column_Gutitle.Name = "Column_Gutitle";
			this.Column_Gutitle.ReadOnly = true;
			this.Column_Gutitle.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_gu
			// 
			this.Column_gu.HeaderText = "개정전";
			this.Column_gu.Name = "Column_gu";
			this.Column_gu.ReadOnly = true;
			this.Column_gu.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_SinTitle
			// 
			this.Column_SinTitle.HeaderText = "개정된제목";
			this.Column_SinTitle.Name = "Column_SinTitle";
			this.Column_SinTitle.ReadOnly = true;
			this.Column_SinTitle.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// Column_sin
			// 
			this.Column_sin.HeaderText = "개정된";
			this.Column_sin.Name = "Column_sin";
			this.Column_sin.ReadOnly = true;
			this.Column_sin.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// contid
			// 
			this.contid.HeaderText = "ContId";
			this.contid.Name = "contid";
			this.contid.SortMode = DataGridViewColumnSortMode.NotSortable;
			// 
			// richTextBoxEx2
			// 
			this.richTextBoxEx2.BackgroundStyle.Class = "RichTextBoxBorder";
			this.richTextBoxEx2.BackgroundStyle.CornerType = eCornerType.Square;
			this.richTextBoxEx2.Dock = DockStyle.Fill;
			this.richTextBoxEx2.Location = new Point(0, 0);
			this.richTextBoxEx2.Name = "richTextBoxEx2";
			this.richTextBoxEx2.Rtf = resources.GetString("richTextBoxEx2.Rtf");
			this.richTextBoxEx2.Size = new Size(864, 520);
			this.richTextBoxEx2.TabIndex = 2;
			this.richTextBoxEx2.Text = "richTextBoxEx2";
			// 
			// richTextBoxEx1
			// 
			this.richTextBoxEx1.BackgroundStyle.Class = "RichTextBoxBorder";
			this.richTextBoxEx1.BackgroundStyle.CornerType = eCornerType.Square;
			this.richTextBoxEx1.Dock = DockStyle.Fill;
			this.richTextBoxEx1.Location = new Point(0, 0);
			this.richTextBoxEx1.Name = "richTextBoxEx1";
			this.richTextBoxEx1.Rtf = resources.GetString("richTextBoxEx1.Rtf");
			this.richTextBoxEx1.Size = new Size(864, 520);
			this.richTextBoxEx1.TabIndex = 1;
			this.richTextBoxEx1.Text = "richTextBoxEx1";
			// 
			// panelEx2
			// 
			this.panelEx2.CanvasColor = SystemColors.Control;
			this.panelEx2.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx2.Controls.Add(this.buttonX10);
			this.panelEx2.Controls.Add(this.buttonX1);
			this.panelEx2.Controls.Add(this.buttonX3);
			this.panelEx2.Controls.Add(this.buttonX2);
			this.panelEx2.Controls.Add(this.buttonX4);
			this.panelEx2.Controls.Add(this.labelX_File);
			this.panelEx2.Dock = DockStyle.Top;
			this.panelEx2.Location = new Point(0, 0);
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Size = new Size(864, 64);
			this.panelEx2.Style.Alignment = StringAlignment.Center;
			this.panelEx2.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx2.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx2.Style.Border = eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx2.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx2.Style.GradientAngle = 90;
			this.panelEx2.TabIndex = 1;
			// 
			// buttonX10
			// 
			this.buttonX10.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX10.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX10.Location = new Point(409, 21);
			this.buttonX10.Name = "buttonX10";
			this.buttonX10.Size = new Size(75, 23);
			this.buttonX10.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX10.TabIndex = 4;
			this.buttonX10.Text = "닫기";
			this.buttonX10.Click += new EventHandler(this.buttonX10_Click);
			// 
			// buttonX1
			// 
			this.buttonX1.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX1.Location = new Point(23, 21);
			this.buttonX1.Name = "buttonX1";
			this.buttonX1.Size = new Size(89, 23);
			this.buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX1.TabIndex = 0;
			this.buttonX1.Text = "파일오픈>>";
			this.buttonX1.Click += new EventHandler(this.buttonX1_Click);
			// 
			// buttonX3
			// 
			this.buttonX3.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX3.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX3.Enabled = false;
			this.buttonX3.Location = new Point(120, 21);
			this.buttonX3.Name = "buttonX3";
			this.buttonX3.Size = new Size(89, 23);
			this.buttonX3.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX3.TabIndex = 1;
			this.buttonX3.Text = "텍스트변환>>";
			this.buttonX3.Click += new EventHandler(this.buttonX3_Click);
			// 
			// buttonX2
			// 
			this.buttonX2.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX2.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX2.Enabled = false;
			this.buttonX2.Location = new Point(217, 21);
			this.buttonX2.Name = "buttonX2";
			this.buttonX2.Size = new Size(89, 23);
			this.buttonX2.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX2.TabIndex = 2;
			this.buttonX2.Text = "조문변환>>";
			this.buttonX2.Click += new EventHandler(this.buttonX2_Click);
			// 
			// buttonX4
			// 
			this.buttonX4.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX4.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX4.Enabled = false;
			this.buttonX4.Location = new Point(314, 21);
			this.buttonX4.Name = "buttonX4";
			this.buttonX4.Size = new Size(89, 23);
			this.buttonX4.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX4.TabIndex = 3;
			this.buttonX4.Text = "조문비교>>";
			this.buttonX4.Click += new EventHandler(this.buttonX4_Click);
			// 
			// labelX_File
			// 
			this.labelX_File.BackgroundStyle.CornerType = eCornerType.Square;
			this.labelX_File.Location = new Point(493, 21);
			this.labelX_File.Name = "labelX_File";
			this.labelX_File.Size = new Size(522, 23);
			this.labelX_File.TabIndex = 2;
			// 
			// panelEx3
			// 
			this.panelEx3.CanvasColor = SystemColors.Control;
			this.panelEx3.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx3.Controls.Add(this.panelEx6);
			this.panelEx3.Controls.Add(this.expandableSplitter2);
			this.panelEx3.Controls.Add(this.panelEx5);
			this.panelEx3.Controls.Add(this.panelEx4);
			this.panelEx3.Dock = DockStyle.Bottom;
			this.panelEx3.Location = new Point(0, 371);
			this.panelEx3.Name = "panelEx3";
			this.panelEx3.Size = new Size(864, 213);
			this.panelEx3.Style.Alignment = StringAlignment.Center;
			this.panelEx3.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx3.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx3.Style.Border = eBorderType.SingleLine;
			this.panelEx3.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx3.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx3.Style.GradientAngle = 90;
			this.panelEx3.TabIndex = 3;
			this.panelEx3.Text = "panelEx3";
			this.panelEx3.SizeChanged += new EventHandler(this.panelEx3_SizeChanged);
			// 
			// panelEx6
			// 
			this.panelEx6.CanvasColor = SystemColors.Control;
			this.panelEx6.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx6.Controls.Add(this.richTextBoxEx_new);
			this.panelEx6.Controls.Add(this.richTextBoxEx3);
			this.panelEx6.Dock = DockStyle.Fill;
			this.panelEx6.Location = new Point(432, 0);
			this.panelEx6.Name = "panelEx6";
			this.panelEx6.Size = new Size(432, 167);
			this.panelEx6.Style.Alignment = StringAlignment.Center;
			this.panelEx6.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx6.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx6.Style.Border = eBorderType.SingleLine;
			this.panelEx6.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx6.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx6.Style.GradientAngle = 90;
			this.panelEx6.TabIndex = 5;
			this.panelEx6.Text = "panelEx6";
			// 
			// richTextBoxEx_new
			// 
			this.richTextBoxEx_new.BackgroundStyle.Class = "RichTextBoxBorder";
			this.richTextBoxEx_new.BackgroundStyle.CornerType = eCornerType.Square;
			this.richTextBoxEx_new.Dock = DockStyle.Fill;
			this.richTextBoxEx_new.Location = new Point(0, 0);
			this.richTextBoxEx_new.Name = "richTextBoxEx_new";
			this.richTextBoxEx_new.Rtf = resources.GetString("richTextBoxEx_new.Rtf");
			this.richTextBoxEx_new.Size = new Size(432, 167);
			this.richTextBoxEx_new.TabIndex = 0;
			this.richTextBoxEx_new.Text = "richTextBoxEx4";
			// 
			// richTextBoxEx3
			// 
			this.richTextBoxEx3.BackgroundStyle.Class = "RichTextBoxBorder";
			this.richTextBoxEx3.BackgroundStyle.CornerType = eCornerType.Square;
			this.richTextBoxEx3.Location = new Point(145, 81);
			this.richTextBoxEx3.Name = "richTextBoxEx3";
			this.richTextBoxEx3.Rtf = resources.GetString("richTextBoxEx3.Rtf");
			this.richTextBoxEx3.Size = new Size(120, 51);
			this.richTextBoxEx3.TabIndex = 1;
			this.richTextBoxEx3.Text = "richTextBoxEx3";
			// 
			// expandableSplitter2
			// 
			this.expandableSplitter2.BackColor2 = Color.FromArgb(93, 108, 122);
			this.expandableSplitter2.BackColor2SchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter2.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.expandableSplitter2.ExpandableControl = this.panelEx5;
			this.expandableSplitter2.ExpandFillColor = Color.FromArgb(93, 108, 122);
			this.expandableSplitter2.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter2.ExpandLineColor = Color.FromArgb(31, 57, 120);
			this.expandableSplitter2.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
			this.expandableSplitter2.GripDarkColor = Color.FromArgb(31, 57, 120);
			this.expandableSplitter2.GripDarkColorSchemePart = eColorSchemePart.ItemText;
			this.expandableSplitter2.GripLightColor = Color.FromArgb(220, 232, 246);
			this.expandableSplitter2.GripLightColorSchemePart = eColorSchemePart.BarBackground;
			this.expandableSplitter2.HotBackColor = Color.FromArgb(246, 200, 103);
			this.expandableSplitter2.HotBackColor2 = Color.FromArgb(254, 226, 135);
			this.expandableSplitter2.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
			this.expandableSplitter2.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
			this.expandableSplitter2.HotExpandFillColor = Color.FromArgb(93, 108, 122);
			this.expandableSplitter2.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter2.HotExpandLineColor = Color.FromArgb(31, 57, 120);
			this.expandableSplitter2.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
			this.expandableSplitter2.HotGripDarkColor = Color.FromArgb(93, 108, 122);
			this.expandableSplitter2.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter2.HotGripLightColor = Color.FromArgb(220, 232, 246);
			this.expandableSplitter2.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
			this.expandableSplitter2.Location = new Point(426, 0);
			this.expandableSplitter2.Name = "expandableSplitter2";
			this.expandableSplitter2.Size = new Size(6, 167);
			this.expandableSplitter2.Style = eSplitterStyle.Office2007;
			this.expandableSplitter2.TabIndex = 0;
			this.expandableSplitter2.TabStop = false;
			// 
			// panelEx5
			// 
			this.panelEx5.CanvasColor = SystemColors.Control;
			this.panelEx5.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx5.Controls.Add(this.richTextBoxEx_old);
			this.panelEx5.Dock = DockStyle.Left;
			this.panelEx5.Location = new Point(0, 0);
			this.panelEx5.Name = "panelEx5";
			this.panelEx5.Size = new Size(426, 167);
			this.panelEx5.Style.Alignment = StringAlignment.Center;
			this.panelEx5.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx5.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx5.Style.Border = eBorderType.SingleLine;
			this.panelEx5.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx5.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx5.Style.GradientAngle = 90;
			this.panelEx5.TabIndex = 4;
			this.panelEx5.Text = "panelEx5";
			// 
			// richTextBoxEx_old
			// 
			this.richTextBoxEx_old.BackgroundStyle.Class = "RichTextBoxBorder";
			this.richTextBoxEx_old.BackgroundStyle.CornerType = eCornerType.Square;
			this.richTextBoxEx_old.Dock = DockStyle.Fill;
			this.richTextBoxEx_old.Location = new Point(0, 0);
			this.richTextBoxEx_old.Name = "richTextBoxEx_old";
			this.richTextBoxEx_old.Rtf = resources.GetString("richTextBoxEx_old.Rtf");
			this.richTextBoxEx_old.Size = new Size(426, 167);
			this.richTextBoxEx_old.TabIndex = 0;
			this.richTextBoxEx_old.Text = "richTextBoxEx3";
			// 
			// panelEx4
			// 
			this.panelEx4.CanvasColor = SystemColors.Control;
			this.panelEx4.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
			this.panelEx4.Controls.Add(this.buttonX9);
			this.panelEx4.Controls.Add(this.buttonX8);
			this.panelEx4.Controls.Add(this.buttonX7);
			this.panelEx4.Controls.Add(this.buttonX6);
			this.panelEx4.Controls.Add(this.buttonX5);
			this.panelEx4.Dock = DockStyle.Bottom;
			this.panelEx4.Location = new Point(0, 167);
			this.panelEx4.Name = "panelEx4";
			this.panelEx4.Size = new Size(864, 46);
			this.panelEx4.Style.Alignment = StringAlignment.Center;
			this.panelEx4.Style.BackColor1.ColorSchemePart = eColorSchemePart.PanelBackground;
			this.panelEx4.Style.BackColor2.ColorSchemePart = eColorSchemePart.PanelBackground2;
			this.panelEx4.Style.Border = eBorderType.SingleLine;
			this.panelEx4.Style.BorderColor.ColorSchemePart = eColorSchemePart.PanelBorder;
			this.panelEx4.Style.ForeColor.ColorSchemePart = eColorSchemePart.PanelText;
			this.panelEx4.Style.GradientAngle = 90;
			this.panelEx4.TabIndex = 3;
			// 
			// buttonX9
			// 
			this.buttonX9.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX9.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX9.Location = new Point(355, 11);
			this.buttonX9.Name = "buttonX9";
			this.buttonX9.Size = new Size(75, 23);
			this.buttonX9.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX9.TabIndex = 4;
			this.buttonX9.Text = "비교";
			this.buttonX9.Visible = false;
			this.buttonX9.Click += new EventHandler(this.buttonX9_Click);
			// 
			// buttonX8
			// 
			this.buttonX8.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX8.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX8.Location = new Point(270, 11);
			this.buttonX8.Name = "buttonX8";
			this.buttonX8.Size = new Size(75, 23);
			this.buttonX8.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX8.TabIndex = 3;
			this.buttonX8.Text = "삭제표시";
			this.buttonX8.Click += new EventHandler(this.buttonX8_Click);
			// 
			// buttonX7
			// 
			this.buttonX7.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX7.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX7.Location = new Point(184, 11);
			this.buttonX7.Name = "buttonX7";
			this.buttonX7.Size = new Size(75, 23);
			this.buttonX7.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX7.TabIndex = 2;
			this.buttonX7.Text = "삭제";
			this.buttonX7.Click += new EventHandler(this.buttonX7_Click);
			// 
			// buttonX6
			// 
			this.buttonX6.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX6.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX6.Location = new Point(98, 11);
			this.buttonX6.Name = "buttonX6";
			this.buttonX6.Size = new Size(75, 23);
			this.buttonX6.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX6.TabIndex = 1;
			this.buttonX6.Text = "전부개정";
			this.buttonX6.Click += new EventHandler(this.buttonX6_Click);
			// 
			// buttonX5
			// 
			this.buttonX5.AccessibleRole = AccessibleRole.PushButton;
			this.buttonX5.ColorTable = eButtonColor.OrangeWithBackground;
			this.buttonX5.Location = new Point(12, 11);
			this.buttonX5.Name = "buttonX5";
			this.buttonX5.Size = new Size(75, 23);
			this.buttonX5.Style = eDotNetBarStyle.StyleManagerControlled;
			this.buttonX5.TabIndex = 0;
			this.buttonX5.Text = "개정";
			this.buttonX5.Click += new EventHandler(this.buttonX5_Click);
			// 
			// expandableSplitter1
			// 
			this.expandableSplitter1.BackColor2 = Color.FromArgb(93, 108, 122);
			this.expandableSplitter1.BackColor2SchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter1.BackColorSchemePart = eColorSchemePart.PanelBackground;
			this.expandableSplitter1.Dock = DockStyle.Bottom;
			this.expandableSplitter1.ExpandableControl = this.panelEx3;
			this.expandableSplitter1.ExpandFillColor = Color.FromArgb(93, 108, 122);
			this.expandableSplitter1.ExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter1.ExpandLineColor = Color.FromArgb(31, 57, 120);
			this.expandableSplitter1.ExpandLineColorSchemePart = eColorSchemePart.ItemText;
			this.expandableSplitter1.GripDarkColor = Color.FromArgb(31, 57, 120);
			this.expandableSplitter1.GripDarkColorSchemePart = eColorSchemePart.ItemText;
			this.expandableSplitter1.GripLightColor = Color.FromArgb(220, 232, 246);
			this.expandableSplitter1.GripLightColorSchemePart = eColorSchemePart.BarBackground;
			this.expandableSplitter1.HotBackColor = Color.FromArgb(246, 200, 103);
			this.expandableSplitter1.HotBackColor2 = Color.FromArgb(254, 226, 135);
			this.expandableSplitter1.HotBackColor2SchemePart = eColorSchemePart.ItemPressedBackground2;
			this.expandableSplitter1.HotBackColorSchemePart = eColorSchemePart.ItemPressedBackground;
			this.expandableSplitter1.HotExpandFillColor = Color.FromArgb(93, 108, 122);
			this.expandableSplitter1.HotExpandFillColorSchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter1.HotExpandLineColor = Color.FromArgb(31, 57, 120);
			this.expandableSplitter1.HotExpandLineColorSchemePart = eColorSchemePart.ItemText;
			this.expandableSplitter1.HotGripDarkColor = Color.FromArgb(93, 108, 122);
			this.expandableSplitter1.HotGripDarkColorSchemePart = eColorSchemePart.PanelBorder;
			this.expandableSplitter1.HotGripLightColor = Color.FromArgb(220, 232, 246);
			this.expandableSplitter1.HotGripLightColorSchemePart = eColorSchemePart.BarBackground;
			this.expandableSplitter1.Location = new Point(0, 365);
			this.expandableSplitter1.Name = "expandableSplitter1";
			this.expandableSplitter1.Size = new Size(864, 6);
			this.expandableSplitter1.Style = eSplitterStyle.Office2007;
			this.expandableSplitter1.TabIndex = 4;
			this.expandableSplitter1.TabStop = false;
			// 
			// panel1_hwp
			// 
			this.panel1_hwp.Dock = DockStyle.Fill;
			this.panel1_hwp.Location = new Point(0, 0);
			this.panel1_hwp.Name = "panel1_hwp";
			this.panel1_hwp.Size = new Size(864, 520);
			this.panel1_hwp.TabIndex = 3;
			this.panel1_hwp.Resize += new EventHandler(this.panel1_hwp_Resize);
			// 
			// FrmJoCompare
			// 
			this.AutoScaleDimensions = new SizeF(7F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(864, 584);
			this.Controls.Add(this.expandableSplitter1);
			this.Controls.Add(this.panelEx3);
			this.Controls.Add(this.panelEx1);
			this.Controls.Add(this.panelEx2);
			this.Name = "FrmJoCompare";
			this.Text = "FrmJoCompare";
			this.FormClosing += new FormClosingEventHandler(this.FrmJoCompare_FormClosing);
			this.Shown += new EventHandler(this.FrmJoCompare_Shown);
			this.panelEx1.ResumeLayout(false);
			((ISupportInitialize)this.dataGridViewX1).EndInit();
			this.panelEx2.ResumeLayout(false);
			this.panelEx3.ResumeLayout(false);
			this.panelEx6.ResumeLayout(false);
			this.panelEx5.ResumeLayout(false);
			this.panelEx4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
