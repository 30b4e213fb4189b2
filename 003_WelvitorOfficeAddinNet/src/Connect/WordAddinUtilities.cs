/*
 * Lets COM callers make a PDF from Word's active document. The PDF creator engine is driven by an
 * options file and an XML file, and the method returns an HRESULT-style code instead of throwing.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using NetOffice.WordApi;

using Welvitor.OfficeAddin.Net.UI;
using Welvitor.OfficeAddin.Net.Common.LogUtils;

namespace Welvitor.OfficeAddin.Net.Connect
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWordAddinUtilities
    {
        Int64 ExternalCallCreatePDF(string XMLfileName, string OptionsfileName);
    }

    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class WordAddinUtilities : IWordAddinUtilities
    {
        /// <summary>
        /// Must reference a running Word application, because the active document is read from it
        /// on each call.
        /// </summary>
        private ConnectWord m_WordConnect = null;

        public WordAddinUtilities(ConnectWord WordConnect)
        {
            m_WordConnect = WordConnect;
        }

        /// <summary>
        /// Create PDF from the active document for a 3rd party application
        /// </summary>
        public Int64 ExternalCallCreatePDF(string xmlFileName, string optionFileName)
        {
            // Stays S_OK unless something throws. Failures come back as S_FALSE, and their details
            // appear only in the trace log.
            Int64 retVal = ConnectBase.S_OK;
            using (StackTracer funcTracer = new StackTracer("WordAddinUtilities::ExternalCallCreatePDF", optionFileName, xmlFileName))
            {
                try
                {
                    // The creator is disposed at the end of the using block, even on failure. The
                    // engine is bound to the document's underlying COM object first, then the
                    // options are loaded, and then the XML file drives processing.
                    using (Welvitor.PdfCreator.Word.WelvitorPdfWordCreator pdf = new Welvitor.PdfCreator.Word.WelvitorPdfWordCreator(null))
                    {
                        pdf.CreateEngine(((NetOffice.WordApi._Application)m_WordConnect.WordApplication).ActiveDocument.UnderlyingObject);
                        pdf.PDFCreatorLoadOptionFile(optionFileName);
                        pdf.PDFCreatorCreatePreProcessWordDocument(xmlFileName);
                    }
                }
                catch (System.Exception err)
                {
                    Tracer.Instance.TraceWL3("Exception: {0}", err.ToString());
                    retVal = ConnectBase.S_FALSE;
                }
            }
            return retVal;
        }
    }
}
