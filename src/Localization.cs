/*
 * Loads translations from an embedded XML resource into a key-to-text map for the current language
 * and replaces @key tokens in strings and control captions. LoadML must run before Localize or
 * Translate, or tokens stay as written. GetMD5 hashes a file and is independent of the rest.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Security.Cryptography;

namespace StampaImg {
    public static class Localization {
        /// <summary>
        /// Writable; changing it alters Lang and so which attribute the next LoadML reads.
        /// </summary>
        public static CultureInfo Culture = CultureInfo.InstalledUICulture;
        private static Dictionary<string, string> _ml = new Dictionary<string, string>();
        public static string Lang { get { return Culture.TwoLetterISOLanguageName.ToLower(); } }

        /// <summary>
        /// Each /texts/text node gives its key in attribute k and its text in the attribute named
        /// by Lang, falling back to "en". Reloading clears earlier entries, and a key repeated in
        /// the XML makes Dictionary.Add throw.
        /// </summary>
        public static void LoadML() {
            StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("lang_xml"));
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(sr.ReadToEnd());
            
            sr.Close();
            sr.Dispose();
            _ml.Clear();
            foreach (XmlNode nd in xml.SelectNodes("/texts/text")) {
                if (nd.Attributes.GetNamedItem(Lang) != null) {
                    _ml.Add(nd.Attributes.GetNamedItem("k").InnerText, nd.Attributes.GetNamedItem(Lang).InnerText);
                } else {
                    _ml.Add(nd.Attributes.GetNamedItem("k").InnerText, nd.Attributes.GetNamedItem("en").InnerText);
                }
            }
        }

        public static string Localize(string k) {
            // Strings without @ are returned unchanged, without running the regex.
            if (k.IndexOf('@') == -1) return k;
            foreach (Match current in Regex.Matches(k, "@[a-zA-Z0-9_]+")) {
                try {
                    // Replaces every occurrence of the token. A token with no entry stays in the
                    // text and is logged when a debugger is attached.
                    k = k.Replace(current.Value, _ml[current.Value.Substring(1)]);
                } catch (KeyNotFoundException) {
                    if (Debugger.IsAttached) Debug.Print("Missing key '" + current.Value + "'");
                }
                catch (Exception) {
                    if (Debugger.IsAttached) Debugger.Break();
                }
            }
            return k;
        }

        public static void Translate(Form form) {
            // The form's own Text is left as is; each top-level control is localized, and its
            // children go through the Control overload.
            foreach (Control control in form.Controls) {
                control.Text = Localize(control.Text);
                foreach (Control control2 in control.Controls) {
                    Translate(control2);
                }
            }
        }

        public static void Translate(Control control) {
            control.Text = Localize(control.Text);
            foreach (Control control2 in control.Controls) {
                Translate(control2);
            }
        }

        /// <summary>
        /// Returns the file's MD5 as 32 lowercase hex digits, or an empty string if the file does
        /// not exist. The file is read in 1,000,000-byte chunks and finished with an empty final
        /// block.
        /// </summary>
        public static string GetMD5(string filename) {
            if (!File.Exists(filename)) return string.Empty;
            HashAlgorithm md5 = MD5.Create();
            int bytesRead = 0;
            byte[] buffer = new byte[1000000];
            using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read)) {
                while (true) {
                    bytesRead = fileStream.Read(buffer, 0, buffer.Length);
                    if (bytesRead > 0) {
                        md5.TransformBlock(buffer, 0, bytesRead, null, 0);
                    } else {
                        md5.TransformFinalBlock(buffer, 0, 0);
                        break;
                    }
                }
            }
            string _ret = string.Empty;
            for (int i = 0; i < md5.Hash.Length; i++)
                _ret += md5.Hash[i].ToString("X2");
            return _ret.ToLower();
        }
    }
}
