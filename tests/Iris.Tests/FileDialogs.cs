using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Iris.Tests
{
    /// <summary>
    /// Picks a file in Mono's file dialog (shown by the camera and picture picker stand-ins and IrisMobileSync). It makes
    /// picture thumbnails on a thread that holds their lock while it calls the dialog's thread, and Open stops
    /// that thread under the same lock, so Open clicked while a thumbnail is on its way deadlocks. A step is
    /// ready once that lock is free; it keeps the lock (re-entrant on the dialog's thread) until Open is clicked.
    /// </summary>
    internal static class FileDialogs
    {
        /// <summary>
        /// Makes $HOME/Desktop, where the dialog opens; without it, it opens in the current folder, whose pictures
        /// it makes thumbnails of.
        /// </summary>
        public static void MakeDesktop()
        {
            System.IO.Directory.CreateDirectory(System.Environment.GetFolderPath(System.Environment.SpecialFolder.DesktopDirectory,
                System.Environment.SpecialFolderOption.DoNotVerify));
        }

        public static bool Ready(Form form)
        {
            return form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm" && Monitor.TryEnter(Gate(form));
        }

        public static void Pick(Form form, string file)
        {
            object gate = Gate(form);
            try
            {
                object dialog = Member(form, "owner");
                ((ComboBox)Member(dialog, "fileNameComboBox")).Text = file;
                ((Button)Member(dialog, "openSaveButton")).PerformClick();
            }
            finally
            {
                Monitor.Exit(gate);
            }
        }

        private static object Gate(Form form)
        {
            object view = Member(Member(form, "owner"), "mwfFileView");
            object thumbnails = Member(view, "thumbCreator");
            return thumbnails == null ? view : Member(thumbnails, "lockobject");
        }

        private static object Member(object o, string name)
        {
            for (System.Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo field = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return field.GetValue(o);
            }
            throw new System.MissingFieldException(o.GetType().Name, name);
        }
    }
}
