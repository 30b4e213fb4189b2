/*
 * Converts a file that Outlook can open into a .doc file in the same folder, for COM callers.
 * ExternalCallInitFromFile tries several ways of opening the file, in turn: as a shared item, as a
 * template, as a shared calendar folder, and finally as a patched .ics file. It then hands the
 * resulting item to SaveOutlookItem, which saves and closes it through reflection. The Outlook
 * connection lives in a static field that the constructor sets, so an instance must be constructed
 * before the call, and each new instance replaces the connection for all instances. Afterwards the
 * source file name is handed to the add-in manager's deleting thread.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;

using NetOffice.OutlookApi;
using Welvitor.OfficeAddin.Net.Common.LogUtils;
using Welvitor.OfficeAddin.Net.AddinManager;
using Welvitor.PdfCommon.Net;

namespace Welvitor.OfficeAddin.Net.Connect
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IOutlookAddinUtilities
    {
        object ExternalCallInitFromFile(string sFileName);
    }

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class OutlookAddinUtilities : IOutlookAddinUtilities
    {
        /// <summary>
        /// Static, so every instance shares the connection of the most recently constructed one.
        /// </summary>
        private static ConnectOutlook m_OutlookConnect = null;

        /// <summary>
        /// Returns true only when one of the SaveAs calls completes. The item is closed after the
        /// save attempt whether or not saving worked, but only if nothing threw earlier.
        /// </summary>
        private bool SaveOutlookItem(object oItem, string strFileName)
        {
            Boolean bRes = false;
            if (String.IsNullOrEmpty(strFileName))
            {
                return false;
            }
            try
            {
                Type item_type = oItem.GetType();

                // SaveAs Word document
                MethodInfo mpSaveAs = item_type.GetMethod("SaveAs", new Type[] { typeof(string), typeof(NetOffice.OutlookApi.Enums.OlSaveAsType) });
                // The lookup needs an exact SaveAs(string, OlSaveAsType) signature. If the runtime
                // item type has none, no save happens and the result stays false, but the close
                // steps still run.
                if (mpSaveAs != null)
                {
                    try
                    {
                        mpSaveAs.Invoke(oItem, new object[] { strFileName, NetOffice.OutlookApi.Enums.OlSaveAsType.olDoc });
                        bRes = true;
                    }
                    catch (System.Exception)
                    {
                        Tracer.Instance.TraceWL3("Failed SaveAs ({0}, OlSaveAsType.olDoc), try OlSaveAsType.olHTML", strFileName);
                        try
                        {
                            // HTML is written to the same file name, so the .doc path can hold
                            // HTML content.
                            mpSaveAs.Invoke(oItem, new object[] { strFileName, NetOffice.OutlookApi.Enums.OlSaveAsType.olHTML });
                            bRes = true;
                        }
                        catch (System.Exception)
                        {
                            Tracer.Instance.TraceWL3("Failed SaveAs ({0}, OlSaveAsType.olHTML)", strFileName);
                            bRes = false;
                        }
                    }
                }

                {
                    // Inspector:Close()
                    MethodInfo mi = item_type.GetMethod("Close");
                    // A Close that takes olDiscard is called first, so unsaved changes are
                    // dropped. The parameterless Close below covers types whose Close takes no
                    // argument.
                    if (null != mi)
                    {
                        mi.Invoke(oItem, new object[] { NetOffice.OutlookApi.Enums.OlInspectorClose.olDiscard });
                    }

                    // MailItem:Close()
                    mi = item_type.GetMethod("Close", Type.EmptyTypes);
                    if (null != mi)
                    {
                        mi.Invoke(oItem, null);
                    }
                    oItem = null;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure, including while closing, makes the whole save report false.
                Tracer.Instance.TraceWL3("Exception: SaveOutlookItem {0}", ex.Message);
                bRes = false;
            }
            return bRes;
        }

        public OutlookAddinUtilities(ConnectOutlook OutlookConnect)
        {
            m_OutlookConnect = OutlookConnect;
        }


        /// <summary>
        /// Convert Outlook Message file as Shared Message Item to ItemType
        /// </summary>
        /// <returns>converted file name on success, otherwise - ""</returns>
        public object ExternalCallInitFromFile(string sFileName)
        {
            // Stays empty unless the save succeeds, so callers test for an empty string to detect
            // failure.
            string strRes = String.Empty;
            using (StackTracer funcTracer = new StackTracer("OutlookAddinUtilities::ExternalCallInitFromFile", sFileName))
            {
                try
                {
                    string strFilePath = System.IO.Path.GetFileNameWithoutExtension(sFileName);
                    string strDir = System.IO.Path.GetDirectoryName(sFileName);
                    if (!String.IsNullOrEmpty(sFileName))
                    {
                        object oItem = null;
                        // This lookup sits outside the inner try blocks. If it fails, control goes
                        // to the outer catch and the call returns empty.
                        NetOffice.OutlookApi._NameSpace oNS = m_OutlookConnect.OutlookApplication.GetNamespace("MAPI");
                        try
                        {
                            try
                            {
                                // A failure here is only logged, and the template attempt follows.
                                // If CreateItemFromTemplate also throws, the catch below logs it
                                // and oItem stays null.
                                oItem = oNS.OpenSharedItem(sFileName);
                            }
                            catch (System.Exception ex)
                            {
                                Tracer.Instance.TraceWL3("Failed OpenSharedItem (try CreateItemFromTemplate): {0}", ex.ToString());
                            }
                            if (null == oItem)
                            {
                                oItem = (object)m_OutlookConnect.OutlookApplication.CreateItemFromTemplate(sFileName);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Tracer.Instance.TraceWL3("Failed OpenSharedItem (try OpenSharedFolder): {0}", ex.ToString());
                        }
                        if (null == oItem)
                        {
                            // try to open Calendar as Appointment 
                            try
                            {
                                // If the result is a Folder, its calendar is exported as an iCal
                                // mail item in the daily-schedule format, and that item replaces
                                // the folder. A non-folder result is kept and saved as is.
                                oItem = oNS.OpenSharedFolder(sFileName,
                                                                    Type.Missing,
                                                                    Type.Missing,
                                                                    Type.Missing);
                                if (oItem is NetOffice.OutlookApi.Folder)
                                {
                                    object oApp = ((NetOffice.OutlookApi.Folder)oItem).GetCalendarExporter().ForwardAsICal(NetOffice.OutlookApi.Enums.OlCalendarMailFormat.olCalendarMailFormatDailySchedule);
                                    oItem = oApp;
                                }
                            }
                            catch (System.Exception ex)
                            {
                                Tracer.Instance.TraceWL3("Failed OpenSharedFolder (try open calendar as Appointment): {0}", ex.ToString());
                            }
                            // try to open from Appointment file
                            if (null == oItem && ".ics" == Path.GetExtension(sFileName).ToLower())
                            {
                                string text = System.IO.File.ReadAllText(sFileName);
                                text = System.Text.RegularExpressions.Regex.Replace(text, "METHOD:PUBLISH", "X-MS-OLK-FORCEINSPECTOROPEN:TRUE\r\n$0", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                                System.IO.File.WriteAllText(sFileName, text);
                                oItem = oNS.OpenSharedItem(sFileName);
                            }
                        }

                        if (null != oItem)
                        {
                            Type item_type = oItem.GetType();
                            // For example, C:\in\invite.ics with a runtime type named
                            // AppointmentItem gives C:\in\invite_AppointmentItem.doc. An existing
                            // file of that name is the target of SaveAs.
                            strFilePath = strFilePath + "_" + item_type.Name + ".doc";
                            strFilePath = Path.Combine(strDir, strFilePath);
                            if (SaveOutlookItem(oItem, strFilePath))
                            {
                                // end of conversion
                                strRes = strFilePath;
                            }
                        }
                        else
                        {
                            Tracer.Instance.TraceWL3("Failed create outlook from file: {0}", sFileName);
                        }
                    }
                    (m_OutlookConnect.AddinManager as AddinManagerOutlook).oDeletingThread.AddFileName(sFileName);
                }
                catch (System.Exception ex)
                {
                    // Any exception here discards a path that was already computed.
                    Tracer.Instance.TraceWL3("Exception: {0}", ex.ToString());
                    strRes = String.Empty;
                }
            }
            return strRes;
        }
    }
}
