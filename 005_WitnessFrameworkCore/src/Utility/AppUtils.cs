/*
 * Loads resources embedded in assemblies and returns them as streams, images, Base64 text or XML.
 * It also checks strings against e-mail and IPv4 address patterns. Every resource overload
 * resolves an assembly name and hands off to the name-based GetEmbeddedFile.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Text.RegularExpressions;

namespace Witness.Framework.Core.Utility
{
	/// <summary>
	/// Thrown when the assembly loads but holds no manifest resource with the requested name.
	/// </summary>
	public class ResourceNotFoundException : Exception
	{
		public string ResourceName { get; private set; }
		public string AssemblyName { get; private set; }

		public ResourceNotFoundException(string resourceName, string assemblyName)
		{
			ResourceName = resourceName;
			AssemblyName = assemblyName;
		}

		public string Message
		{
			get { return string.Format("Could not locate embedded resource \"{0}\" in assembly \"{1}\".", ResourceName, AssemblyName); }
		}
	}

	public sealed class AppUtils
	{
		/// <summary>
		/// Uses the entry assembly's simple name, so the resource must live in the executable's own
		/// assembly.
		/// </summary>
		public static Stream GetEmbeddedFile(string resName)
		{
			return AppUtils.GetEmbeddedFile(Assembly.GetEntryAssembly().GetName().Name, resName);
		}

		public static Stream GetEmbeddedFile(string assemblyName, string resName)
		{
			Stream ret;

			// A failure to load the assembly is rethrown as a plain Exception whose message is
			// prefixed with the assembly name. The missing-resource check sits after this block,
			// so its exception is not rewrapped.
			try
			{
				var n = Assembly.Load(assemblyName);
				ret = n.GetManifestResourceStream(resName);
			}
			catch (Exception x)
			{
				throw new Exception(assemblyName + ": " + x.Message);
			}

			if (ret == null)
			{
				throw new ResourceNotFoundException(resName, assemblyName);
			}

			return ret;
		}

		public static Stream GetEmbeddedFile(Assembly assembly, string resName)
		{
			string name = assembly.GetName().Name;
			return AppUtils.GetEmbeddedFile(name, resName);
		}

		public static Stream GetEmbeddedFile(Type type, string resName)
		{
			string name = type.Assembly.GetName().Name;
			return AppUtils.GetEmbeddedFile(name, resName);
		}

		public static Image GetEmbeddedImage(Type type, string resName)
		{
			var s = GetEmbeddedFile(type, resName);
			var ret = Image.FromStream(s);
			return ret;
		}

		/// <summary>
		/// The image is decoded and saved again in the given format, so the Base64 text reflects
		/// that format rather than the stored bytes.
		/// </summary>
		public static string GetEmbeddedImageBase64(Type type, string resName, ImageFormat format)
		{
			var img = GetEmbeddedImage(type, resName);
			var ms = new MemoryStream();			
			img.Save(ms, format);
			var ret = Convert.ToBase64String(ms.ToArray());
			ms.Close();
			return ret;
		}

		public static XmlDocument GetEmbeddedXml(Type type, string resName)
		{
			var s = GetEmbeddedFile(type, resName);
			var r = new XmlTextReader(s);
			var ret = new XmlDocument();
			ret.Load(r);
			return ret;
		}

		public static bool IsEmail(string email)
		{
			var sem = "^([a-zA-Z0-9_\\-\\.]+)@((\\[[0-9]{1,3}\\.[0-9]{1,3}\\.[0-9]{1,3}\\.)|(([a-zA-Z0-9\\-]+\\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\\]?)$";
			var re = new Regex(sem);
			return re.IsMatch(email);
		}

		public static bool IsUrl(string url)
		{
			if (url.ToLower().Trim() == "localhost") url = "127.0.0.1";
			var sem ="^\\b(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\\b";
			var re = new Regex(sem);
			return re.IsMatch(url);
		}
	}
}
