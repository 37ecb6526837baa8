/*
 * Declares a handler type that takes a sender and EventArgs and returns nothing.
 */
namespace Best.EMS.Client.AutoUpdate
{
    public delegate void OnDownLoadFileComplete(object sender, System.EventArgs e);
}
