// Part of the plain stand-in for the TX Text Control word-processing control (TXTextControl).
// The program imports the namespaces TXTextControl.DocumentServer and
// TXTextControl.DocumentServer.PDF (clsCommon.ServerFilesAndFooters.cs,
// clsCommon.UploadsDrmAndJosa.cs) but calls no type from them; these markers only make the
// namespaces exist so those using lines resolve.
namespace TXTextControl.DocumentServer
{
    internal static class NamespaceMarker { }
}

namespace TXTextControl.DocumentServer.PDF
{
    internal static class NamespaceMarker { }
}
