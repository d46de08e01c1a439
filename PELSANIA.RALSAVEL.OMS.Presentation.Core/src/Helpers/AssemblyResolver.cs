/*
 * Loads assemblies the runtime cannot find by looking for a matching .dll beside the assembly
 * holding this code, and can report resolve and load events. The static constructor attaches both
 * handlers to the current AppDomain. Callers invoke Init only to make that constructor run before
 * a resolution is needed. Diagnostic output depends on the shared _testOutputType flags.
 */
namespace PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers
{
	using System;
	using System.IO;
	using System.Reflection;

	internal static class AssemblyResolver
	{
		/// <summary>
		/// Flags enum, so All is File | Console (3), and each target is tested with a bitwise AND.
		/// </summary>
		[Flags]
		private enum TestOutputType { None = 0, File = 1, Console = 2, All = File | Console }
		/// <summary>
		/// With None, both handlers skip building and writing messages entirely.
		/// </summary>
		private static AssemblyResolver.TestOutputType _testOutputType = AssemblyResolver.TestOutputType.None;
		private static readonly string _testOutputName = "PELSANIA.RALSAVEL.OMS.Presentation.Core.Helpers.AssemblyResolver";

		static AssemblyResolver()
		{
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(CurrentDomain_AssemblyResolve);
			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);
		}

		/// <summary>
		/// Has no body; the first call still runs the static constructor, which registers the
		/// handlers.
		/// </summary>
		public static void Init()
		{
		}

		private static string GetAssemblyFileNameWithoutExtension(string assemblyFullName)
		{
			string result = null;
			if (!string.IsNullOrEmpty(assemblyFullName))
			{
				int commaIndex = assemblyFullName.IndexOf(',');
				result = commaIndex > -1 ? (commaIndex > 0 ? assemblyFullName.Substring(0, commaIndex) : "") : assemblyFullName;
			}
			return result;
		}

		/// <summary>
		/// The file is opened in append mode and closed again for every message.
		/// </summary>
		private static void AppendTestMessage(string testMessage)
		{
			if ((_testOutputType & AssemblyResolver.TestOutputType.Console) == AssemblyResolver.TestOutputType.Console)
			{
				Console.WriteLine(testMessage);
			}
			if ((_testOutputType & AssemblyResolver.TestOutputType.File) == AssemblyResolver.TestOutputType.File)
			{
				using (StreamWriter sw = new StreamWriter(string.Format(@"C:\{0}.txt", AssemblyResolver._testOutputName), true))
				{
					sw.WriteLine(testMessage);
				}
			}
		}

		/// <summary>
		/// Returning null lets the runtime carry on with its normal failure; any exception is
		/// caught and also becomes null, so the handler never throws.
		/// </summary>
		private static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			try
			{
				Assembly thisAssembly = Assembly.GetExecutingAssembly();
				string thisAssemblyDirectoryPath = Path.GetDirectoryName(thisAssembly.Location);

				string assemblyToResolveFilePath = null;
				string assemblyToResolveFileNameWithoutExtension = GetAssemblyFileNameWithoutExtension(args.Name);
				if (!string.IsNullOrEmpty(assemblyToResolveFileNameWithoutExtension))
				{
					string assemblyToResolveFileName = assemblyToResolveFileNameWithoutExtension + ".dll";
					assemblyToResolveFilePath = Path.Combine(thisAssemblyDirectoryPath, assemblyToResolveFileName);
				}
				// LoadFrom runs only for a non-empty path to a file that exists; otherwise the
				// result stays null.
				Assembly assemblyToResolve = !string.IsNullOrEmpty(assemblyToResolveFilePath) && File.Exists(assemblyToResolveFilePath) ? Assembly.LoadFrom(assemblyToResolveFilePath) : null;

				if (_testOutputType != AssemblyResolver.TestOutputType.None)
				{
					// The referenced-assembly check only feeds the diagnostic message and does not
					// change what is returned.
					AssemblyName[] referencedAssemblies = thisAssembly.GetReferencedAssemblies();

					bool isReferencedAssembly = false;
					{
						foreach (AssemblyName referencedAssembly in referencedAssemblies)
						{
							if (assemblyToResolveFileNameWithoutExtension == GetAssemblyFileNameWithoutExtension(referencedAssembly.FullName))
							{
								isReferencedAssembly = true;
								break;
							}
						}
					}
					string testMessage = string.Format("DEBUGGING.* - {0} - CurrentDomain_AssemblyResolve - args.Name: \"{1}\" - assemblyToResolveFilePath: \"{2}\" - isReferencedAssembly: \"{3}\" - found: \"{4}\"", _testOutputName, args.Name, assemblyToResolveFilePath, isReferencedAssembly, assemblyToResolve != null);
					AppendTestMessage(testMessage);
				}

				return assemblyToResolve;
			}
			catch (Exception ex)
			{
				if (_testOutputType != AssemblyResolver.TestOutputType.None)
				{
					string testMessage = string.Format("DEBUGGING.* - {0} - CurrentDomain_AssemblyResolve - args.Name: \"{1}\" - Exception: {2}", _testOutputName, args.Name, ex);
					AppendTestMessage(testMessage);
				}
				return null;
			}
		}

		/// <summary>
		/// Reports every assembly loaded into the domain, whether or not the resolve handler
		/// supplied it.
		/// </summary>
		private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{
			if (_testOutputType != AssemblyResolver.TestOutputType.None)
			{
				string testMessage = string.Format("DEBUGGING.* - {0} - CurrentDomain_AssemblyLoad - args.LoadedAssembly.FullName: \"{1}\"", _testOutputName, args.LoadedAssembly.FullName);
				AppendTestMessage(testMessage);
			}
		}
	}
}
