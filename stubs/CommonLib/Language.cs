// Stand-in for CommonLib (the maker's library, which cannot be had): texts by key, from the English table Language.txt.
using System.Collections.Generic;
using System.IO;

namespace CommonLib
{
    public class Language
    {
        private static readonly Language m_Instance = new Language();
        private readonly Dictionary<string, string> m_dicText = new Dictionary<string, string>();

        private Language()
        {
            // Lines are "key<TAB>text".
            using (Stream stream = typeof(Language).Assembly.GetManifestResourceStream("CommonLib.Language.txt"))
            using (StreamReader reader = new StreamReader(stream))
            {
                string strLine;
                while ((strLine = reader.ReadLine()) != null)
                {
                    int nTab = strLine.IndexOf('\t');
                    if (nTab > 0)
                        m_dicText[strLine.Substring(0, nTab)] = strLine.Substring(nTab + 1);
                }
            }
        }

        public static Language GetInstance()
        {
            return m_Instance;
        }

        // An unknown key is returned as it is.
        public string GetText(string strKey)
        {
            string strText;
            return m_dicText.TryGetValue(strKey, out strText) ? strText : strKey;
        }
    }
}
