/*
 * Runs one PDF creation through the native engine and turns its state codes into a CreationResult
 * plus a readable error text. Create points native logging at the configured file and selects the
 * printer. It then builds the engine into _handle, attaches the progress callback, pushes all
 * settings, prints and reads back the outcome. A failed step ends the run through CheckError.
 * Engine progress flows through OnProgress into ProgressChanged, where a handler can ask to stop.
 * SetOption and Create share the handle, and Dispose releases it.
 */
namespace Welvitor.PdfCommon.Net.Interfaces.Creator
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using Welvitor.PdfCommon.Net.Api;
    using Welvitor.PdfCommon.Net.Api.Creator;
    using Welvitor.PdfCommon.Net.Constants;
    using Welvitor.PdfCommon.Net.Enums;
    using Microsoft.Win32;
    using System.Security.Permissions;
    using Welvitor.PdfCommon.Net.Enums.Creator;

    public abstract class CreatorBase : CommonSettings, ICreator, IDisposable, ICreationEvents, ILogging
    {
        private readonly ModuleIdentification _identification;
        private readonly string _printerName = string.Empty;
        private readonly Progress _progress;
        /// <summary>
        /// Starts as a new, empty handle that CreateEngine fills by ref. SetOption sends options
        /// through this handle, so they only reach an engine after that step.
        /// </summary>
        private CreatorHandle _handle = new CreatorHandle();
        private string _lastErrorDescription = string.Empty;
        /// <summary>
        /// Starts as Fail; every return path of Create overwrites it before returning it.
        /// </summary>
        private CreationResult _result = CreationResult.Fail;
        private string _logFilePath = string.Empty;

        [SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "1#",
            Justification = "C++ code dependencies.")]
        protected abstract EngineState CreateEngine(string fileName, ref CreatorHandle handle);

        protected CreatorBase(string printerName, ModuleIdentification identification)
        {
            _printerName = printerName;
            _identification = identification;
            // The Progress delegate is kept in a field, so the object later passed to
            // AttachCallback stays referenced as long as this creator does.
            _progress = OnProgress;
        }

        protected CreatorBase(string printerName, ModuleIdentification identification, string logFilePath)
        {
            // Only this constructor sets a log path. With the other constructor the path stays
            // empty, and the logging call in Create leaves the registry value alone.
            _logFilePath = logFilePath;
            _printerName = printerName;
            _identification = identification;
            _progress = OnProgress;
        }

        public event EventHandler<ProgressEventArgs> ProgressChanged;


        /// <seealso cref="ICreator.Identification" />
        public ModuleIdentification Identification
        {
            get { return _identification; }
        }

        /// <seealso cref="ICreator.LastErrorDescription" />
        public string LastErrorDescription
        {
            get { return _lastErrorDescription; }
        }

        /// <seealso cref="ICreator.PrinterName" />
        public string PrinterName
        {
            get { return _printerName; }
        }

        /// <summary>
        /// The engine handle, for creators that build their engine from something else than a file.
        /// </summary>
        protected CreatorHandle Handle
        {
            get { return _handle; }
            set { _handle = value; }
        }

        /// <seealso cref="ICreator.Create" />
        /// <exception cref="ProductNotLicensedException">Product is not licenced.</exception>
        /// <exception cref="ProductTimeLimitException">Product time limit expired.</exception>
        /// <exception cref="ArgumentException">Method arguments is invalid.</exception>
        /// <exception cref="OutOfMemoryException">Native layer allocation failure.</exception>
        public CreationResult Create(string fileName)
        {
            // Returns the log path that was stored before; Create hands it back to
            // EnableNativeLogging on every way out.
            string oldLogFilePath = EnableNativeLogging(_logFilePath);
            try
            {
                EngineState state = CreatorAccessors.SetTargetPrinter(Identification, _printerName);
                if (state != EngineState.Success)
                {
                    _result = CheckError(state, "SetTargetPrinter");
                    return _result;
                }

                state = CreateEngine(fileName, ref _handle);
                if (state != EngineState.Success)
                {
                    _result = CheckError(state, "CreateEngine");
                    return _result;
                }

                state = _handle.AttachCallback(_progress);
                if (state != EngineState.Success)
                {
                    _result = CheckError(state, "AttachCallback");
                    return _result;
                }

                // The settings are read at this point, and the state returned for each option is not
                // checked here.
                ProvideOptionsToEngine();
                state = CreatorAccessors.Print(Identification, _handle);
                if (state != EngineState.Success)
                {
                    _result = CheckError(state, "Print");
                    return _result;
                }

                int result = 0;
                // GetCreationResult fills result by ref. The value is then checked as a
                // NativeCreationResult and mapped to the managed enum.
                state = CreatorAccessors.GetCreationResult(Identification, _handle, ref result);
                if (state != EngineState.Success)
                {
                    _result = CheckError(state, "GetCreationResult");
                }
                else
                {
                    NativeCreationResult creationResult = Validator.CheckEnumValue((NativeCreationResult)result, Identification);
                    _result = creationResult.NativeToManaged();
                    if (_result == CreationResult.Success)
                    {
                        RaiseKissEventCreationSuccess();
                    }
                }

                return _result;
            }
            finally
            {
                // If the previous path came back empty or null, this call writes nothing to the
                // registry.
                EnableNativeLogging(oldLogFilePath);
            }
        }

        /// <summary>
        /// Called after the engine made a PDF: tells the PDF application that a PDF was created.
        /// Creators that notify it override this.
        /// </summary>
        protected virtual EngineState RaiseKissEventCreationSuccess()
        {
            return EngineState.Success;
        }

        /// <seealso cref="ICreator.Dispose()"/>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <exception cref="System.Security.SecurityException">User does not have permissions.</exception>
        [SecurityPermission(SecurityAction.Demand, UnmanagedCode = true)]
        protected virtual void Dispose(bool disposing)
        {
            // The disposing flag is not consulted; the handle is released on either path, but only
            // when it exists and is valid.
            if ((_handle != null) && !_handle.IsInvalid)
            {
                _handle.Dispose();
            }
        }

        /// <summary>
        /// Maps a failing EngineState to a CreationResult and records which call failed. For
        /// example, BadData from Print gives CreationResult.BadData with the text "API: Print() -
        /// invalid arguments.". Fail and any unexpected state both give CreationResult.Fail, each
        /// with its own text.
        /// </summary>
        private CreationResult CheckError(EngineState state, string methodName)
        {
            CreationResult result;

            switch (state)
            {
                case EngineState.Fail:
                    result = CreationResult.Fail;
                    _lastErrorDescription = string.Format(CultureInfo.InvariantCulture, "API: {0}() - failed.", methodName);
                    break;

                case EngineState.BadData:
                    result = CreationResult.BadData;
                    _lastErrorDescription = string.Format(CultureInfo.InvariantCulture, "API: {0}() - invalid arguments.", methodName);
                    break;

                default:
                    result = CreationResult.Fail;
                    _lastErrorDescription = string.Format(CultureInfo.InvariantCulture, "API: {0}() - unknown result.", methodName);
                    break;
            }

            return result;
        }

        /// <exception cref="ModuleLoadException">Native module load failure.</exception>
        /// <exception cref="PlatformNotSupportedException">Operating system is not supported by module.</exception>
        public string EnableNativeLogging(string pathToLogFile)
        {
            string oldLogFilePath = string.Empty;

            try
            {
                // CreateSubKey opens the key under the current user, or creates it if it does not
                // exist. With an empty or null path nothing is read or written, and the method
                // returns an empty string.
                var welvitorLogKey = Registry.CurrentUser.CreateSubKey(@"Software\WELVITOR\PRO");
                if (welvitorLogKey != null)
                {
                    if (!string.IsNullOrEmpty(pathToLogFile))
                    {
                        // The cast with as gives null rather than throwing when the value is
                        // missing or is not a string, so null can be returned.
                        oldLogFilePath = welvitorLogKey.GetValue(@"PluginLog") as string;
                        welvitorLogKey.SetValue(@"PluginLog", pathToLogFile, RegistryValueKind.String);
                    }

                    welvitorLogKey.Flush();
                    welvitorLogKey.Close();
                }
            }
            catch (Exception ex)
            {
                SafeInformer.LogException(Identification, ex);
                // Logs the exception and then rethrows it, so registry failures reach the caller
                // of Create.
                throw;
            }

            return oldLogFilePath;
        }

        /// <seealso cref="CommonSettings.SetOption"/>
        /// <exception cref="ProductNotLicensedException">Product is not licenced.</exception>
        /// <exception cref="ProductTimeLimitException">Product time limit expired.</exception>
        /// <exception cref="ArgumentException">Method arguments is invalid.</exception>
        /// <exception cref="OutOfMemoryException">Native layer allocation failure and overflow operation.</exception>
        public override EngineState SetOption(NativeConstant<string> name, object value)
        {
            EngineState state = CreatorAccessors.SetOption(Identification, _handle, name.Value, value);
            // Every option is logged at verbose level, failures included, with the handle, name,
            // value and resulting state.
            SafeInformer.LogVerboseMessage(Identification, "SetOption( {0}, {1}, {2}) = {3}", _handle, name.Value, value, state);
            return state;
        }

        /// <summary>
        /// Called by the engine through the attached delegate. It returns 1 to continue and 0 once
        /// a handler sets StopProgress. With no subscriber it always returns 1.
        /// </summary>
        private int OnProgress(int progress, int progressMax, int statusCode, string statusText)
        {
            if (ProgressChanged != null)
            {
                var arg = new ProgressEventArgs(progress, progressMax, statusCode, statusText);
                ProgressChanged(this, arg);
                if (arg.StopProgress)
                {
                    return 0;
                }
            }

            return 1;
        }
    }
}
