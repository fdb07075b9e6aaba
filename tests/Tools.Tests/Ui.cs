using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace Tools.Tests
{
	/// <summary>Reaches a form's private controls and raises their events, as a user's clicks and keys would.</summary>
	static class Ui
	{
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		public static T Field<T>(object o, string name)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null)
					return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		public static void Click(object form, string button) => Field<Button>(form, button).PerformClick();

		public static void Key(Control c, Keys key, string handler = "OnKeyDown") =>
			typeof(Control).GetMethod(handler, Any).Invoke(c, new object[] { new KeyEventArgs(key) });

		/// <summary>Drops files onto a control, as dragging them from a file manager would.</summary>
		public static void Drop(Control c, params string[] files) =>
			typeof(Control).GetMethod("OnDragDrop", Any).Invoke(c, new object[] {
				new DragEventArgs(new DataObject(DataFormats.FileDrop, files), 0, 0, 0, DragDropEffects.All, DragDropEffects.All) });

		public static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "tools-tests-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}
	}

	/// <summary>
	/// Answers the modal windows a job opens (message boxes, file dialogs, pickers) one after another from a
	/// WinForms timer, which ticks inside their modal loops. An unexpected window is closed and fails the test.
	/// </summary>
	sealed class Dialogs : IDisposable
	{
		readonly Queue<Action<Form>> answers;
		readonly HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
		readonly Timer timer = new Timer { Interval = 50 };
		public readonly List<string> Messages = new List<string>();
		Exception error;

		/// <summary>
		/// The folder Mono's file dialog lists: an empty one. In a folder with pictures the dialog's thumbnail thread
		/// holds a lock while it waits on the UI thread, and pressing Open then waits on that lock for good.
		/// </summary>
		static readonly string emptyFolder = Ui.TempDir();

		/// <summary>Points the folder that Mono's next file dialog lists (its remembered LastFolder) at the empty one.</summary>
		static void ListEmptyFolder() =>
			typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("SetValue")
				.Invoke(null, new object[] { "FileDialog", "LastFolder", emptyFolder });

		public Dialogs(params Action<Form>[] answers)
		{
			ListEmptyFolder();
			this.answers = new Queue<Action<Form>>(answers);
			timer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && !seen.Contains(x));
				if (f == null)
					return;
				seen.Add(f);
				if (f.GetType().Name == "MessageBoxForm")
					Messages.Add(Ui.Field<string>(f, "msgbox_text"));
				try
				{
					if (this.answers.Count == 0)
						throw new InvalidOperationException("Unexpected window: " + f.Text);
					this.answers.Dequeue()(f);
				}
				catch (Exception ex)
				{
					error = error ?? ex;
					f.Close();
					// A form that refuses to close would hold the test in its modal loop.
					if (f.Visible)
						f.Dispose();
				}
			};
			timer.Start();
		}

		/// <summary>Closes a message box (its text is kept in Messages).</summary>
		public static readonly Action<Form> Ok = f => f.Close();

		/// <summary>Types a path into Mono's file dialog and presses Open/Save.</summary>
		public static Action<Form> File(string path) => f =>
		{
			object dialog = Ui.Field<CommonDialog>(f, "owner");
			Ui.Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
			Ui.Field<Button>(dialog, "openSaveButton").PerformClick();
			ListEmptyFolder();
		};

		/// <summary>Answers Yes in a message box.</summary>
		public static readonly Action<Form> Yes = f => f.DialogResult = DialogResult.Yes;

		/// <summary>Picks a folder in Mono's folder dialog.</summary>
		public static Action<Form> Folder(string path) => f =>
		{
			Ui.Field<FolderBrowserDialog>(f, "owner").SelectedPath = path;
			f.DialogResult = DialogResult.OK;
		};

		public void Dispose()
		{
			timer.Dispose();
			Assert.Null(error);
			Assert.Empty(answers);
		}
	}
}
