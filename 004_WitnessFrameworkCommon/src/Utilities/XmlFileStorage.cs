/*
 * Persists one object of type T as XML through YAXLib, at a file path fixed at construction. A
 * relative name is resolved against the folder of the assembly that holds this class, and its
 * folder is created up front; a full path is used as given. Save and both Load methods report any
 * exception as an error message and do not rethrow it.
 */
using System;
using System.IO;
using System.Reflection;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Common.Galvaza;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Utilities
{
    public class XmlFileStorage<T> : ReportMessage, IPersist<T> where T : class
    {
        private readonly string _currentExecutablePath;
        private readonly string _fileName;
        private readonly bool _isFullPath;

        /// <summary>
        /// For example, if the assembly sits in folder App, a name of Config\a.xml resolves to
        /// App\Config\a.xml.
        /// </summary>
        internal string FilePath => _isFullPath ? _fileName : $"{_currentExecutablePath}\\{_fileName}";

        public XmlFileStorage(string fileName, bool isFullPath = false)
        {
            _currentExecutablePath = Path.GetDirectoryName(Assembly.GetAssembly(typeof(XmlFileStorage<T>)).Location);
            _fileName = fileName;
            _isFullPath = isFullPath;

            // No folder is created for a full path.
            if (_isFullPath)
            {
                return;
            }

            // Retain path and create directory
            var path = Path.GetDirectoryName(FilePath);
            if (string.IsNullOrEmpty(path))
            {
                return;
            }

            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        public void Delete()
        {
            // A missing file is ignored.
            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }
        }

        public void Save(T objectToSave)
        {
            try
            {
                // The serializer is built with the DoNotThrow policy and Warning exception type;
                // anything that still throws is caught below.
                var serialiser = new YAXSerializer(typeof(T), YAXExceptionHandlingPolicies.DoNotThrow, YAXExceptionTypes.Warning);
                serialiser.SerializeToFile(objectToSave, FilePath);
            }
            catch (Exception ex)
            {
                // The error is reported through RaiseMessage at Error level and not rethrown.
                RaiseMessage(ex.Message, LogLevel.Error);
            }
        }

        public T Load(string fileContents)
        {
            try
            {
                var serialiser = new YAXSerializer(typeof(T), YAXExceptionHandlingPolicies.DoNotThrow, YAXExceptionTypes.Warning);
                // Parses the XML text passed in rather than the file, and returns null when the
                // result is not a T.
                return serialiser.Deserialize(fileContents) as T;
            }
            catch (Exception ex)
            {
                RaiseMessage(ex.Message, LogLevel.Error);
                // Null also means an exception occurred, which has already been reported.
                return null;
            }
        }

        public T Load()
        {
            try
            {
                var serialiser = new YAXSerializer(typeof(T), YAXExceptionHandlingPolicies.DoNotThrow, YAXExceptionTypes.Warning);
                // Reads the file at FilePath, and returns null when the result is not a T.
                return serialiser.DeserializeFromFile(FilePath) as T;
            }
            catch (Exception ex)
            {
                RaiseMessage(ex.Message, LogLevel.Error);
                return null;
            }
        }
    }
}
