/*
 * Wraps a Unity container and a MEF composition container that share one aggregate catalog.
 * Initialise must run before any other member. It fills the catalog from this assembly and from
 * plugin DLLs in a Plugins folder beside it, registers the catalog with Unity, registers this
 * wrapper as IEnterpriseContainer and then builds the composition container. Resolve and Register
 * calls go straight to Unity, while ComposeParts and ExportsOfType use the composition container.
 * Failures are reported through OnReportMessage, not thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using System.Reflection;
using MefContrib.Integration.Unity;
using Witness.Framework.Common.Interfaces;
using Witness.Framework.Interfaces;
using Microsoft.Practices.Unity;
using Witness.Framework.Interfaces.EventArgs;

namespace Witness.Framework.Common.Enterprise
{
	public class EnterpriseContainer : IEnterpriseContainer
	{
		/// <summary>
		/// Null until Initialise runs, so a Resolve or Register call before then throws
		/// NullReferenceException.
		/// </summary>
		private IUnityContainer _unity;
	    public event EventHandler<OnTextMessageEventArgs> OnReportMessage;

		#region IEnterpriseContainer Members

		public T Resolve<T>(string name)
		{
			return _unity.Resolve<T>(name);
		}

		public T Resolve<T>()
		{
			return _unity.Resolve<T>();
		}

		public void RegisterType<TFrom, TTo>() where TTo : TFrom
		{
			_unity.RegisterType<TFrom, TTo>();
		}

		public void RegisterType<T>()
		{
			_unity.RegisterType<T>();
		}

		public void RegisterInstance<T>(string name, T instance)
		{
			_unity.RegisterInstance(name, instance);
		}

		public void RegisterInstance<T>(T instance)
		{
			_unity.RegisterInstance(instance);
		}

		private CompositionContainer CompositionContainer { get; set; }

		public void ComposeParts(params object[] objectToCompose)
		{
			CompositionContainer.ComposeParts(objectToCompose);
		}

		/// <summary>
		/// Flattens the export definitions of every catalog part and keeps those whose
		/// ExportTypeIdentity metadata string equals typeToCheck.ToString(), yielding their
		/// contract names. The query is deferred, so the catalog is read only when the result is
		/// enumerated.
		/// </summary>
		public IEnumerable<string> ExportsOfType(Type typeToCheck)
		{

			return CompositionContainer.Catalog.Parts.SelectMany(p => p.ExportDefinitions).Where
				(ed => ed.Metadata["ExportTypeIdentity"].ToString() == typeToCheck.ToString()).Select(ed => ed.ContractName);
		}

		public void Initialise(string pluginPattern = @"Witness.Plugin.*.dll")
		{
			try
			{
				// Drops any earlier container, so calling Initialise again starts from a fresh
				// Unity container without earlier registrations.
				_unity = null;

				var agrCatalog = new AggregateCatalog();
				agrCatalog.Catalogs.Add(new AssemblyCatalog(Assembly.GetExecutingAssembly()));

				_unity = new UnityContainer();
				_unity.RegisterCatalog(agrCatalog, false);

				RegisterInstance(this as IEnterpriseContainer);

                var pluginFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\Plugins";
                // A missing Plugins folder is only reported, and initialisation continues with
                // this assembly's parts alone.
                if (!Directory.Exists(pluginFolder))
				{
					ReportMessage($"Could not find plugin folder. Expected location {pluginFolder}", Witness.Framework.Interfaces.Enums.LogLevel.Error);
				}
				else
				{
					agrCatalog.Catalogs.Add(new DirectoryCatalog(pluginFolder, pluginPattern));
				}

				CompositionContainer = new CompositionContainer(agrCatalog);
			}
			catch (Exception ex)
			{
				// Every exception ends here and is reported, not rethrown. For a type-load
				// failure, each loader exception becomes its own message.
				var reflectionTypeLoadException = ex as ReflectionTypeLoadException;
				if (reflectionTypeLoadException != null)
				{
					var loadErrors = reflectionTypeLoadException.LoaderExceptions.Select(loadEx => "Loader Exception: " + loadEx.Message).ToArray();
					foreach (var error in loadErrors)
					{
						ReportMessage(error, Witness.Framework.Interfaces.Enums.LogLevel.Error);
					}
				}
				else
				{
					var error = "Error in SetupMefAndUnity: " + ex.Message;
					ReportMessage(error, Witness.Framework.Interfaces.Enums.LogLevel.Error);
				}
			}
		}

		#endregion

		/// <summary>
		/// Raises the event only when a handler is attached, so messages from Initialise are lost
		/// unless handlers were subscribed beforehand.
		/// </summary>
		private void ReportMessage(string msg, Witness.Framework.Interfaces.Enums.LogLevel level = Witness.Framework.Interfaces.Enums.LogLevel.Info)
		{
			if (OnReportMessage != null)
			{
				OnReportMessage(this, new OnTextMessageEventArgs(msg, level));
			}
		}
	}
}
