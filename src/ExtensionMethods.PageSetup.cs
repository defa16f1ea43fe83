/*
 * Reads and writes the page layout of an HWP document through its PageSetup action, and derives a
 * usable text width from that layout. getPageWidth calls getPeperInfo for the ten PageDef values.
 * It subtracts the side margins and an optional extra allowance from the paper dimension that
 * matches the orientation, then converts the result back to HWP units. getPeperInfo fills its
 * parameter set from the action's defaults, while setPeperInfo builds a fresh set, writes all ten
 * values and executes the action. Both helpers catch exceptions and return false.
 */
using System;

namespace AlveLix
{
    public static partial class ExtensionMethods
    {
        #region Page Setup
        /// <summary>
        /// 페이지 폭 구하기
        /// </summary>
        /// <param name="axHwpCtrl1">AxHwpCtrl</param>
        /// <param name="nChaZero">가로 폭에서 20mm 차감여부</param>
        public static int getPageWidth(this HwpObjectLib.IHwpObject axHwpCtrl1, bool nChaZero = true)
        {

            // Stays 0 if anything below throws, so the caller then receives the HWP-unit value of
            // 0 mm.
            int width = 0;

            try
            {
                int paperWidth, paperHeight, landscape, topM, botM, leftM, rightM, headerLen, footerLen, gutterLen;
                // The bool result is ignored; on failure every out value is 0 and the width is
                // computed from those zeros.
                getPeperInfo(axHwpCtrl1, out paperWidth, out paperHeight, out landscape, out topM, out botM, out leftM, out rightM, out headerLen, out footerLen, out gutterLen);

                int nMargin = 12; //10mm는 바인딩 여백감안
                if (clsCommon.HWPUNITtoMM(paperWidth) > 220) nMargin = 20; //22cm 넘어가는 용지 크기는 좌우로 10mm 붙임
                // This runs last, so it overrides both earlier choices. With the default nChaZero
                // = true no allowance is subtracted; only a false argument keeps 12 mm, or 20 mm
                // when the paper is wider than 220 mm.
                if (nChaZero) nMargin = 0; //별표, 서식의 경우 10밀림 현상 고려하여 0 처리

                int nportraitWidth = clsCommon.HWPUNITtoMM(paperWidth - leftM - rightM - (int)clsCommon.mmToHWPUNIT(nMargin));
                // In landscape the paper height serves as the horizontal extent, so the same left
                // and right margins are subtracted from it.
                int nlandscapeWidth = clsCommon.HWPUNITtoMM(paperHeight - leftM - rightM - (int)clsCommon.mmToHWPUNIT(nMargin));

                //0:세로, 1:가로방향
                if (landscape == 0) width = nportraitWidth;
                else width = nlandscapeWidth;

            }
            catch (Exception ex)
            {
            }

            // width holds whole millimetres from the int conversions above, so the returned
            // HWP-unit value moves in millimetre steps.
            return clsCommon.mmToIntHWPUNIT(width);
        }
        #endregion

        #region HWP Page Setup
        internal static bool getPeperInfo(this HwpObjectLib.IHwpObject axHwpCtrl1, out int paperWidth, out int paperHeight, out int landscape, out int topM, out int botM,
                                            out int leftM, out int rightM, out int headerLen, out int footerLen, out int gutterLen)
        {
            try
            {
                var axPageSetup = (HwpObjectLib.IDHwpAction)(axHwpCtrl1.CreateAction("PageSetup"));
                var axActDataPageSetUp = (HwpObjectLib.IDHwpParameterSet)(axPageSetup.CreateSet());
                var axActPageSetItem = (HwpObjectLib.IDHwpParameterSet)(axActDataPageSetUp.CreateItemSet("PageDef", "PageDef"));

                // Runs after the PageDef item set is created, so the action's default values are
                // loaded into it before the reads below.
                axPageSetup.GetDefault(axActDataPageSetUp);

                // Read back through Item rather than using axActPageSetItem, after GetDefault has
                // populated the set.
                var pageDef = (HwpObjectLib.IDHwpParameterSet)(axActDataPageSetUp.Item("PageDef"));

                landscape = Convert.ToInt32(pageDef.Item("Landscape"));
                paperWidth = Convert.ToInt32(pageDef.Item("PaperWidth"));
                paperHeight = Convert.ToInt32(pageDef.Item("PaperHeight"));
                topM = Convert.ToInt32(pageDef.Item("TopMargin"));
                botM = Convert.ToInt32(pageDef.Item("BottomMargin"));
                leftM = Convert.ToInt32(pageDef.Item("LeftMargin"));
                rightM = Convert.ToInt32(pageDef.Item("RightMargin"));
                headerLen = Convert.ToInt32(pageDef.Item("HeaderLen"));
                footerLen = Convert.ToInt32(pageDef.Item("FooterLen"));
                gutterLen = Convert.ToInt32(pageDef.Item("GutterLen"));

                return true;
            }
            catch (Exception ex)
            {
                // Out parameters must be assigned on every path, so the failure branch zeroes all
                // ten before returning false.
                landscape = 0;
                paperWidth = 0;
                paperHeight = 0;
                topM = 0;
                botM = 0;
                leftM = 0;
                rightM = 0;
                headerLen = 0;
                footerLen = 0;
                gutterLen = 0;

                return false;
            }

        }

        /// <summary>
        /// There is no GetDefault call here, so every PageDef field written comes from the
        /// arguments; pass all ten, not only the ones to change.
        /// </summary>
        internal static bool setPeperInfo(this HwpObjectLib.IHwpObject axHwpCtrl1, int paperWidth, int paperHeight, int landscape, int topM, int botM,
                                            int leftM, int rightM, int headerLen, int footerLen, int gutterLen)
        {
            try
            {
                var axPageSetup = (HwpObjectLib.IDHwpAction)(axHwpCtrl1.CreateAction("PageSetup"));
                var axActDataPageSetUp = (HwpObjectLib.IDHwpParameterSet)(axPageSetup.CreateSet());

                var axActDataSizeHwp = (HwpObjectLib.IDHwpParameterSet)(axActDataPageSetUp.CreateItemSet("PageDef", "PageDef"));

                var pageDef = (HwpObjectLib.IDHwpParameterSet)(axActDataPageSetUp.Item("PageDef"));

                pageDef.SetItem("Landscape", landscape);
                pageDef.SetItem("PaperWidth", paperWidth);
                pageDef.SetItem("PaperHeight", paperHeight);
                pageDef.SetItem("TopMargin", topM);
                pageDef.SetItem("BottomMargin", botM);
                pageDef.SetItem("LeftMargin", leftM);
                pageDef.SetItem("RightMargin", rightM);
                pageDef.SetItem("HeaderLen", headerLen);
                pageDef.SetItem("FooterLen", footerLen);
                pageDef.SetItem("GutterLen", gutterLen);
                // ApplyTo is set on the outer parameter set, not inside PageDef.
                axActDataPageSetUp.SetItem("ApplyTo", 2);

                // No change reaches the document until Execute runs; an exception here or earlier
                // is swallowed and reported as false.
                axPageSetup.Execute(axActDataPageSetUp);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            }

        }
        #endregion
    }
}
