using System.Collections.Generic;
using System.Linq;
using NetOffice.OutlookApi;

namespace Welvitor.OfficeAddin.Net.MSOutlook
{
    /// <summary>
    /// Class which helps retrieving data for a specific outlook inspector.
    /// </summary>
    public static class InspectorDataHolder
    {
        /// <summary>
        /// The data of each inspector, by the mail item it was made for.
        /// </summary>
        private static Dictionary<MailItem, InspectorData> dataByMailItem = new Dictionary<MailItem, InspectorData>();

        /// <summary>
        /// Gets the data.
        /// </summary>
        /// <param name="inspector">The inspector.</param>
        /// <returns></returns>
        public static InspectorData GetData(_Inspector inspector)
        {
            if (inspector == null || (inspector.CurrentItem as MailItem) == null)
            {
                return null;
            }

            InspectorData data = null;

            MailItem currentMailItem = inspector.CurrentItem as MailItem;
            foreach (var keyValuePair in dataByMailItem)
            {
                MailItem mailItem = keyValuePair.Key;
                if (mailItem != null && mailItem.ConversationIndex.Equals(currentMailItem.ConversationIndex))
                {
                    data = keyValuePair.Value;
                }
            }

            if (data == null)
            {
                data = new InspectorData();
                dataByMailItem.Add(currentMailItem, data);
            }

            return data;
        }

        /// <summary>
        /// Removes the data of a closing inspector.
        /// </summary>
        /// <param name="inspector">The inspector.</param>
        public static void RemoveData(_Inspector inspector)
        {
            InspectorData data = GetData(inspector);
            foreach (MailItem mailItem in dataByMailItem.Where(keyValuePair => keyValuePair.Value == data).Select(keyValuePair => keyValuePair.Key).ToList())
            {
                dataByMailItem.Remove(mailItem);
            }
        }

        /// <summary>
        /// Gets all data.
        /// </summary>
        /// <returns></returns>
        public static List<InspectorData> GetAllData()
        {
            List<InspectorData> allInspectorData = new List<InspectorData>();
            foreach (var keyValuePair in dataByMailItem)
            {
                allInspectorData.Add(keyValuePair.Value);
            }

            return allInspectorData;
        }
    }
}
