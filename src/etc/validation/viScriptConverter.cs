using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;

namespace etc.validation
{
	/// <summary>
	/// Compiles the schema's scripts and runs them by name.
	/// </summary>
	public class viScriptConverter
	{
		private static ArrayList m_arrScripts = null;
		private static Hashtable m_htMethods = null;
		private static string m_strError = null;

		/// <summary>
		/// The scripts (viScript) to run. Assigning it, even the same list again, drops what
		/// was compiled: the next Check compiles them anew.
		/// </summary>
		public static ArrayList Scripts
		{
			get { return m_arrScripts; }
			set
			{
				m_arrScripts = value;
				m_htMethods = null;
				m_strError = null;
			}
		}

		/// <summary>
		/// Runs the named script on value: its error message, or null or "" when the value
		/// passes. Throws with a message naming the script when it does not compile or when no
		/// script has that name.
		/// </summary>
		public static string Check(string name, string value)
		{
			if( m_htMethods == null && m_strError == null )
				Compile();
			if( m_strError != null )
				throw new Exception(m_strError);

			MethodInfo method = (MethodInfo)m_htMethods[name];
			if( method == null )
				throw new Exception("There is no script named " + name + ".");
			try
			{
				return (string)method.Invoke(null, new object[] { value });
			}
			catch( TargetInvocationException exp )
			{
				throw new Exception("Script " + name + " failed: " + exp.InnerException.Message, exp.InnerException);
			}
		}

		/// <summary>
		/// Compiles every script as a static method of one class, and keeps the methods by name
		/// in m_htMethods, or the first error in m_strError.
		/// </summary>
		private static void Compile()
		{
			Hashtable methods = new Hashtable();
			ArrayList scripts = m_arrScripts != null ? m_arrScripts : new ArrayList();
			if( scripts.Count == 0 )
			{
				m_htMethods = methods;
				return;
			}

			// Each script's lines start at its method's name: an error on the line before (a
			// brace too many or too few) belongs to the script above.
			CSharpCodeProvider provider = new CSharpCodeProvider();
			StringBuilder source = new StringBuilder("using System;\npublic static class viScriptMethods\n{\n");
			int line = 5;
			int[] starts = new int[scripts.Count];
			for( int i=0; i < scripts.Count; i++ )
			{
				viScript script = (viScript)scripts[i];
				if( !provider.IsValidIdentifier(script.Name) )
				{
					m_strError = "The script " + script.Name + " does not compile: its name is not a valid identifier.";
					return;
				}
				string code = (script.Code == null ? "" : script.Code).Replace("\r\n", "\n").Replace('\r', '\n');
				starts[i] = line;
				source.Append("public static string\n" + script.Name + "(string value)\n{\n" + code + "\n}\n");
				line += 4 + code.Split('\n').Length;
			}
			source.Append("}\n");

			CompilerParameters parameters = new CompilerParameters(new string[] { "System.dll" });
			parameters.GenerateInMemory = true;
			parameters.GenerateExecutable = false;
			CompilerResults results = provider.CompileAssemblyFromSource(parameters, source.ToString());
			foreach( CompilerError error in results.Errors )
			{
				if( error.IsWarning )
					continue;
				int index = scripts.Count - 1;
				while( index > 0 && starts[index] > error.Line )
					index--;
				m_strError = "The script " + ((viScript)scripts[index]).Name + " does not compile: " + error.ErrorText;
				return;
			}

			Type type = results.CompiledAssembly.GetType("viScriptMethods");
			foreach( viScript script in scripts )
				methods[script.Name] = type.GetMethod(script.Name);
			m_htMethods = methods;
		}
	}
}
