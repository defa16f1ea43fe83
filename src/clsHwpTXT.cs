/*
 * Writes the TextControl document into a temporary folder named in config as .docx, .doc and .rtf
 * copies that share one random id, then opens the .doc copy in the HWP control as MSWORD format.
 * The folder is created on first use, and any failure while opening is ignored.
 */
using HwpObjectLib;
using TXTextControl;

namespace AlveLix
{
    class clsHwpTXT
    {
        clsCommon cComm = new clsCommon();
        internal void changeTXTtoHWP(TextControl TX, IHwpObject axHwpCtrl1)
        {
            string tempPath = cComm.getConfig("TmpPath") + @"\";
            if (!System.IO.Directory.Exists(tempPath))
            {
                System.IO.Directory.CreateDirectory(tempPath);
            }
            string guid = cComm.GetRandomId();
            string orgPath1 = tempPath + guid + ".docx";
            TX.Save(orgPath1, StreamType.WordprocessingML);
            string orgPath = tempPath + guid + ".doc";
            TX.Save(orgPath, StreamType.MSWord);
            string orgPath2 = tempPath + guid + ".rtf";
            TX.Save(orgPath2, StreamType.RichTextFormat);
            try
            {
                axHwpCtrl1.Open(orgPath, "MSWORD", "");
            }
            catch
            {

            }
        }
    }
}
