namespace Microsoft.SDK.Samples.VistaBridge.Interop
{
    internal interface IFileDialogCustomize
    {
    }
}
