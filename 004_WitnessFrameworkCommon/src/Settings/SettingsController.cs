/*
 * Keeps one settings object of type T and reads or writes it as an XML file through YAXLib. The
 * constructor takes the default file name from the given type's assembly name, so assembly Foo
 * gives Foo.Settings.xml. The folder is that assembly's location unless a path is given, and
 * Settings starts as a default T. Load replaces Settings from the file and falls back to a new T
 * when the result is null or an exception occurs. Save writes the current Settings over the file.
 * IsLoaded and IsNew record the outcome, and OnReportMessage carries the status text.
 */
using System;
using System.IO;
using Witness.Framework.Interfaces;
using Witness.Framework.Interfaces.EventArgs;
using Witness.Framework.Interfaces.Enums;
using YAXLib;

namespace Witness.Framework.Common.Settings
{
    /// <summary>
    /// Optionally Loads and Saves a Settings file as XML. The object model is driven by the YAXLib serializer Nuget package.
    /// Any class can be used as the Settings object as long as it has a default constructor and has YAXLib support.
    /// </summary>
    public class SettingsController<T> where T : class, new()
    {
        private string _fileName;
        private readonly string _filePath;
        public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

        public T Settings { get; private set; }

        public bool IsLoaded { get; private set; }

        public bool IsNew { get; private set; }

        public string MsgConfigSaved = "Local XML config saved.";
        public string MsgConfigSaveFailed = "Local XML config save failed.";
        public string MsgConfigCeated = "Local XML config created successfully.";

        public SettingsController( Type type, string filePath = null )
        {
            _fileName = type.Assembly.GetName().Name + ".Settings.xml";
            _filePath = filePath ?? Path.GetDirectoryName( type.Assembly.Location );
            Settings = new T();
        }

        public bool Load( string fileName = null )
        {
            var configPath = "";
            try
            {
                // A name passed here replaces the stored one, so later Loads and every Save use it
                // too.
                _fileName = fileName ?? _fileName;
                configPath = Path.Combine( _filePath, _fileName );
                if ( File.Exists( configPath ) )
                {
                    // With DoNotThrow and ignored exception types, a failed read is handled by the
                    // null check below rather than by the catch.
                    var ser = new YAXSerializer( typeof( T ),
                        YAXExceptionHandlingPolicies.DoNotThrow,
                        YAXExceptionTypes.Ignore,
                        YAXSerializationOptions.DontSerializeNullObjects);
                    Settings = ser.DeserializeFromFile( configPath ) as T;
                    if ( Settings == null )
                    {
                        IsLoaded = false;
                        IsNew = true;
                        Settings = new T();
                        ReportMessage( string.Format( "Error deserialising config file: {0}. Using default settings", configPath ), LogLevel.Warn );
                        return false;
                    }
                    ReportMessage( "Succesfully read config file from " + configPath );
                }
                else
                {
                    // A missing file is not an error: the defaults stay, IsNew is set, and Load
                    // still returns true with IsLoaded true.
                    IsNew = true;
                    ReportMessage( string.Format( "Config file: {0} not found. Using default settings.", configPath ) );
                }
                IsLoaded = true;
                return true;

            }
            catch ( Exception ex )
            {
                // Any exception, such as a bad path, has the same result as a null
                // deserialisation: defaults, IsNew true, IsLoaded false, return false.
                ReportMessage( string.Format( "Error loading config file: {0}. Using default settings. Error: {1}", configPath, ex.Message ), LogLevel.Warn );
                IsLoaded = false;
                IsNew = true;
                Settings = new T();
                return false;
            }
        }

        public bool Save()
        {
            var configPath = Path.Combine( _filePath, _fileName );
            try
            {
                // Any existing file is deleted first, so the serializer writes a fresh file.
                if ( File.Exists( configPath ) )
                {
                    File.Delete( configPath );
                }

                var ser = new YAXSerializer(typeof(T),
                    YAXExceptionHandlingPolicies.DoNotThrow,
                    YAXExceptionTypes.Ignore,
                    YAXSerializationOptions.DontSerializeNullObjects);
                ser.SerializeToFile( Settings, configPath );
                // IsNew clears only when the write path completes; IsLoaded is left as Load set
                // it.
                IsNew = false;
                ReportMessage( "Succesfully saved config file to " + configPath );
                return true;
            }
            catch ( Exception ex )
            {
                ReportMessage( "Error saving config file to " + ex.Message, LogLevel.Warn );
                return false;
            }
        }

        /// <summary>
        /// Names the controller as sender and defaults to Info level; nothing is raised when there
        /// are no subscribers.
        /// </summary>
        private void ReportMessage( string msg, LogLevel level = LogLevel.Info )
        {
            ReportMessage( this, msg, level );
        }

        private void ReportMessage( object sender, string msg, LogLevel level = LogLevel.Info )
        {
            if ( OnReportMessage != null )
            {
                OnReportMessage( sender, new OnTextMessageEventArgs( msg, level, false ) );
            }
        }
    }
}
