/*
 * Three outcomes a file download can report; Successful is the default.
 */
namespace Rallerel.Bl.UpdateClient.Download
{
    public enum DownloadFileResult 
    { 
        Successful, 
        Chanceled, 
        Error 
    };
}
