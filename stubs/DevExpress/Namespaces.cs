// Stand-in for DevExpress office, printing and rich-edit namespaces (not served on NuGet here): the Server names most of them
// only in using lines (Server/MailMergeData.cs, Server/BitmapFileLoader.cs, frmBarcodeGenerate.xaml.cs,
// frmShowSceneRename.xaml.cs); a namespace exists only with a type in it, so each gets an empty marker class.
// IUriStreamProvider is the one type MailMergeData implements.
using System.IO;

namespace DevExpress.Office.Services
{
    public interface IUriStreamProvider
    {
        Stream GetStream(string uri);
    }
}

namespace DevExpress.Office.History { static class NamespaceMarker { } }
namespace DevExpress.Printing { static class NamespaceMarker { } }
namespace DevExpress.XtraPrinting.BarCode { static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Commands { static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Fields { static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Model.History { static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.Services { static class NamespaceMarker { } }
namespace DevExpress.Xpf.Core.Internal { static class NamespaceMarker { } }
namespace DevExpress.Xpf.Editors.Validation { static class NamespaceMarker { } }
