/*
 * Choice between auto upload and auto download, with AutoUpload as the default zero.
 */
namespace FENNORIO.Common
{
    public enum SlewConnectionBehavior
    {
        AutoUpload = 0,
        AutoDownload = 1
    }
}
