/*
 * Compiles an XSLT file from a given path and applies it to XDocuments, returning the transformed
 * document or null. Start hooks a FileSystemWatcher to the file's folder and then loads the
 * template. From then on, a write to the file reloads the template, while a rename or delete is
 * only reported through OnTemplateChanged. The compiled transform is shared between callers of
 * TransformMessage and watcher threads, and _lockTemplate guards it. Failures are not thrown to
 * callers; they are reported through OnReportMessage with a LogLevel.
 */
namespace Witness.Canary.Common.Common
{
    using System;
    using System.IO;
    using System.Text;
    using System.Threading;
    using System.Xml.Linq;
    using System.Xml.XPath;
    using System.Xml.Xsl;
    using Witness.Framework.Interfaces;
    using Witness.Framework.Interfaces.EventArgs;
    using Witness.Framework.Interfaces.Enums;

    public class XmlTransformEngine : IProcess
    {
        /// <summary>
        /// Null whenever no usable template is loaded, and TransformMessage then returns null.
        /// </summary>
        private XslCompiledTransform _xslTransform;

        private readonly string _transformTemplatePath;

        /// <summary>
        /// Held while the transform is replaced, cleared or run, so a reload never swaps it in the
        /// middle of a transform.
        /// </summary>
        private readonly object _lockTemplate = new object();

        private string _transformTemplateFile;

        private FileSystemWatcher _fileWatcher;

        public XmlTransformEngine(string transformTemplatePath)
        {
            _transformTemplatePath = transformTemplatePath;
        }

        #region Events

        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        public event EventHandler<OnTemplateChangedEventArgs> OnTemplateChanged;

        #endregion

        #region Public Methods

        /// <summary>
        /// Transforms an XDocument using the selected XSLT file.
        /// </summary>
        /// <param name="xdoc">The document to transform.</param>
        public XDocument TransformMessage(XDocument xdoc)
        {
            try
            {
                // This unlocked check is only a shortcut; a watcher thread can clear the field
                // before the lock is taken, so it is read again inside the lock.
                if (xdoc != null && _xslTransform != null)
                {
                    var xmlDocToTransform = new XPathDocument(xdoc.CreateReader());
                    var sb = new StringBuilder();
                    TextWriter strWriter = new StringWriter(sb);

                    lock (_lockTemplate)
                    {
                        var transform = _xslTransform;
                        if (transform == null)
                        {
                            return null;
                        }

                        // Transforms run inside the lock, so concurrent callers run one at a time
                        // and wait while a reload holds the lock.
                        transform.Transform(xmlDocToTransform, null, strWriter);
                    }

                    // The output must be a single well-formed XML document, or Parse throws and
                    // the catch below returns null.
                    return XDocument.Parse(strWriter.ToString());
                }

                return null;
            }
            catch (Exception ex)
            {
                ReportMessage("TransformMessage - Error processing XML message: " + ex.Message, LogLevel.Error);
                // Only this document fails: the template stays loaded for the next one.
                return null;
            }
        }

        /// <summary>
        /// Starts the Xml Transform Engine.
        /// </summary>
        public void Start()
        {
            // With a null path no watcher is created and nothing is loaded, so every later
            // transform returns null.
            if (_transformTemplatePath == null)
            {
                ReportMessage("Template path is null.");
                return;
            }

            try
            {
                // This will set a file watcher on the folder due to potential problems with particular tools
                // used in development
                _transformTemplateFile = Path.GetFileName(_transformTemplatePath);
                // For "C:\t\a.xslt" the watcher watches folder "C:\t" with filter "a.xslt"; a root
                // path gives a null folder.
                var folder = Path.GetDirectoryName(_transformTemplatePath);

                // With no folder there is no watcher, but the template is still loaded once below.
                if (folder == null)
                {
                    ReportMessage("Assembly folder value is null.");
                }
                else
                {
                    _fileWatcher = new FileSystemWatcher(folder);
                    // LastWrite raises Changed on writes; FileName raises Deleted and Renamed.
                    _fileWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite;
                    _fileWatcher.Filter = _transformTemplateFile;
                    _fileWatcher.Changed += OnFileChangedHandler;
                    _fileWatcher.Deleted += OnFileDeletedHandler;
                    _fileWatcher.Renamed += OnFileRenamedHandler;
                    _fileWatcher.EnableRaisingEvents = true;
                }

                LoadTemplateFile();

                ReportMessage("XML Transform engine started.");
            }
            catch (Exception ex)
            {
                // If creating the watcher throws (for example, the folder does not exist),
                // LoadTemplateFile is never reached, so no template is loaded.
                ReportMessage("Error starting Transform Engine: " + ex.Message, LogLevel.Error);
            }
        }

