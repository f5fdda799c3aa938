using Editors.Controls;

namespace OPCUAClientEditor
{
    /// <summary>
    /// The browse of the tags grid's item cell (OPCUAView.TGrid_BrowseItem): the OPC UA browser of Editors on the
    /// document's server and credentials.
    /// </summary>
    internal static class Communication
    {
        /// <summary>Returns the node chosen in the browser, or currentItem when the browser is cancelled.</summary>
        public static string BrowseOpcUA(string server, string currentItem, string docName, bool isAnonymous, string username, string password, string securityMode, string securityPolicy)
        {
            var browser = new OPCUABrowser(server, currentItem, docName, isAnonymous, username, password, securityMode, securityPolicy);
            return browser.ShowDialog() == true ? browser.SelectedNode : currentItem;
        }
    }
}
