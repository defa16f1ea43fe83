/*
 * Extension methods on the HWP control object that run its actions to set underline and text
 * colour, merge table cells, switch edit and full-screen mode, and save the document. The
 * character-shape methods each build a "CharShape" parameter set, change a few items, execute it
 * and silently ignore any error. mergeCell and edit_fullScreen chain named Run commands and report
 * failures through clsCommon.WMsg. saveFile resolves a name through clsCommon.getSavefileName and
 * passes it to saveAs, which picks the format with saveExtension and turns any exception into
 * false.
 */
#pragma warning disable 1591

namespace AlveLix
{
    
    public static partial class ExtensionMethods
    {
        private static int _CharShapeHeightDecreaseCount = 5;
        private static int _TableResizeUpCount = 10;
        #region++++++++++++++++++[ temp.lib.cs ]++++++++++++++++++

        public static void underLine(this HwpObjectLib.IHwpObject axHwpCtrl1, bool underLine)
        {
            try
            {
                // GetDefault fills the new set before the underline items are written, so only
                // those items are set explicitly before execution.
                HwpObjectLib.IDHwpAction oAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet oParameterSet = (HwpObjectLib.IDHwpParameterSet)oAction.CreateSet();
                oAction.GetDefault(oParameterSet);
                if (underLine)
                {
                    oParameterSet.SetItem("UnderlineType", 1);
                    oParameterSet.SetItem("UnderlineShape", 0);
                }
                else
                {
                    // Only the type is set to 0 here, and the shape item keeps whatever GetDefault
                    // put in.
                    oParameterSet.SetItem("UnderlineType", 0);
                }
                oAction.Execute(oParameterSet);
            }
            catch { }
        }

        public static void underLine(this HwpObjectLib.IHwpObject axHwpCtrl1, int UnderlineType, int UnderlineShape)
        {
            try
            {
                HwpObjectLib.IDHwpAction oAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet oParameterSet = (HwpObjectLib.IDHwpParameterSet)oAction.CreateSet();
                oAction.GetDefault(oParameterSet);
                // Both values go to the action unchecked, so the caller must supply codes the
                // control accepts.
                oParameterSet.SetItem("UnderlineType", UnderlineType);
                oParameterSet.SetItem("UnderlineShape", UnderlineShape);
                oAction.Execute(oParameterSet);
            }
            catch { }
        }

        public static void color(this HwpObjectLib.IHwpObject axHwpCtrl1, int TextColor)
        {
            try
            {
                HwpObjectLib.IDHwpAction oAction = (HwpObjectLib.IDHwpAction)axHwpCtrl1.CreateAction("CharShape");
                HwpObjectLib.IDHwpParameterSet oParameterSet = (HwpObjectLib.IDHwpParameterSet)oAction.CreateSet();
                oParameterSet.SetItem("ApplyTo", 0);
                oAction.GetDefault(oParameterSet);
                oParameterSet.SetItem("TextColor", TextColor);
                oAction.Execute(oParameterSet);
            }
            catch { }
        }

        public static void mergeCell(this HwpObjectLib.IHwpObject axHwpCtrl_Sin, string direction, int nCnt)
        {
            try
            {
                axHwpCtrl_Sin.Run("Cancel");
                axHwpCtrl_Sin.Run("TableCellBlock");
                axHwpCtrl_Sin.Run("TableCellBlockExtend");
                // TableCellBlockExtend makes each move widen the block instead of moving the
                // caret. For example, "down" with nCnt 2 selects the current cell and the two
                // below it, and all three are merged into one. Direction is matched
                // case-sensitively. An unknown direction, or an nCnt of zero or less, makes no
                // move, so only the current cell is in the block.
                for (int j = 0; j < nCnt; j++)
                {
                    if (direction == "down")
                        axHwpCtrl_Sin.Run("TableLowerCell");
                    else if (direction == "up")
                        axHwpCtrl_Sin.Run("TableUpperCell");
                    else if (direction == "left")
                        axHwpCtrl_Sin.Run("TableLeftCell");
                    else if (direction == "right")
                        axHwpCtrl_Sin.Run("TableRightCell");
                }
                axHwpCtrl_Sin.Run("TableMergeCell");
                // The second Cancel releases the block after merging.
                axHwpCtrl_Sin.Run("Cancel");
            }
            catch (System.Exception err)
            {
                AlveLix.clsCommon.WMsg(err);
            }
        }

        #endregion++++++++++++++++++[ temp.lib.cs ]++++++++++++++++++
        public static void edit_fullScreen(this HwpObjectLib.IHwpObject axHwpCtrl_Sin, bool edit, bool fullScreen)
        {
            try
            {
                // A null control returns without doing anything, and the edit mode is set before
                // the frame command runs.
                if (axHwpCtrl_Sin == null) return;
                axHwpCtrl_Sin.CtlEditMode(edit);
                if (fullScreen)
                    axHwpCtrl_Sin.Run("FrameFullScreenEnd");
                else
                    axHwpCtrl_Sin.Run("FrameFullScreen");
            }
            catch (System.Exception err)
            {
                AlveLix.clsCommon.WMsg(err);
            }
        }

        #region++++++++++++++++++[ file save ]++++++++++++++++++

        public static bool saveFile(this HwpObjectLib.IHwpObject axHwpCtrl1, string fileName = "")
        {
            try
            {
                // An empty result from getSavefileName means no name was obtained, so false is
                // returned and saveAs is never called.
                fileName = clsCommon.getSavefileName(fileName);
                if (fileName != string.Empty)
                {
                    return axHwpCtrl1.saveAs(fileName);
                }
                return false;
            }
            catch (System.Exception err)
            {
                AlveLix.clsCommon.WMsg(err);
                return false;
            }
        }


        /// <summary>
        /// 파일저장
        /// </summary>
        /// <param name="axHwpCtrl1">HwpCtrl</param>
        /// <param name="fileName">저장할 파일명</param>
        public static bool saveAs(this HwpObjectLib.IHwpObject axHwpCtrl1, string fileName)
        {
            try
            {
                if (fileName != string.Empty)
                {
                    // The format argument comes from saveExtension on the same name, and the last
                    // argument is an empty string. The control's own result is returned.
                    return axHwpCtrl1.SaveAs(fileName, saveExtension(fileName), "");
                }
                return false;
            }
            catch (System.Exception)
            {
                // Unlike saveFile, failures here are not reported to the user and only come back
                // as false.
                return false;
            }
        }
        #endregion++++++++++++++++++[ file save ]++++++++++++++++++
    }
}
#pragma warning restore 1591
