using System.Collections.Generic;
using NetOffice.OfficeApi;
using NetOffice.OutlookApi;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    /// <summary>
    /// Class that encapsulates data related to a specific inspector.
    /// </summary>
    public class InspectorData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="InspectorData" /> class.
        /// </summary>
        public InspectorData()
        {
            // The list with all command bar buttons.
            this.CommandBarButtonList = new List<CommandBarButton>();
        }

        /// <summary>
        /// Gets or sets the active mail item.
        /// </summary>
        /// <value>
        /// The active mail item.
        /// </value>
        public MailItem ActiveMailItem { get; set; }

        /// <summary>
        /// Gets or sets the command bar button list.
        /// </summary>
        /// <value>
        /// The command bar button list.
        /// </value>
        public List<CommandBarButton> CommandBarButtonList { get; set; }

        /// <summary>
        /// Gets or sets the handler of the active mail item's close event, which knows its inspector.
        /// </summary>
        /// <value>
        /// The close event handler.
        /// </value>
        public MailItem_CloseEventHandler CloseEventHandler { get; set; }
    }
}
