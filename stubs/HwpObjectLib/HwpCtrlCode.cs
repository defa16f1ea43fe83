// Plain stand-in for the Hangul word processor's automation object (HwpObjectLib, a host program):
// a control of the document (section/column definition, table "tbl", table cell field "cell",
// header "head", footer "foot", page number "pgnp") that keeps the range of document text it covers.
namespace HwpObjectLib
{
    public interface IDHwpCtrlCode
    {
        string CtrlID { get; }
        IDHwpCtrlCode Next { get; }
        IDHwpParameterSet GetAnchorPos(int type);
    }

    public class HwpCtrlCode : IDHwpCtrlCode
    {
        private readonly HwpObject doc;
        private HwpParameterSet properties;

        internal HwpCtrlCode(HwpObject doc, string ctrlID, int start, int end)
        {
            this.doc = doc;
            CtrlID = ctrlID;
            Start = start;
            End = end;
        }

        /// <summary>Range of the document text the control covers (a table: its rows; a field: its text).</summary>
        internal int Start;
        internal int End;
        internal string FieldName;
        internal string Memo;
        internal string Direction;
        /// <summary>The table a cell field belongs to.</summary>
        internal HwpCtrlCode Table;
        /// <summary>Text of a header or footer ("head", "foot").</summary>
        internal string SubText = string.Empty;

        internal bool IsSection
        {
            get { return CtrlID == "secd" || CtrlID == "cold"; }
        }

        public string CtrlID { get; }

        public IDHwpCtrlCode Next
        {
            get { return doc.Next(this); }
        }

        /// <summary>A table's properties: its size in HWPUNIT (kept by TablePropertyDialog) and the rest set on it.</summary>
        internal IDHwpParameterSet Properties
        {
            get
            {
                if (properties == null)
                    properties = new HwpParameterSet(CtrlID == "tbl" ? "Table" : "ShapeObject");
                return properties;
            }
            set
            {
                ((HwpParameterSet)Properties).MergeFrom((HwpParameterSet)value);
            }
        }

        /// <summary>Where the control is anchored: List, Para and Pos of its first character.</summary>
        public IDHwpParameterSet GetAnchorPos(int type)
        {
            int para, pos;
            doc.ToParaPos(Start, out para, out pos);
            HwpParameterSet set = new HwpParameterSet("ListParaPos");
            set.SetItem("List", 0);
            set.SetItem("Para", para);
            set.SetItem("Pos", pos);
            return set;
        }
    }
}
