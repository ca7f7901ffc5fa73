using System.Windows.Forms;
using Microsoft.Win32;

namespace Common.Misc
{
    /// <summary>
    /// A key in the current user's registry. A plain name is a key under the program's own key,
    /// Software\[product name]; a name starting with Software\ is that path itself.
    /// </summary>
    public class Reg
    {
        private string _keyName;

        public Reg(string name)
        {
            _keyName = name.StartsWith(@"Software\") ? name : SubKey(name);
        }

        /// <summary>
        /// The path of a key under the program's own key, as Persist takes it.
        /// </summary>
        public static string SubKey(string name)
        {
            return @"Software\" + Application.ProductName + @"\" + name;
        }

        public string GetString(string name, string defValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(_keyName))
            {
                object value = (key == null) ? null : key.GetValue(name);
                return (value == null) ? defValue : value.ToString();
            }
        }

        private void SetString(string name, string value)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(_keyName))
            {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Puts the form where it was last saved; a form never saved keeps its place.
        /// </summary>
        public void LoadForm(Form form)
        {
            string bounds = GetString("Bounds", null);
            if (bounds == null)
            {
                return;
            }
            string[] parts = bounds.Split(',');
            form.StartPosition = FormStartPosition.Manual;
            form.SetBounds(Util.ToInt(parts[0]), Util.ToInt(parts[1]), Util.ToInt(parts[2]), Util.ToInt(parts[3]));
        }

        public void SaveForm(Form form)
        {
            SetString("Bounds", string.Format("{0},{1},{2},{3}", form.Left, form.Top, form.Width, form.Height));
        }
    }
}
