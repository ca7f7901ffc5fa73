/*
 * Static helpers for a WinForms desktop program: lenient text-to-value conversion, font and colour
 * parsing, calendar arithmetic, delimited-list set operations, file and dialog helpers, process
 * launching, e-mail and a few Win32 calls. Most public methods come as overload chains in which
 * the shorter overloads fill in defaults and call one worker overload. Many workers catch every
 * exception and return a fallback value such as a caller default, null or DateTime.MinValue, so
 * failures often show up as that value rather than as an exception. FontToString and
 * FontFromString share one "name;size;style" text format, and the ToFont overloads read it. The
 * only static state is _lastTraceTime, which each Trace call updates, and _designMode behind the
 * DesignMode property.
 */
namespace Common.Misc
{
	using System;
	using System.IO;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Text;
	using System.Globalization;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
	using System.Reflection;
    using System.ComponentModel;
	using System.Diagnostics;
	using System.Collections.Generic;
    using System.Net.Mail;
    using System.Net;

    public static class Util
    {
        /// <summary>
        /// These Win32 imports are public so callers can use them directly; GetDeviceCaps has no
        /// access modifier, so it is private and is called here only by GetPrintPageHardMargins.
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Auto)]
        public static extern bool MessageBeep(int soundType);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern short GetAsyncKeyState(int vKey);

        [DllImport("gdi32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern int GetDeviceCaps(IntPtr hDC, int nIndex);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr handle, uint message, int wParam, int lParam);

        [DllImport("user32.dll")]
        public static extern long ShowCaret(IntPtr hwnd);
        [DllImport("user32.dll")]
        public static extern long HideCaret(IntPtr hwnd);

        /// <summary>
        /// Holds the time of the previous Trace call so each entry can show the seconds elapsed
        /// since then; the first call measures from when the class was initialized.
        /// </summary>
        private static DateTime _lastTraceTime = DateTime.Now;

		public static void Trace(params object[] args)
		{
			DateTime thisTime = DateTime.Now;
			TimeSpan ts = thisTime - _lastTraceTime;
			StringBuilder sb = new StringBuilder();
			// The header holds the wall-clock time to ten-thousandths of a second, then the
			// elapsed seconds in parentheses, for example "14:05:09.1234 (0.250)".
			sb.AppendFormat("{0:HH:mm:ss.ffff} ({1:0.000})", thisTime, ts.TotalSeconds);
			foreach (object arg in args)
			{
				// The header has already been written, so sb is never empty here and every
				// argument, including the first, is preceded by ", ": Trace("a", 5) yields "...
				// (0.250), a, 5".
				if (sb.Length > 0) sb.Append(", ");
				sb.Append(arg);
			}
			// The timestamp is stored only after the line is built, so the next call measures its
			// interval from the start of this call.
			_lastTraceTime = thisTime;
		}

        public static void TraceFormat(string format, params object[] args)
        {
            // string.Format runs first and its result goes to Trace as a single argument; a
            // placeholder index beyond args throws FormatException here.
            Trace(string.Format(format, args));
        }

		public static void TraceEx(string message)
		{
			if (Debugger.IsAttached)
			{
				// Frame 0 is TraceEx itself and frame 1 is its caller, so the line names the
				// caller's source file and line in the form "file(line) : message". Without debug
				// symbols GetFileName returns null and the line number is 0.
				StackTrace t = new StackTrace(true);
				StackFrame f = t.GetFrame(1);
				if (f != null)
				{
					string s = string.Format("{0}({1}) : {2}", f.GetFileName(), f.GetFileLineNumber(), message);
					System.Diagnostics.Trace.WriteLine(s);
				}
			}
		}
        
        public static void Dump(params object[] args)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object arg in args)
            {
                // Unlike Trace there is no header, so the first argument gets no leading
                // separator.
                if (sb.Length > 0) sb.Append(", ");
                sb.Append(arg);
            }
        }

        public static void DumpFormat(string format, params object[] args)
        {
            Dump(string.Format(format, args));
        }

        public static void DumpMatch(Match m)
        {
            StringBuilder sb = new StringBuilder();
            // Group 0 is the whole match and is skipped; each captured group is written as
            // "index:value, ", with a trailing separator after the last one.
            for (int i = 1; i < m.Groups.Count; i++)
            {
                sb.AppendFormat("{0}:{1}, ", i, m.Groups[i].Value);
            }
        }

        public static void DumpMatch(Regex r, Match m)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 1; i < m.Groups.Count; i++)
            {
                // GroupNameFromNumber returns the number itself as text for unnamed groups, so an
                // unnamed group 2 appears as "2:2:value, ".
                sb.AppendFormat("{0}:{1}:{2}, ", i, r.GroupNameFromNumber(i), m.Groups[i].Value);
            }
        }

		public static double ToDouble(object obj)
		{
			// A null object becomes 0; anything else is converted via ToString and parsed with the
			// current culture.
			if (obj == null) return 0;
			return ToDouble(obj.ToString());
		}

		public static double ToDouble(string text)
		{
			return ToDouble(text, 0);
		}
		/// <summary>
		/// Accountancy-style text is accepted: "($1,234.50)" loses the "$", the parentheses set
		/// sign to -1, and double.Parse (whose default styles allow thousands separators under a
		/// culture that uses commas) reads 1234.5, giving -1234.5. Any exception, including the one
		/// raised by Replace on null text, yields defValue.
		/// </summary>
		public static double ToDouble(string text, double defValue)
		{
			try
			{
				text = text.Replace("$", "");
				int sign = 1;
				if (text.StartsWith("(") && text.EndsWith(")"))
				{
					text = text.Substring(1, text.Length-2);
					sign = -1;
				}
				return double.Parse(text)*sign;
			}
			catch {}
			return defValue;
        }

		public static decimal ToDecimal(object obj)
		{
			if (obj == null) return 0;
			return ToDecimal(obj.ToString());
		}

		public static decimal ToDecimal(string text)
		{
			return ToDecimal(text, 0);
		}
		public static decimal ToDecimal(string text, decimal defValue)
		{
			try
			{
				// Spaces are removed as well, so "( 12.5 )" becomes "(12.5)" and then -12.5;
				// decimal.Parse with its default number style rejects exponent notation, so "1e3"
				// yields defValue.
				text = text.Replace("$", "").Replace(" ", "");
				int sign = 1;
				if (text.StartsWith("(") && text.EndsWith(")"))
				{
					text = text.Substring(1, text.Length-2);
					sign = -1;
				}

				return decimal.Parse(text)*sign;
			}
			catch {}
			return defValue;
        }

		public static float ToFloat(string text)
		{
			return ToFloat(text, 0);
		}
		public static float ToFloat(string text, float defValue)
		{
			try
			{
				// No "$", parenthesis or space clean-up happens here; FontFromString relies on
				// this method to read the size field.
				return float.Parse(text);
			}
			catch {}
			return defValue;
		}

        public static int ToInt(object obj)
        {
            if (obj == null) return 0;
            return ToInt(obj.ToString());
        }

        public static int ToInt(string text)
		{
			return ToInt(text, 0);
        }
        public static int ToInt(string text, int defValue)
		{
			try
			{
				// Empty text returns the default before any clean-up, and null text throws on
				// Length, which the catch below turns into defValue.
				if (text.Length == 0) return defValue;
				text = text.Replace("$","").Replace(",","").Replace(" ", "");
				int sign = 1;
				if (text.StartsWith("(") && text.EndsWith(")"))
				{
					text = text.Substring(1, text.Length-2);
					sign = -1;
				}
				// The cast applies to the parsed double before the sign is applied, so fractions
				// are truncated toward zero first: "(3.7)" parses to 3.7, becomes 3, and the
				// result is -3. Parsing as double also lets "12.9" give 12 instead of failing.
				return (int) double.Parse(text)*sign;
			}
			catch {}
			return defValue;
        }

		public static bool ToBool(string text)
		{
			return ToBool(text, false);
		}
		public static bool ToBool(string text, bool defValue)
		{
			try
			{
				// bool.Parse accepts "true" or "false" in any letter case, with surrounding
				// whitespace.
				return bool.Parse(text);
			}
			catch
			{
				if (text != null && text.Length > 0)
				{
					// When strict parsing fails, only the first letter decides: "t" or "Tru" give
					// true and "f" gives false, while "yes" or "1" fall through to defValue.
					if (text.ToUpper().StartsWith("T")) return true;
					if (text.ToUpper().StartsWith("F")) return false;
				}
			}
			return defValue;
		}

		public static Color ToColor(string text)
		{
			return ToColor(text, Color.Empty);
		}
		public static Color ToColor(string text, Color defValue)
		{
			try
			{
				// Color.FromName does not reject unknown names; it returns a colour whose
				// IsKnownColor is false, so that check is what makes "Red" succeed while "#FF0000"
				// returns defValue.
				Color c = Color.FromName(text);
				if (c.IsKnownColor)
					return c;
			}
			catch {}
			return defValue;
		}

		public static Font ToFont(string name, string size, string style)
		{
			// Joins the parts into the same "name;size;style" text that FontFromString splits
			// apart.
			return ToFont(string.Format("{0};{1};{2}", name, size, style));
		}
		public static Font ToFont(string text)
		{
			return ToFont(text, null);
		}
		public static Font ToFont(string text, Font defValue)
		{
			try
			{
				// A null returned by FontFromString, for empty text or a wrong field count, is
				// passed back as is; defValue is used only when an exception is thrown, such as a
				// zero size.
				return Util.FontFromString(text);
			}
			catch {}
			return defValue;
		}

		public static object ToEnum(string text, object defValue)
		{
			try
			{
				// The enum type comes from defValue's runtime type, so defValue must be a non-null
				// enum value; a null defValue throws inside the try and null is returned.
				// Enum.Parse is case-sensitive here and also accepts numeric text and comma-joined
				// flag names such as "Bold, Italic".
				return Enum.Parse(defValue.GetType(), text);
			}
			catch {}
			return defValue;
		}		

		public static string ToStr(double value, string format, string stringForZero)
		{
			// The comparison is exact, so 0.0001 is still formatted with format rather than
			// replaced by stringForZero.
			if (value == 0)
				return stringForZero;
			return value.ToString(format);
		}

        public static string ToCurStr(double value)
        {
            // "0.00#" gives at least two and at most three decimals in the current culture: 5
            // becomes "5.00" and 1.2345 becomes "1.235".
            return value.ToString("0.00#");
        }
		public static string ToCurStr(double value, string stringForZero)
		{
			if (value == 0)
				return stringForZero;
            return value.ToString("0.00#");
        }

		public static string ToHtmlStr(string value)
		{
			// Null or empty text becomes the non-breaking-space entity; any other text is returned
			// unchanged, without HTML encoding.
			if (value == null || value.Length == 0)
				return "&nbsp;";
			return value;
		}

		public static bool IsNumber(string text)
		{
			// The pattern allows surrounding whitespace, an optional minus, digits and an optional
			// decimal point; both digit runs are optional, so the length check on the captured
			// group is what rejects blank text. Exponents, thousands separators and a leading plus
			// do not match. A null text throws ArgumentNullException from Regex.Match.
			Match m = Regex.Match(text, @"^\s*(?<number>-?\d*\.?\d*)\s*$");
			return (m.Success && m.Groups[1].Value.Length > 0);
		}

		public static string FontToString(Font font)
		{
			if (font == null) return null;
			// Style text for combined flags is comma-joined, so a 9.75pt bold italic Arial becomes
			// "Arial;9.75;Bold, Italic". The size uses the current culture's decimal separator,
			// and ToFloat reads it back with the same culture.
			return String.Format("{0};{1};{2}", font.Name, font.SizeInPoints, font.Style);
		}

		public static Font FontFromString(string font)
		{
			if (font == null || font.Length == 0) return null;
			string[] fields = font.Split(new Char[] {';'});
			// Exactly three fields are required; a font name containing ';' would add a field and
			// make the result null.
			if (fields.Length != 3) return null;
			string name = fields[0];
			// An unparseable size becomes 0 through ToFloat, and the Font constructor then throws
			// ArgumentException, which only ToFont catches. An unparseable style becomes Regular.
			float size = ToFloat(fields[1]);
			FontStyle style = (FontStyle)ToEnum(fields[2], FontStyle.Regular);
			return new Font(name, size, style);
		}

		/// <summary>
		/// Like the other SetFont helpers, this returns the original instance when nothing changes
		/// and a new Font otherwise, so a caller that disposes fonts must compare references before
		/// disposing the old one. The new Font is built from SizeInPoints and therefore keeps point
		/// units.
		/// </summary>
		public static Font SetFontName(Font f, string name)
		{
			if (f.FontFamily.Name == name)
				return f;
			return new Font(name, f.SizeInPoints, f.Style);
		}

        public static Font SetFontBold(Font f, string bold)
        {
            // Only "t" or "true", in any letter case, turn bold on; any other text, such as "yes",
            // turns it off. A null string throws NullReferenceException.
            switch (bold.ToLower())
            {
                case "t":
                case "true":
                    return SetFontBold(f, true);
            }
            return SetFontBold(f, false);
        }

        public static Font SetFontBold(Font f, bool bold)
		{
			if (f.Bold == bold)
				return f;
			// OR adds the Bold flag and AND with its complement removes it, so italic, underline
			// and strikeout flags carry over unchanged.
			return new Font(f.FontFamily, f.SizeInPoints, bold ? f.Style | FontStyle.Bold : f.Style & ~FontStyle.Bold);
		}

		public static Font SetFontItalic(Font f, bool italic)
		{
			if (f.Italic == italic)
				return f;
			return new Font(f.FontFamily, f.SizeInPoints, italic ? f.Style | FontStyle.Italic : f.Style & ~FontStyle.Italic);
		}

		public static Font SetFontUnderline(Font f, bool underline)
		{
			if (f.Underline == underline)
				return f;
			return new Font(f.FontFamily, f.SizeInPoints, underline ? f.Style | FontStyle.Underline : f.Style & ~FontStyle.Underline);
		}

		public static Font SetFontSize(Font f, string size)
		{
			if (size == null || size.Length == 0)
				return f;
			// A "key=value" form such as "size=12" is reduced to the text after the first '='.
			if (size.IndexOf("=") != -1)
				size = size.Substring(size.IndexOf("=")+1);
			if (size.StartsWith("+") || size.StartsWith("-"))
			{
				// A leading sign makes the value relative, two points per step: "+1" on a 10pt
				// font gives 12pt and "-2" gives 6pt. A step that drives the size to zero or below
				// makes the Font constructor throw.
				int step = int.Parse(size);
				float newSize = f.SizeInPoints + 2*step;
				return Util.SetFontSize(f, newSize);
			}
			
			// Absolute sizes must be whole numbers; int.Parse throws FormatException on "10.5" and
			// nothing here catches it.
			int sizeAsNumber = int.Parse(size);
			return Util.SetFontSize(f, sizeAsNumber);
		}

		public static Font SetFontSize(Font f, float size)
		{
			if (f.SizeInPoints == size)
				return f;
			return new Font(f.FontFamily, size, f.Style);
		}

		/// <summary>
		/// As an extension method, this inserts a space before every uppercase character except the
		/// first: "FirstName" becomes "First Name" and "HTMLPage" becomes "H T M L Page". Null and
		/// empty text are returned unchanged.
		/// </summary>
		public static string ProperSpace(this string text)
		{
			if (text == null || text.Length == 0)
				return text;
			string newText = text[0].ToString(); // first char
			for (int i = 1; i < text.Length; i++)
			{
				if (char.IsUpper(text, i))
					newText += ' ';
				newText += text[i];
			}
			return newText;
		}

		public static string AddHtmlBody(string title, string body)
		{
			StringBuilder buffer = new StringBuilder();
			buffer.Append("<html>\r\n");
			// Title and body are inserted as given, without encoding; the title element sits
			// directly under html, with no head element.
			buffer.AppendFormat("<title>{0}</title>\r\n", title);
			buffer.AppendFormat("<body>\r\n{0}</body>\r\n", body);
			buffer.Append("</html>");
			return buffer.ToString();
		}

		public static string AddHtmlTableContent(string text, int border)
		{
			return AddHtmlTableContent(text, border, null);
		}
		/// <summary>
		/// text is expected to hold row markup already; a non-empty header is placed before the
		/// table element, not inside it.
		/// </summary>
		public static string AddHtmlTableContent(string text, int border, string header)
		{
			StringBuilder buffer = new StringBuilder();
			if (header != null && header.Length > 0)
			{
				buffer.Append(header);
			}
			buffer.AppendFormat("<table border={0} cellspacing=0 cellpadding=2>\r\n", border);
			buffer.Append(text);
			buffer.Append("</table>\r\n");
			return buffer.ToString();
		}

		public static Process ShowInNotepad(string text)
		{
			return Util.ShowInNotepad(text, null);
		}
		public static Process ShowInNotepad(string text, string fileName)
		{
			if (fileName == null)
			{
				// Without a file name, a random name with a .txt extension in the temp folder is
				// used; this method does not delete the file afterwards.
				fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
			}
			Util.SaveToFile(fileName, text);
			// The file is opened through the shell, so the program used is whatever is associated
			// with the file's extension. SaveToFile errors propagate, while launch errors show a
			// message box and return null.
			return Util.StartProcess(fileName);
		}

		public static Process ShowInBrowser(string html)
		{
			return Util.ShowInBrowser(html, null);
		}
		public static Process ShowInBrowser(string html, string fileName)
		{
			if (fileName == null)
			{
				// Same flow as ShowInNotepad, but the .htm extension makes the shell open the file
				// with the program associated with HTML.
				fileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".htm");
			}
			Util.SaveToFile(fileName, html);
			return Util.StartProcess(fileName);
		}

		public static string ReadFromFile(string fileName)
		{
			// Any failure, such as a missing file or no access, returns null, so callers must
			// treat null as unreadable. StreamReader detects the encoding from a byte-order mark
			// and otherwise assumes UTF-8.
			try
			{
				StreamReader stream = new StreamReader(fileName);
				string text = stream.ReadToEnd();
				stream.Close();
				return text;
			}
			catch {}
			return null;
		}

		public static void SaveToFile(string fileName, string source)
		{
			// Overwrites an existing file and writes UTF-8 (StreamWriter's default). Exceptions
			// are not caught, so callers see I/O errors.
			StreamWriter writer = new StreamWriter(fileName);
			writer.Write(source);
			writer.Close();
		}

		public static string OpenFile(IWin32Window owner, string initialFile, string filter)
		{
			OpenFileDialog theDialog = new OpenFileDialog();
			// parse filename and path
			string path = initialFile;
			// initialFile is split at its last separator into the directory and the preset file
			// name; forward slashes are normalized first. A value with no separator becomes the
			// initial directory with no preset name, and a null initialFile throws.
			path = path.Replace("/", "\\");
			int index = path.LastIndexOf("\\");
			if (index != -1)
			{
				string filename = path.Substring(index+1);
				theDialog.FileName = filename;
				path = path.Substring(0, index);
			}
			theDialog.Title = "Select a file";
			theDialog.InitialDirectory = path;
			theDialog.Filter = filter;
			theDialog.FilterIndex = 1;
			// Only an existing single file can be chosen here. Cancel returns initialFile
			// unchanged, so the caller cannot tell a cancel from reselecting the same file.
			theDialog.CheckFileExists = true;
			theDialog.CheckPathExists = true;
			theDialog.Multiselect = false;
			theDialog.ValidateNames = false;
			theDialog.RestoreDirectory = true;
			theDialog.AddExtension = false;
			if (theDialog.ShowDialog(owner) == DialogResult.OK)
			{
				return theDialog.FileName;
			}
			else return initialFile;
		}

		public static string OpenFile(string initialFile)
		{
			OpenFileDialog theDialog = new OpenFileDialog();
			// parse filename and path
			string path = initialFile;
			path = path.Replace("/", "\\");
			int index = path.LastIndexOf("\\");
			if (index != -1)
			{
				string filename = path.Substring(index+1);
				theDialog.FileName = filename;
				path = path.Substring(0, index);
			}
			theDialog.Title = "Select a file";
			theDialog.InitialDirectory = path;
			theDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			theDialog.FilterIndex = 2;
			// Existence checks and name validation are turned off and several files may be
			// selected, so the typed text can name files that do not exist yet.
			theDialog.CheckFileExists = false;
			theDialog.CheckPathExists = true;
            theDialog.Multiselect = true;
			theDialog.ValidateNames = false;
			theDialog.RestoreDirectory = true;
			theDialog.AddExtension = false;

            bool retry = false;

            do
            {
                if (theDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        string[] fileNames = theDialog.FileNames;

                        if (fileNames.Length > 1)
                        {
                            for (int i = 1; i < fileNames.Length; i++)
                            {
                                // The first entry keeps its full path and the rest are cut to bare
                                // names, so picking a.txt and b.txt in X:\d gives
                                // "X:\d\a.txt;b.txt" after the join.
                                fileNames[i] = fileNames[i].Substring(fileNames[i].LastIndexOf("\\") + 1);
                            }
                        }
                        string result = String.Join(";", fileNames);

                        // '@' and '!' are mapped to '*' and '?' across the whole joined result,
                        // including the directory part, so a typed "@.log" comes back as "*.log".
                        result = result.Replace("@", "*");
                        result = result.Replace("!", "?");

                        return result;
                    }
                    catch (System.Exception e)
                    {
                        string message = string.Format("Due to a technical problem in .NET, wildcard * or ? are not allowed. To work around this limitation, use @ instead of *, and ! instead of ?.\n\nDo you want to retry?", e.Message);
                        // Yes sets retry and reopens the same dialog with its current state; No,
                        // or Cancel in the dialog, ends the loop and returns initialFile.
                        if (System.Windows.Forms.MessageBox.Show(message, "Invalid file name", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            retry = true;
                        }
                        else
                        {
                            retry = false;
                        }
                    }
                }
                else
                {
                    retry = false;
                }
            } while (retry);

            return initialFile;
        }
            
        /// <summary>
        /// Apart from the dialog title, this behaves the same as OpenFile(string), including the
        /// path join and the wildcard mapping, so a change to one should be matched in the other.
        /// </summary>
        public static string OpenFiles(string initialFile)
		{
			OpenFileDialog theDialog = new OpenFileDialog();
			// parse filename and path
			string path = initialFile;
			path = path.Replace("/", "\\");
			int index = path.LastIndexOf("\\");
			if (index != -1)
			{
				string filename = path.Substring(index+1);
				theDialog.FileName = filename;
				path = path.Substring(0, index);
			}
			theDialog.Title = "Select folder and files";
			theDialog.InitialDirectory = path;
			theDialog.Filter = "Text files (*.txt)|*.txt|All files (*.*)|*.*";
			theDialog.FilterIndex = 2;
			theDialog.CheckFileExists = false;
			theDialog.CheckPathExists = true;
            theDialog.Multiselect = true;
			theDialog.ValidateNames = false;
			theDialog.RestoreDirectory = true;
			theDialog.AddExtension = false;

            bool retry = false;

            do
            {
                if (theDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        string[] fileNames = theDialog.FileNames;

                        if (fileNames.Length > 1)
                        {

                            for (int i = 1; i < fileNames.Length; i++)
                            {
                                fileNames[i] = fileNames[i].Substring(fileNames[i].LastIndexOf("\\") + 1);
                            }
                        }
                        string result = String.Join(";", fileNames);

                        result = result.Replace("@", "*");
                        result = result.Replace("!", "?");

                        return result;
                    }
                    catch (System.Exception e)
                    {
                        string message = string.Format("Due to a technical problem in .NET, wildcard * or ? are not allowed. To work around this limitation, use @ instead of *, and ! instead of ?.\n\nDo you want to retry?", e.Message);
                        if (System.Windows.Forms.MessageBox.Show(message, "Invalid file name", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.Yes)
                        {
                            retry = true;
                        }
                        else
                        {
                            retry = false;
                        }
                    }
                }
                else
                {
                    retry = false;
                }
            } while (retry);

            return initialFile;
        }
		public static Process StartProcess(string fileName)
		{
			return Util.StartProcess(fileName, null, false);
		}
		public static Process StartProcess(string fileName, string argument, bool waitForExit)
		{
			try
			{
				Process p = new Process();
				// Shell execution lets fileName be a document or URL, which is opened by its
				// associated program; arguments may be null.
				p.StartInfo.UseShellExecute = true;
				p.StartInfo.FileName = fileName;
				p.StartInfo.Arguments = argument;
				p.Start();

				// Waiting blocks the calling thread until the started program exits, which on the
				// UI thread freezes the window meanwhile.
				if (waitForExit)
					p.WaitForExit();

				return p;
			}
			catch (Exception ex)
			{
				// On any failure the user sees a message box and null is returned, so callers must
				// check for null. On success the caller owns the returned Process.
				string message = string.Format("Cannot start up file {0}.\r\nMake sure file does exists.\r\n{1}",
					fileName, ex.Message);
				MessageBox.Show(message, "Can't start process");
			}
			return null;
		}

		public static string GetDBDate(DateTime time)
		{
			// DateTime.MinValue is the "no date" marker that ToDateTime returns on failure, so it
			// is written as an empty string; other values use the current culture's default date
			// and time format.
			if (time == DateTime.MinValue)
				return "";
            return string.Format("{0}", time);
        }

		public static DateTime ToDateTime(object obj)
		{
			// A null object becomes DateTime.MinValue; other values are parsed from their ToString
			// text with the en-US culture.
			if (obj == null) return DateTime.MinValue;
			return Util.ToDateTime(obj.ToString());
        }

		public static DateTime ToDateTime(string source)
		{
			return Util.ToDateTime(source, null, "en-US");
		}

		/// <summary>
		/// patterns:
		///		yyyy-MM-dd
		///		MM/dd/yyyy
		/// </summary>
		public static DateTime ToDateTime(string source, string pattern)
		{
			return Util.ToDateTime(source, pattern, "en-US");
		}

		/// <summary>
		/// Parse source into a DateTime object
		/// </summary>
		/// <param name="source">source string</param>
		/// <param name="pattern">date string pattern: "yyyy-MM-dd" or "MM/dd/yyyy"</param>
		/// <param name="culture">culture: en-us</param>
		/// <returns>DateTime object. If error, DateTime.MinValue is returned.</returns>
		public static DateTime ToDateTime(string source, string pattern, string culture)
		{
			try
			{
				// Without a pattern, DateTime.Parse reads free-form text. With one, ParseExact
				// needs the text to match the pattern exactly, so "3/5" fails against "MM/dd". A
				// culture name that does not exist throws, and the catch below turns that into
				// DateTime.MinValue as well.
				if (pattern == null)
					return DateTime.Parse(source, (new CultureInfo(culture)).DateTimeFormat);
				
				return DateTime.ParseExact(source, pattern,  (new CultureInfo(culture)).DateTimeFormat);
			}
			catch (Exception)
			{}
			return DateTime.MinValue;
		}

        public static DateTime GetBackDateTime(string source)
        {
            return GetBackDateTime(source, null);
        }
        public static DateTime GetBackDateTime(string source, string pattern)
        {
            // Null or empty text skips parsing and returns DateTime.MinValue, as do parse
            // failures.
            if (source != null && source.Length > 0)
            {
                try
                {
                    DateTime result = DateTime.MinValue;
                    if (pattern == null)
                        result = DateTime.Parse(source, new CultureInfo("en-US"));
                    else
                        result = DateTime.ParseExact(source, pattern, new CultureInfo("en-US"));

                    // Text without a year, such as a month and day read with "MM/dd", is given the
                    // current year; if that lands after now, one year is taken off. A
                    // late-December day parsed in January therefore resolves to last year, giving
                    // the latest such date not after now.
                    if (result > DateTime.Now)
                        result = result.AddYears(-1);
                    return result;
                }
                catch (Exception)
                { 
                }
            }
            return DateTime.MinValue;
        }


		/// <summary>
		/// Check whether today is week-end.
		/// </summary>
		/// <returns></returns>
		public static bool IsWeekEnd()
		{
			return IsWeekEnd(DateTime.Today);
		}

		/// <summary>
		/// Check whether this day is a week-end day.
		/// </summary>
		/// <param name="refDate">reference date</param>
		/// <returns></returns>
		public static bool IsWeekEnd(DateTime refDate)
		{
			return (refDate.DayOfWeek == DayOfWeek.Saturday || refDate.DayOfWeek == DayOfWeek.Sunday);
		}
		/// <summary>
		/// Check whether this day is within Monday through Friday
		/// </summary>
		/// <param name="refDate"></param>
		/// <returns></returns>
		public static bool IsWeekDay(DateTime refDate)
		{
			// DayOfWeek numbers Sunday as 0 through Saturday as 6, so Monday through Friday is the
			// contiguous range 1 to 5.
			return ((refDate.DayOfWeek >= DayOfWeek.Monday) && (refDate.DayOfWeek <= DayOfWeek.Friday));
		}

		/// <summary>
		/// Give a relative week day from today. 
		/// </summary>
		/// <param name="weekDay"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public static DateTime GetDayOf(DayOfWeek weekDay, int count)
		{
			return GetDayOf(DateTime.Today, weekDay, count);
		}

		/// <summary>
		/// Give a relative week day from a given date
		/// </summary>
		/// <param name="refDate"></param>
		/// <param name="weekDay"></param>
		/// <param name="count"></param>
		/// <returns></returns>
		public static DateTime GetDayOf(DateTime refDate, DayOfWeek weekDay, int count)
		{
			// The scan goes forward for a positive count and backward for zero or negative, and it
			// includes refDate itself; the first match is one occurrence in that direction. count
			// is then moved one step toward zero and the rest is added as whole weeks. From a
			// Wednesday, (Friday, 2) finds Friday at +2 and returns +9 days, and (Monday, -1)
			// returns the Monday at -2. A count of 0 scans backward, then becomes 1, so (Monday,
			// 0) gives -2+7 = the coming Monday.
			for (int i = 0; i < 8; i++)
			{
				DateTime d = refDate.AddDays(count > 0 ? i : -i);
				if (d.DayOfWeek == weekDay)
				{
					if (count > 0) count--;
					else count++;
					return d.AddDays(count*7);
				}
			}
			return DateTime.MinValue;
		}

        public static int GetQuarter(DateTime date)
        {
            // Months 1-3, 4-6, 7-9 and 10-12 map to quarters 1 to 4.
            if (date.Month <= 3) return 1;
            if (date.Month <= 6) return 2;
            if (date.Month <= 9) return 3;
            return 4;
        }
		/// <summary>
		/// Check whether two dates are same day
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static bool IsSameDay(DateTime date1, DateTime date2)
		{
			// Comparing the Date parts ignores the time of day.
			return date1.Date == date2.Date;
		}

		/// <summary>
		/// Check whether a date is today
		/// </summary>
		/// <param name="date"></param>
		public static bool IsToday(DateTime date)
		{
			DateTime now = DateTime.Today;
			return IsSameDay(date, now);
		}

		/// <summary>
		/// Check whether date1 is the last work day on/before date2
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static bool IsLastWorkDay(DateTime date1, DateTime date2)
		{
			// Days counts whole 24-hour spans of the difference, so times of day matter: 23 hours
			// apart across midnight gives 0. A date1 later than date2 gives a negative diff and
			// therefore true.
			int diff = (date2 - date1).Days;
			if (diff <= 1) return true;
			// A Monday accepts the Friday three days before and a Sunday accepts the Friday two
			// days before; Saturday has no rule, so Thursday to Saturday (diff 2) is false.
			if ((date2.DayOfWeek == DayOfWeek.Monday) && (diff <= 3)) return true;
			if ((date2.DayOfWeek == DayOfWeek.Sunday) && (diff <= 2)) return true;
			return false;
		}

		/// <summary>
		/// Check whether date is the last work day before today
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static bool IsLastWorkDay(DateTime date)
		{
			return Util.IsLastWorkDay(date, DateTime.Today);
		}

		/// <summary>
		/// Check whether two dates are same week (Sun - Sat)
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static bool IsSameWeek(DateTime date1, DateTime date2)
		{
			// date1's weekday number (Sunday 0) plus the day offset gives date2's position counted
			// from date1's Sunday; the dates share a week when it falls in 0 to 6. With date1 on a
			// Wednesday (3), the following Saturday (+3) gives 6 (true), the following Sunday (+4)
			// gives 7 (false), and the previous Sunday (-3) gives 0 (true).
			int diff = ((int)date1.DayOfWeek) + (date2.Date - date1.Date).Days;
			return (diff >= 0 && diff <= 6);
		}

		/// <summary>
		/// Check whether two dates are same month
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static bool IsSameMonth(DateTime date1, DateTime date2)
		{
			return date1.Year == date2.Year && date1.Month == date2.Month;
		}

        public static bool IsSameQuarter(DateTime date1, DateTime date2)
        {
            // The year check keeps, for example, the first quarter of two different years from
            // matching.
            return date1.Year == date2.Year && GetQuarter(date1) == GetQuarter(date2);
        }
		/// <summary>
		/// Check whether two dates are same year
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <returns></returns>
		public static bool IsSameYear(DateTime date1, DateTime date2)
		{
			return date1.Year == date2.Year;
		}

		/// <summary>
		/// Check whether two dates are same kind.
		/// </summary>
		/// <param name="date1"></param>
		/// <param name="date2"></param>
		/// <param name="dateKind">same day/week/month/year</param>
		/// <returns></returns>
		public static bool IsSameKind(DateTime date1, DateTime date2, DateKind dateKind)
		{
			// Each DateKind case delegates to its matching helper, and any other value gives
			// false.
			switch (dateKind)
			{
				case DateKind.SameDay:
					return Util.IsSameDay(date1, date2);
				case DateKind.SameWeek:
					return Util.IsSameWeek(date1, date2);
				case DateKind.SameMonth:
					return Util.IsSameMonth(date1, date2);
                case DateKind.SameQuarter:
                    return Util.IsSameQuarter(date1, date2);
                case DateKind.SameYear:
					return Util.IsSameYear(date1, date2);
				default:
					return false;
			}
		}

		/// <summary>
		/// Given a reference date, produce a weekday date that is the first weekday from the start of month
		/// </summary>
		/// <param name="refDate"></param>
		/// <returns></returns>
		public static DateTime GetFirstWeekdayOfMonth(DateTime refDate)
		{
			DateTime firstDayOfMonth = new DateTime(refDate.Year, refDate.Month, 1);
			// At most two steps are taken, past a Saturday and a Sunday; the result is built from
			// year and month only, so the time of day is dropped.
			while (firstDayOfMonth.DayOfWeek < DayOfWeek.Monday || firstDayOfMonth.DayOfWeek > DayOfWeek.Friday)
			{
				firstDayOfMonth = firstDayOfMonth.AddDays(1);
			}
			return firstDayOfMonth;
		}

		/// <summary>
		/// Given a reference date, produce a weekday date that is the previous work day. Weekend will be skipped.
		/// </summary>
		/// <param name="refDate"></param>
		/// <returns></returns>
		public static DateTime GetPreviousWorkDay(DateTime refDate)
		{
			// One day back, then a weekend is skipped: from a Monday, Sunday minus 2 gives Friday;
			// from a Sunday, Saturday minus 1 gives Friday. The time of day is kept.
			DateTime dateTime = refDate.AddDays(-1);
			if (dateTime.DayOfWeek == DayOfWeek.Sunday)
				return dateTime.AddDays(-2);
			else if (dateTime.DayOfWeek == DayOfWeek.Saturday)
				return dateTime.AddDays(-1);
			else
				return dateTime;
		}

		/// <summary>
		/// Given a refernce date, return a date that is the last day of its month
		/// </summary>
		/// <param name="refDate"></param>
		/// <returns></returns>
		public static DateTime GetLastDayOfMonth(DateTime refDate)
		{
			// AddMonths clamps the day, so the 31st of a month before a shorter one still lands in
			// the correct next month; the first of that month minus one day is the last day of
			// refDate's month, at midnight. December rolls into January of the next year.
			refDate = refDate.AddMonths(1);
			DateTime firstDayOfNextMonth = new DateTime(refDate.Year, refDate.Month, 1);
			return firstDayOfNextMonth.AddDays(-1);
		}
		
		public static int Max(int value1, int value2, int value3)
		{
			return Math.Max(Math.Max(value1, value2), value3);
		}
		public static int Min(int value1, int value2, int value3)
		{
			return Math.Min(Math.Min(value1, value2), value3);
		}
		public static double Max(double value1, double value2, double value3)
		{
			return Math.Max(Math.Max(value1, value2), value3);
		}
		public static double Min(double value1, double value2, double value3)
		{
			return Math.Min(Math.Min(value1, value2), value3);
		}

		public static decimal Min(decimal value1, decimal value2)
		{
			// On a tie the second argument is returned, which for decimals such as 1.0 and 1.00
			// keeps value2's scale.
			return (value1 < value2) ? value1 : value2;
		}
		public static decimal Min(decimal value1, decimal value2, decimal value3)
		{
			return Min(Min(value1, value2), value3);
		}
		public static decimal Max(decimal value1, decimal value2)
		{
			return (value1 > value2) ? value1 : value2;
		}
		public static decimal Max(decimal value1, decimal value2, decimal value3)
		{
			return Max(Max(value1, value2), value3);
		} 

		/// <summary>
		/// Keyless character shuffle: the second half is read forward and interleaved with the
		/// first half read backward, and an odd-length string keeps its last character at the end.
		/// "abcdef" gives "dcebfa" and "abcde" gives "cbdae". Null and empty text give an empty
		/// string.
		/// </summary>
		public static string Encrypt(string text)
		{
			if (text == null || text.Length == 0)
				return string.Empty;
																	
			StringBuilder buffer = new StringBuilder();
			int length = text.Length;
			int half = length/2;
			for (int i = 0; i < half; i++)
			{
				buffer.Append(text[half+i]);
				buffer.Append(text[half-i-1]);
			}
			if (length%2 == 1)
				buffer.Append(text[length-1]);

			return buffer.ToString();
		}

		public static string Decrypt(string text)
		{
			if (text == null || text.Length == 0)
				return string.Empty;

			StringBuilder buffer = new StringBuilder();
			int length = text.Length;
			// Characters at odd positions, taken from the end backward, rebuild the first half;
			// the even positions, read forward, rebuild the second. "dcebfa" reads positions 5, 3
			// and 1 ("abc") and then 0, 2 and 4 ("def"), giving "abcdef".
			int end = length%2 == 1 ? length-2 : length-1;
			for (int i = end; i > 0; i-=2)
			{
				buffer.Append(text[i]);
			}
			for (int i = 0; i < length; i+=2)
			{
				buffer.Append(text[i]);
			}
			return buffer.ToString();
		}

		public static bool KeyPressed(int key)
		{
			// The high bit of GetAsyncKeyState's result is set while the key is held down at the
			// moment of the call.
			return ((GetAsyncKeyState(key) & 0x8000) != 0);
		}
		public static bool KeyPressed(System.Windows.Forms.Keys key)
		{
			int virtualKey = 0;
			switch (key)
			{
				// In WinForms, Shift, Control and Alt are modifier flag bits rather than Win32
				// virtual-key codes, so they and the other listed keys are mapped to codes
				// explicitly. Menu and Alt share one code. Any other value, including a key
				// combined with a modifier, is passed through as its number.
				case Keys.Shift: virtualKey = 0x10; break;
				case Keys.Control: virtualKey = 0x11; break;
				case Keys.Menu:
				case Keys.Alt: virtualKey = 0x12; break;
				case Keys.LButton: virtualKey = 0x01; break;
				case Keys.RButton: virtualKey = 0x02; break;
				case Keys.Back: virtualKey = 0x08; break;
				case Keys.Tab: virtualKey = 0x09; break;
				case Keys.F2: virtualKey = 0x71; break;
				case Keys.F3: virtualKey = 0x72; break;
				case Keys.F4: virtualKey = 0x73; break;
				case Keys.F5: virtualKey = 0x74; break;
				case Keys.F6: virtualKey = 0x75; break;
				case Keys.F7: virtualKey = 0x76; break;
				default: virtualKey = (int)key; break;
			}
			return ((GetAsyncKeyState(virtualKey) & 0x8000) != 0);
		}

		public static StringAlignment ToHStringAlignment(ContentAlignment align)
		{
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.BottomLeft:
					// Left-column alignments map to Near, centre-column ones to Center, and
					// anything else, including the right column, to Far.
					return StringAlignment.Near;
				case ContentAlignment.TopCenter:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.BottomCenter:
					return StringAlignment.Center;
				default:
					return StringAlignment.Far;
			}
		}
		public static StringAlignment ToVStringAlignment(ContentAlignment align)
		{
			switch (align)
			{
				case ContentAlignment.TopLeft:
				case ContentAlignment.TopCenter:
				case ContentAlignment.TopRight:
					// The top row maps to Near, the middle row to Center, and anything else,
					// including the bottom row, to Far.
					return StringAlignment.Near;
				case ContentAlignment.MiddleLeft:
				case ContentAlignment.MiddleCenter:
				case ContentAlignment.MiddleRight:
					return StringAlignment.Center;
				default:
					return StringAlignment.Far;
			}
		}

		public static Icon LoadIcon(string iconName)
		{
			Icon icon = null;
			Assembly assembly = Assembly.GetExecutingAssembly();
			// The resource is looked up in the assembly that contains this class, under a fixed
			// prefix joined to iconName; the name is case-sensitive, and a missing resource gives
			// a null stream and a null icon.
			System.IO.Stream stream = assembly.GetManifestResourceStream("QUtility.Resources." + iconName);
			if (stream != null)
			{
				icon = new Icon(stream);
				stream.Close();
			}
			return icon;
		}
		public static Cursor LoadCursor(string iconName)
		{
			// The cursor is built from the icon's handle; a missing icon gives null rather than an
			// exception.
			Icon icon = LoadIcon(iconName);
			if (icon != null)
				return new Cursor(icon.Handle);
			else
				return null;
		}

		public static string GetComboItems(ComboBox cmb, char delim)
		{
			StringBuilder source = new StringBuilder();
			// Each item is cast to string by the foreach, so a non-string item in the combo throws
			// InvalidCastException.
			foreach (string s in cmb.Items)
			{
				if (source.Length > 0)
					source.Append(delim);
				source.Append(s);
			}
			return source.ToString();
		}

		public static void InitComboItems(ComboBox cmb, string items, char delim)
		{
			// Items are added to the existing list, which is not cleared first, and empty segments
			// become empty items: "a,,b" adds three items.
			foreach (string s in items.Split(delim))
				cmb.Items.Add(s);
		}

		public static void InitComboByEnum(ComboBox cmb, Type t, int selIndex)
		{
			// Items appear in Enum.GetValues order, shown by description; an index outside the
			// item range throws ArgumentOutOfRangeException and -1 clears the selection.
			foreach (Enum e in Enum.GetValues(t))
				cmb.Items.Add(Util.GetEnumDescription(e));
			cmb.SelectedIndex = selIndex;
		}

		public static void InitComboByEnum(ComboBox cmb, Type t, string selString)
		{
			foreach (Enum e in Enum.GetValues(t))
				cmb.Items.Add(Util.GetEnumDescription(e));
			// FindStringExact ignores letter case and returns -1 when nothing matches, leaving no
			// item selected.
			cmb.SelectedIndex = cmb.FindStringExact(selString);
		}

		/// <summary>		
		/// get enum's description
		/// </summary>
		public static string GetEnumDescription(Enum value)
		{
			// The field is looked up by the value's ToString name, so value must be a single
			// defined member; a combined flag value or an undefined number finds no field and
			// throws NullReferenceException.
			System.Reflection.FieldInfo fieldInfo = value.GetType().GetField(value.ToString());
			DescriptionAttribute[] attributes = 
				(DescriptionAttribute[])fieldInfo.GetCustomAttributes(typeof(DescriptionAttribute), false);            
			if (attributes.Length > 0)
				return attributes[0].Description;
			return value.ToString();
		}

		/// <summary>
		/// Get the absolute path associated for this executable
		/// </summary>
		/// <returns></returns>
		public static string AppPath()
		{
			return AppPath(null);
		}

		/// <summary>
		/// Add a fileName to absolute path of application path. The default location
		/// is [AppPath]\[fileName]
		/// </summary>
		/// <param name="fileName"></param>
		/// <returns></returns>
		public static string AppPath(string fileName)
		{
			return AppPath(fileName, true);
		}
		public static string AppPath(string fileName, bool rootPath)
		{
			string path = Application.ExecutablePath;
			// This keeps the executable's folder with its trailing backslash.
			path = path.Substring(0, path.LastIndexOf(@"\")+1);
			if (rootPath)
			{
				// In development builds the output folder is trimmed to the project folder:
				// "X:\app\bin\Debug\" loses its 10-character tail and becomes "X:\app\". The
				// EndsWith checks are case-sensitive, so other spellings are left as they are.
				if (path.EndsWith(@"bin\Debug\"))
				{
					path = path.Substring(0, path.Length-10);
				}
				else if (path.EndsWith(@"bin\Release\"))
				{
					path = path.Substring(0, path.Length-12);
				}
			}
			if (fileName != null && fileName.Length > 0)
				path = path + fileName;
			return path;
		}

		public static System.Drawing.Rectangle GetPrintPageHardMargins(System.Drawing.Graphics g)
		{
			IntPtr hdc = g.GetHdc();
			int xHardMargin = GetDeviceCaps(hdc, 112);
			int yHardMargin = GetDeviceCaps(hdc, 113);
			int pageWidth = GetDeviceCaps(hdc, 8);
			int pageHeight = GetDeviceCaps(hdc, 10);
			int dpiX = GetDeviceCaps(hdc, 4);
			int dpiY = GetDeviceCaps(hdc, 6);
			// 25.4 millimetres per inch turn dots per inch into dots per millimetre, and factorX
			// and factorY then come out as the page size in millimetres.
			float fxDpi = dpiX/25.4f;
			float fyDpi = dpiY/25.4f;

			float factorX = pageWidth/fxDpi;
			float factorY = pageHeight/fyDpi;

			// The device context is released before return; the Graphics object cannot be used for
			// drawing while its HDC is held.
			g.ReleaseHdc(hdc);

			// Traced with dpiX 600, pageWidth 4800 and xHardMargin 100: fxDpi ≈ 23.62, factorX ≈
			// 203.2, X = 100/203.2*100 ≈ 49 and Width = 2362.
			return new Rectangle((int)(xHardMargin/factorX*100), (int)(yHardMargin/factorY*100), (int)(fxDpi*100), (int)(fyDpi*100));
		}

		public static void RaiseError(Exception e, string header)
		{
			// The message is the header, a blank line when both header and exception are present,
			// then "source: message".
			string text = header;
			if (text != null && text.Length > 0 && e != null)
				text += "\n\n";
			if (e != null)
				text += e.Source + ": " + e.Message;
			MessageBox.Show(text, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Is this running in a visual design mode?
		/// </summary>
		public static bool DesignMode
		{
			get { return Util._designMode; }
			set { Util._designMode = value; }
		}

		/// <summary>
		/// Starts true and changes only through the DesignMode setter.
		/// </summary>
		private static bool _designMode = true;

		public static string GetSign(decimal value)
		{
			// Only positive values get "+"; zero and negative values get null, which concatenates
			// as an empty string, and negatives carry their own minus when formatted.
			return (value > 0 ? "+" : null);
		}

		public static string GetColor(decimal value, string zeroColor, string positiveColor, string negativeColor)
		{
			string retColor = zeroColor;
			if (value > 0)
				retColor = positiveColor;
			else if (value < 0)
				retColor = negativeColor;
			return retColor;
		}

		public static decimal GetPercent(decimal oldValue, decimal newValue)
		{
			decimal ret = 0;
			// A zero old value gives 0 instead of a DivideByZeroException. 50 to 60 gives 20 and
			// 50 to 40 gives -20; -50 to -40 gives 100*10/-50 = -20.
			if (oldValue != 0)
			{
				ret = 100 * (newValue-oldValue)/oldValue;
			}
			return ret;
		}

		public static ContentAlignment ToContentAlignment(StringAlignment hAlign, StringAlignment vAlign)
		{
			// This is the inverse of ToHStringAlignment and ToVStringAlignment: eight pairs are
			// checked explicitly, and the only pair left, Center with Near, falls through to
			// TopCenter.
			if (hAlign == StringAlignment.Near && vAlign == StringAlignment.Near)
				return ContentAlignment.TopLeft;
			else if (hAlign == StringAlignment.Center && vAlign == StringAlignment.Far)
				return ContentAlignment.BottomCenter;
			else if (hAlign == StringAlignment.Far && vAlign == StringAlignment.Far)
				return ContentAlignment.BottomRight;
			else if (hAlign == StringAlignment.Far && vAlign == StringAlignment.Center)
				return ContentAlignment.MiddleRight;
			else if (hAlign == StringAlignment.Far && vAlign == StringAlignment.Near)
				return ContentAlignment.TopRight;
			else if (hAlign == StringAlignment.Near && vAlign == StringAlignment.Far)
				return ContentAlignment.BottomLeft;
			else if (hAlign == StringAlignment.Near && vAlign == StringAlignment.Center)
				return ContentAlignment.MiddleLeft;
			else if (hAlign == StringAlignment.Center && vAlign == StringAlignment.Center)
				return ContentAlignment.MiddleCenter;
			else
				return ContentAlignment.TopCenter;
		}

		// get the current home url
		public static string GetHomeUrl()
		{
			Reg regKey = new Reg(@"Software\Microsoft\Internet Explorer\Main");
			return regKey.GetString("Start Page", "");
		}

		//
		// '1,2,3,4,5,6' - '4,5' => '1,2,3,6'
		// string1: full string
		// string2: subset string
		//
		public static string GetDiff(string string1, string string2, char delim)
		{
			if (string1 == null || string2 == null || string2.Length == 0)
				return string1;

			// SortedList keys remove duplicates and sort with the default string comparer, which
			// is culture-aware text order, not numeric order, so "10" comes before "2". '3,1,2,1'
			// minus '2' gives '1,3'. A null or empty string2 returns string1 unchanged, unsorted
			// and with duplicates.
			SortedList<string, string> list1 = new SortedList<string, string>();
			foreach (string i in string1.Split(delim))
				list1[i] = null;

			SortedList<string, string> list2 = new SortedList<string, string>();
			foreach (string i in string2.Split(delim))
				list2[i] = null;
				
			StringBuilder resultList = new StringBuilder();				
			foreach (string i in list1.Keys)
			{
				if (!list2.ContainsKey(i))
				{
					if (resultList.Length > 0)
						resultList.Append(delim);
					resultList.Append(i);
				}
			}
			return resultList.ToString();
		}

		//
		// '1,2,3' + '2,3,4,5' => '1,2,3,4,5'
		// string1: full string
		// string2: subset string
		//
		public static string GetUnion(string string1, string string2, char delim)
		{
			if (string1 == null || string1.Length == 0)
				return string2;

			if (string2 == null || string2.Length == 0)
				return string1;

			SortedList<string, string> list1 = new SortedList<string, string>();
			foreach (string i in string1.Split(delim))
				list1[i] = null;

			SortedList<string, string> list2 = new SortedList<string, string>();
			foreach (string i in string2.Split(delim))
				list2[i] = null;

			// string1 is kept word for word as the prefix, with its order and duplicates, and only
			// string2 items it lacks are appended in sorted order: '3,1' plus '2,1,0' gives
			// '3,1,0,2'.
			StringBuilder resultList = new StringBuilder(string1);
			foreach (string i in list2.Keys)
			{
				if (!list1.ContainsKey(i))
				{
					if (resultList.Length > 0)
						resultList.Append(delim);
					resultList.Append(i);
				}
			}
			return resultList.ToString();
		}

		public static string ListToString(IList<String> list, char delim)
		{
			StringBuilder result = new StringBuilder();
			foreach (String s in list)
			{
				// Because the test is on the builder's length, leading empty entries add no
				// delimiter: ["", "a"] gives "a", not ",a".
				if (result.Length > 0)
					result.Append(delim);
				result.Append(s);
			}
			return result.ToString();
		}

        public static string SendEmail(string from, string toList, string subject, string msg)
        {
            return Util.SendEmail(from, toList, subject, msg, null);
        }

        public static string SendEmail(string from, string toList, string subject, string msg, string attachFile)
        {
            try
            {
                // The constructor needs one address, so the first ';' segment is used here; a list
                // containing ';' is then cleared and rebuilt below.
                MailMessage message = new MailMessage(from, toList.Split(';')[0], subject, msg);
                if (toList.Contains(";"))
                {
                    message.To.Clear();
                    foreach (string t in toList.Split(';'))
                    {
                        // Segments of three characters or fewer, such as the empty one left by a
                        // trailing ';', are skipped.
                        if (t.Length > 3)
                            message.To.Add(t);
                    }
                }
                if (attachFile != null)
                    message.Attachments.Add(new Attachment(attachFile));

                string mailServer = "smtp-server.austin.rr.com";
                NetworkCredential myCredentials = new NetworkCredential("smtp-user", "SMTP_PASSWORD");
                SmtpClient smtpClient = new SmtpClient(mailServer);
                smtpClient.Credentials = myCredentials;
                smtpClient.Send(message);
                smtpClient.Dispose();
                message.Dispose();
            }
            catch (System.Exception ex)
            {
                Trace(ex);
                // Failures are traced and their message is returned; null means the send
                // completed.
                return ex.Message;
            }
            return null;
        }

        public static string[] FormatChgPct(decimal chg, decimal pct)
        {
            string[] s = new string[2];
            // The change keeps thousands separators and two or three decimals, and the percent has
            // one decimal: chg 1234.5 and pct 2.345 give "+1,234.50" and "+2.3".
            s[0] = string.Format("{0:#,##0.00#}", chg);
            s[1] = string.Format("{0:N1}", pct);
            // Both strings get "+" only when chg is positive, so the percent's sign follows the
            // change, not pct.
            if (chg > 0)
            {
                s[0] = "+" + s[0];
                s[1] = "+" + s[1];
            }
            return s;
        }

        public static string ToSignedString(decimal value)
        {
            return Util.ToSignedString(value, "N2");
        }

        public static string ToSignedString(decimal value, string fmt)
        {
            string sign = "";
            if (value > 0)
                sign = "+";
            string format = "{1:"+fmt+"}";
            // The built format is "{0}{1:fmt}"; with "N2", 1234.5 gives "+1,234.50", -3 gives
            // "-3.00" and 0 gives "0.00".
            return string.Format("{0}"+format, sign, value);
        }

        public static string Sort(string source, char delim)
        {
            return Sort(source, delim, true);
        }
        public static string Sort(string source, char delim, bool asc)
        {
            string[] strArray = source.Split(delim);
            SortedList<string, string> list = new SortedList<string, string>();
            // Using the items as SortedList keys removes duplicates and sorts them in
            // culture-aware text order; a null source throws.
            foreach (string s in strArray)
                list[s] = null;
            StringBuilder result = new StringBuilder();
            if (asc)
            {
                foreach (string s in list.Keys)
                {
                    if (result.Length > 0)
                        result.Append(delim.ToString());
                    result.Append(s);
                }
            }
            else
            {
                // Descending output walks the sorted keys from the end: "b,a,b,c" gives "c,b,a".
                for (int i = list.Count - 1; i >= 0; i--)
                {
                    if (result.Length > 0)
                        result.Append(delim.ToString());
                    result.Append(list.Keys[i]);
                }
            }
            return result.ToString();
        }

        public static void MakeMouseButtonDownAndUp(IntPtr handle)
        {
            // lParam 0 places the synthesized click at client coordinates (0,0). SendMessage waits
            // until the window has handled each message, so the down and up arrive in order.
            Util.SendMessage(handle, 0x0201 /*WM_LBUTTONDOWN*/, 0, 0);
            Util.SendMessage(handle, 0x0202 /*WM_LBUTTONUP*/, 0, 0);
        }

        public static string GetAllErrorMessages(this System.Exception ex)
        {
            string msg = ex.Message;
            Exception ie = ex.InnerException;
            // The outer message comes first, then each inner message on its own line, innermost
            // last; the walk stops at the first inner exception whose Message is null.
            while (ie != null && ie.Message != null)
            {
                msg += "\n" + ie.Message;
                ie = ie.InnerException;
            }
            return msg;
        }
    }
    
}
