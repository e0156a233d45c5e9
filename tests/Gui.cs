/*
 * Helpers shared by the GUI tests. Start rewrites App.Config beside the test exe with the given
 * settings and then shows the main window. Stop closes the window's log manager, disposes the
 * window and deletes the config. Get, Set and Call reach private members by name. Parallel runs
 * are turned off because every test shares one config path and the static
 * viConfigHandler.ConfigurationPath.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using etc.common;
using etc.debug;
using etc.validation;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace validatorgui.tests
{
	/// <summary>
	/// Starts the main window as Main does, with App.Config beside the running exe holding the
	/// given settings, and reaches its private members.
	/// </summary>
	static class Gui
	{
		public static string ConfigPath
		{
			get { return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "App.Config"); }
		}

		public static frmValidatorGUI Start(string file, params string[] settings)
		{
			// Deleting the file first means each start sees only the settings passed to it.
			File.Delete(ConfigPath);
			viConfigHandler.ConfigurationPath = ConfigPath;
			// Settings come in key, value pairs. An odd count throws IndexOutOfRangeException at
			// settings[i+1].
			for( int i=0; i < settings.Length; i += 2 )
				viConfigHandler.WriteString(settings[i], settings[i+1]);
			frmValidatorGUI form = new frmValidatorGUI(file);
			form.Show();
			// DoEvents handles the messages that Show queued before the test reads the form.
			Application.DoEvents();
			return form;
		}

		public static void Stop(Form form)
		{
			// The log manager is closed only while the form is undisposed, since an Exit command
			// may already have disposed it.
			if( form is frmValidatorGUI && !form.IsDisposed )
				((viLogManager)Get(form, "m_logManager")).Close();
			form.Dispose();
			File.Delete(ConfigPath);
		}

		public static object Get(object obj, string name)
		{
			return obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(obj);
		}

		public static void Set(object obj, string name, object value)
		{
			obj.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(obj, value);
		}

		/// <summary>
		/// Matches a method by name and argument count only; argument types are not compared. An
		/// exception thrown inside the method arrives wrapped in TargetInvocationException.
		/// </summary>
		public static object Call(object obj, string name, params object[] args)
		{
			foreach( MethodInfo method in obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) )
			{
				if( method.Name == name && method.GetParameters().Length == args.Length )
					return method.Invoke(obj, args);
			}
			throw new MissingMethodException(name);
		}

		/// <summary>
		/// Searches depth first and returns the first T in control order. A null match accepts any
		/// T.
		/// </summary>
		public static T Find<T>(Control parent, Predicate<T> match) where T : Control
		{
			foreach( Control child in parent.Controls )
			{
				T found = child as T;
				if( found != null && (match == null || match(found)) )
					return found;
				found = Find<T>(child, match);
				if( found != null )
					return found;
			}
			return null;
		}

		public static TreeNode Select(frmValidatorGUI form, TreeNode node)
		{
			((TreeView)Get(form, "treeSchema")).SelectedNode = node;
			return node;
		}

		public static TreeNode Root(frmValidatorGUI form)
		{
			return ((TreeView)Get(form, "treeSchema")).Nodes[0];
		}

		public static string Labels(TreeNode node)
		{
			string labels = "";
			foreach( TreeNode child in node.Nodes )
				labels += child.Text + ",";
			return labels;
		}

		/// <summary>
		/// A schema file: message M with segments A (elements A01, A02) and B.
		/// </summary>
		public static string SchemaFile()
		{
			// One segment object and one element object are reused and renamed between adds. This
			// relies on AddInto storing copies, as ModelTests checks. The GUID keeps each call's
			// file apart.
			viDefinitions defs = new viDefinitions();
			defs.Message.Name = "M";
			viSegmentDef segm = new viSegmentDef();
			segm.Tag = segm.Name = "A";
			viObjectDef a = defs.AddInto(defs.Message, segm);
			segm.Tag = segm.Name = "B";
			defs.AddInto(defs.Message, segm);
			viElementDef elem = new viElementDef();
			elem.Name = "A01";
			defs.AddInto(a, elem);
			elem.Name = "A02";
			defs.AddInto(a, elem);
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xva");
			viDefinitionsFile.Save(file, defs);
			return file;
		}
	}
}
