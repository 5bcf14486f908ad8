// Stand-in for the Neodynamic barcode library for WPF: the Server names it only in a using line
// (Server/MailMergeData.cs) and uses none of it; a namespace exists only with a type in it.
namespace Neodynamic.WPF.Barcode
{
    static class NamespaceMarker
    {
    }
}
