/*
 * Extension methods for an HwpObjectLib control and for XmlNode. The text helpers move the caret
 * to a named field, insert text through the control's "InsertText" action, and record the caret
 * before and after the insert in a clsCommon.pos (start and end list, paragraph and position).
 * AppendText also recolors that recorded span through ColorEx. The XML helpers read an attribute
 * with a fallback value, and set an attribute, creating it if it is absent. Most failures are
 * caught and shown through clsCommon.WMsg, not thrown.
 */
using System;
using System.Xml;

namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        /// <summary>
        /// Replaces a cell field's content and returns the span of the new text. If the field can't
        /// be reached, or an exception occurs, it shows a message and returns the freshly
        /// constructed pos.
        /// </summary>
        public static clsCommon.pos InsertCellText(this HwpObjectLib.IHwpObject axHwpCtrl_0, string CellName, string CellText)
        {
            clsCommon.pos g;
            g = new clsCommon.pos();
            try
            {
                if (axHwpCtrl_0.MoveToCellField(CellName))
                {
                    // Clears the existing content at the reached cell so the new text replaces it,
                    // not adds to it. Cancel then ends the selection before InsertText writes at
                    // the caret.
                    axHwpCtrl_0.Run("SelectAll");
                    axHwpCtrl_0.Run("Delete");
                    axHwpCtrl_0.Run("Cancel");
                    g = axHwpCtrl_0.InsertText(CellText);
                }
                else
                {
                    clsCommon.WMsg(CellName + " 셀로 이동 할 수 없습니다.", CellText);
                }
            }
            catch (Exception e) { clsCommon.WMsg(e.ToString(), e.TargetSite.ToString()); }
            return g;
        }

        /// <summary>
        /// 필드의 텍스트를 삽입한다.
        /// </summary>
        /// <param name="FieldName">필드 이름</param>
        /// <param name="FieldText">삽입할 텍스트</param>
        public static clsCommon.pos InsertFieldText(this HwpObjectLib.IHwpObject axHwpCtrl_0, string FieldName, string FieldText)
        {
            clsCommon.pos g;
            g = new clsCommon.pos();

            try
            {
                // Unlike InsertCellText, nothing is deleted first, so the text goes wherever
                // MoveToField leaves the caret.
                if (axHwpCtrl_0.MoveToField(FieldName, true, true, true))
                {
                    g = axHwpCtrl_0.InsertText(FieldText);
                }
                else
                {
                    clsCommon.WMsg(FieldName + " 누름틀로 이동 할 수 없습니다.", FieldText);
                }
            }
            catch (Exception ex) { clsCommon.WMsg(ex.ToString(), ex.TargetSite.ToString()); }        

            return g;
        }
        /// <summary>
        /// Uses the same flags as InsertFieldText, and turns any exception into false so callers
        /// only ever see a boolean.
        /// </summary>
        public static bool MoveToCellField(this HwpObjectLib.IHwpObject axHwpCtrl_0, string SField)
        {
            try
            {
                return axHwpCtrl_0.MoveToField(SField, true, true, true);
            }
            catch
            {
                return false;
            }
        }
        public static bool MoveToFieldExM(this HwpObjectLib.IHwpObject axHwpCtrl_0, string FieldName, bool bInText, bool BStart, bool BSelect)
        {
            try
            {
                // An empty name returns false without calling the control.
                if (FieldName == "")
                    return false;

                bool bfind = false;
                if (BSelect)
                {
                    bfind = axHwpCtrl_0.MoveToField(FieldName, bInText, BStart, BSelect);
                }
                else
                {
                    bfind = axHwpCtrl_0.MoveToField(FieldName, bInText, BStart, BSelect);
                }


                if (bfind)
                {
                    // The MovePos call with "27" runs only after a successful move, so a failed
                    // lookup leaves the caret untouched.
                    axHwpCtrl_0.MovePos("27", "", "");
                }


                return bfind; 
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Fills the start fields of the pos before the insert and the end fields after it, so the
        /// returned pos spans exactly the inserted text. If anything throws, the fields filled up
        /// to that point stay as they are.
        /// </summary>
        public static clsCommon.pos InsertText(this HwpObjectLib.IHwpObject axHwpCtrl1, string strText)
        {
            clsCommon.pos g;
            g = new clsCommon.pos();
            try
            {
                axHwpCtrl1.GetPos(ref g, true);
                HwpObjectLib.IDHwpAction Pset = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("InsertText");
                HwpObjectLib.IDHwpParameterSet HInsertText = (HwpObjectLib.IDHwpParameterSet)Pset.CreateSet();

                HInsertText.SetItem("Text", strText);  
                Pset.Execute(HInsertText); 
                axHwpCtrl1.GetPos(ref g, false);
                clsCommon.doEvents();
            }
            catch(Exception e)
            {
                clsCommon.WMsg(e.ToString(), e.TargetSite.ToString());
            }
            return g;
        }
  
        /// <summary>
        /// The start flag picks which triple is written: slist/spara/spos when true,
        /// elist/epara/epos when false. The three-out call is the control's own GetPos, not this
        /// method again.
        /// </summary>
        public static bool GetPos(this HwpObjectLib.IHwpObject axHwpCtrl1, ref clsCommon.pos pos, bool start)
        {
            try
            {
                if(start)
                {
                    axHwpCtrl1.GetPos( out pos.slist,out pos.spara,out pos.spos);
                }
                else
                {
                    axHwpCtrl1.GetPos(out pos.elist,out pos.epara,out pos.epos);          
                }
                return true ;
            }
            catch(Exception ex) { clsCommon.WMsg(ex.ToString(),ex.TargetSite.ToString()); return false; }
        }
        /// <summary>
        /// It has no try block and no message, so a missing field does nothing silently and
        /// exceptions reach the caller.
        /// </summary>
        public static void InsertField(this HwpObjectLib.IHwpObject axHwpCtrl1,string FieldName, string SText)
        {
            if (axHwpCtrl1.MoveToField(FieldName, true, true, true))
            {
                axHwpCtrl1.InsertText(SText);
            }
        }
        /// <summary>
        /// A null node, a missing attribute and an empty value all give Sdefault. For example, x=""
        /// read with Sdefault "0" returns "0". Any exception also returns Sdefault.
        /// </summary>
        public static string GetAttVal(this XmlNode xmlNode, string AttName, string Sdefault = "")
        {
            try
            {
                if (xmlNode == null)
                    return Sdefault;
                string Value = string.Empty;
                if (xmlNode.Attributes[AttName] != null)
                {
                    Value = xmlNode.Attributes[AttName].Value.ToString();
                }
                else
                {
                    Value = string.Empty;
                }

                if (Value == string.Empty)
                {
                    Value = Sdefault;
                }
                return Value;
            }
            catch { return Sdefault; }
        }
        /// <summary>
        /// Creates the attribute through the node's OwnerDocument when it is absent, and overwrites
        /// the value otherwise. It does no null check, so a null node throws.
        /// </summary>
        public static void SetAttVal(this XmlNode xmlNode, string attName, string attVal)
        {
            if (xmlNode.Attributes[attName] == null)
            {
                XmlAttribute xmlAtt = xmlNode.OwnerDocument.CreateAttribute(attName);
                xmlAtt.Value = attVal;
                xmlNode.Attributes.SetNamedItem(xmlAtt);
            }
            else
            {
                xmlNode.Attributes[attName].Value = attVal;
            }

        }

        /// <summary>
        /// Works like InsertText, but records positions with GetPosEx and then recolors the
        /// inserted span with color 0. Exceptions are swallowed without a message, and the pos is
        /// returned as far as it was filled.
        /// </summary>
        public static clsCommon.pos AppendText(this HwpObjectLib.IHwpObject axHwpCtrl1,string strText)
        {
            clsCommon.pos g;
            g = new clsCommon.pos();
            try
            {
                axHwpCtrl1.GetPosEx(ref g, true);
                HwpObjectLib.IDHwpAction Pset = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("InsertText");
                HwpObjectLib.IDHwpParameterSet HInsertText = (HwpObjectLib.IDHwpParameterSet)Pset.CreateSet();
                HInsertText.SetItem("Text", strText);
                Pset.Execute(HInsertText);
                axHwpCtrl1.GetPosEx(ref g, false);
                // ColorEx needs both the start and end fields, so it is called only after the
                // second GetPosEx.
                axHwpCtrl1.ColorEx(0, g);
                clsCommon.doEvents();
            }
            catch { }
            return g;
        }
       
        /// <summary>
        /// Does the same as GetPos, but reports errors with the one-argument WMsg. bfind stays
        /// false unless the read succeeds.
        /// </summary>
        public static bool GetPosEx(this HwpObjectLib.IHwpObject axHwpCtrl1, ref clsCommon.pos pos, bool start)
        {
            bool bfind = false;
            try
            {
                if (start)
                {
                    axHwpCtrl1.GetPos(out pos.slist, out pos.spara, out pos.spos);
                }
                else
                {
                    axHwpCtrl1.GetPos(out pos.elist, out pos.epara, out pos.epos);
                }
                bfind = true;
            }
            catch (Exception ex) { clsCommon.WMsg(ex.ToString()); }
            return bfind;
        }


        /// <summary>
        /// Selects by paragraph and position only, so the list fields of pos are not used. There is
        /// no try block, so callers must handle exceptions.
        /// </summary>
        public static void ColorEx(this HwpObjectLib.IHwpObject axHwpCtrl1,int TextColor, clsCommon.pos pos)
        {
            axHwpCtrl1.SelectText(pos.spara, pos.spos, pos.epara, pos.epos);
            HwpObjectLib.IDHwpAction cs = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
            HwpObjectLib.IDHwpParameterSet set = (HwpObjectLib.IDHwpParameterSet)cs.CreateSet();
            set.SetItem("ApplyTo", 0);
            // ApplyTo is set before GetDefault loads the current shape into the set. TextColor is
            // set after it, so the loaded values don't replace the requested color.
            cs.GetDefault(set);
            set.SetItem("TextColor", TextColor);
            cs.Execute(set);
            // Cancel drops the selection so later inserts don't overwrite the recolored text.
            axHwpCtrl1.Run("Cancel");
            clsCommon.doEvents();
        }
    }
}