        /// <summary>
        /// Stops the Transform Engine from watching the file.
        /// </summary>
        public void Stop()
        {
            // Stop skips the watcher when Start did not create it; the watcher itself is left undisposed.
            if (_fileWatcher != null)
            {
                // Raising is turned off before the handlers are removed; the template stays
                // loaded, so TransformMessage keeps working after Stop.
                _fileWatcher.EnableRaisingEvents = false;
                _fileWatcher.Changed -= OnFileChangedHandler;
                _fileWatcher.Deleted -= OnFileDeletedHandler;
                _fileWatcher.Renamed -= OnFileRenamedHandler;
            }

            ReportMessage("XML Transform engine stopped.");
        }

        #endregion

        #region Private Event Handlers

        /// <summary>
        /// Deletion is only reported; the compiled template stays in memory and transforms go on
        /// using it.
        /// </summary>
        private void OnFileDeletedHandler(object sender, FileSystemEventArgs e)
        {
            ReportMessage("XLST Template file has been deleted.");
            ReportFileChange(TemplateChangeType.Deleted);
        }

        private void OnFileChangedHandler(object sender, FileSystemEventArgs e)
        {
            // Disable watcher.
            try
            {
                // Events stay off during the reload so that further Changed events do not re-enter
                // it; the finally block turns them back on even if loading throws.
                _fileWatcher.EnableRaisingEvents = false;

                lock (_lockTemplate)
                {
                    // Clearing is required because LoadTemplateFile skips loading while a template
                    // is present; until the reload finishes, transforms return null.
                    _xslTransform = null;
                }

                ReportMessage("XLST file has changed.");
                LoadTemplateFile();
                ReportFileChange(TemplateChangeType.Updated);
            }
            finally
            {
                _fileWatcher.EnableRaisingEvents = true;
            }
        }

        /// <summary>
        /// Only reported; the watcher filter still holds the old file name, and the loaded template
        /// is kept.
        /// </summary>
        private void OnFileRenamedHandler(object sender, RenamedEventArgs e)
        {
            ReportMessage("XLST file has been renamed.");
            ReportFileChange(TemplateChangeType.Renamed);
        }
        #endregion
        #region Private Helper Methods

        private void LoadTemplateFile()
        {
            try
            {
                // A missing file clears the template and is reported as Deleted, as if a delete
                // event had fired.
                if (!File.Exists(_transformTemplatePath))
                {
                    lock (_lockTemplate)
                    {
                        _xslTransform = null;
                    }

                    ReportMessage("Template file: " + _transformTemplatePath.ToLower() + " could not be found.");
                    ReportFileChange(TemplateChangeType.Deleted);
                    return;
                }

                // Loads only when nothing is loaded, so a call with a template already in place
                // does nothing.
                if (_xslTransform == null)
                {
                    lock (_lockTemplate)
                    {
                        // The count runs from 20 down to 0, which allows up to 21 attempts with a
                        // 300 ms pause after each failure: about 6.3 s, all spent holding the
                        // lock.
                        var nRetry = 20;

                        while (nRetry >= 0)
                        {
                            try
                            {
                                // Only IOException, such as the file still being in use, is
                                // retried; any other exception leaves the loop and reaches the
                                // outer catch.
                                _xslTransform = new XslCompiledTransform();
                                _xslTransform.Load(_transformTemplatePath);
                                break;
                            }
                            catch (IOException ex)
                            {
                                ReportMessage("Error accessing the XSL template: " + ex.Message, LogLevel.Error);
                            }

                            // Failed so retry after pausing.
                            nRetry--;
                            Thread.Sleep(300);
                        }
                    }

                    ReportMessage("File: " + _transformTemplatePath.ToLower() + " has been loaded.");
                }
            }
            catch (Exception ex)
            {
                // An invalid stylesheet clears the template, so transforms return null until a
                // later write loads a valid one; other errors leave the field as it is.
                if (ex is XsltException)
                {
                    lock (_lockTemplate)
                    {
                        _xslTransform = null;
                    }
                }

                ReportMessage("Error loading XSL template: " + ex.Message, LogLevel.Error);
            }
        }
        /// <summary>
        /// With no subscribers, messages are dropped; this overload always uses LogLevel.Info.
        /// </summary>
        private void ReportMessage(string msg)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, LogLevel.Info));
            }
        }

        private void ReportMessage(string msg, LogLevel level)
        {
            if (OnReportMessage != null)
            {
                OnReportMessage(this, new OnTextMessageEventArgs(msg, level));
            }
        }

        /// <summary>
        /// Raised for Deleted from both the delete handler and a missing file at load time.
        /// </summary>
        private void ReportFileChange(TemplateChangeType changeType)
        {
            if (OnTemplateChanged != null)
            {
                OnTemplateChanged(this, new OnTemplateChangedEventArgs(changeType));
            }
        }
        #endregion
    }

    /// <summary>
    /// Event arguments carrying the kind of change, which is fixed at construction.
    /// </summary>
    public class OnTemplateChangedEventArgs : EventArgs
    {
        public OnTemplateChangedEventArgs(TemplateChangeType changeType)
        {
            TemplateChange = changeType;
        }

        public TemplateChangeType TemplateChange { get; private set; }
    }
}
