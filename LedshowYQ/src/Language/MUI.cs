using System;
using System.Text;
using System.Runtime.InteropServices;

namespace LedshowYQ.Language
{
    public static class MUI
    {
        #region 基本定义

        /// <summary>
        /// Buffer size in characters, including the terminating null, used for the locale-name
        /// calls.
        /// </summary>
        public const int LOCALE_NAME_MAX_LENGTH = 85;

        // for GetFileMUIInfo
        public const uint MUI_LANGUAGE_ID = 0x04; //	Use traditional language ID convention.  
        public const uint MUI_LANGUAGE_NAME = 0x08; //	Use ISO language (culture) name convention. 

        //	for SetProcessPreferredUILanguages
        public const uint MUI_MERGE_SYSTEM_FALLBACK = 0x10; //	Not supported 
        public const uint MUI_MERGE_USER_FALLBACK = 0x20; //	Not supported 
        public const uint MUI_UI_FALLBACK = 0x30; //	Not supported  

        //	for SetThreadPreferredUILanguages
        public const uint MUI_THREAD_LANGUAGES = 0x40; //	Not supported  

        //	These are for 16 bit applications only
        public const uint MUI_CONSOLE_FILTER = 0x100; //	This won’t be supported till it is needed  
        public const uint MUI_COMPLEX_SCRIPT_FILTER = 0x200; //	This won’t be supported till it is needed  
        public const uint MUI_RESET_FILTERS = 0x001; //	Clear filter  

        //	for GetUserPreferredUILanguages  
        public const uint MUI_USER_PREFERRED_UI_LANGUAGES = 0x10;
        //	for GetUserPreferredUILanguages
        public const uint MUI_USE_INSTALLED_LANGUAGES = 0x20;
        //	for GetUserPreferredUILanguages
        public const uint MUI_USE_SEARCH_ALL_LANGUAGES = 0x40;

        //	for GetFileMUIInfo 
        public const uint MUI_LANG_NEUTRAL_PE_FILE = 0x100; //	Return info on file specified 
        public const uint MUI_NON_LANG_NEUTRAL_FILE = 0x200;//	Return info about the file type indicated 
        public const uint MUI_MACHINE_LANGUAGE_SETTINGS = 0x400; //	Return info for the machine settings 

        public const uint MUI_FILETYPE_NOT_LANGUAGE_NEUTRAL = 0x001; //	File type specified is not language neutral  
        public const uint MUI_FILETYPE_LANGUAGE_NEUTRAL_MAIN = 0x002; //	File type specified is the main language neutral portable executable dll  
        public const uint MUI_FILETYPE_LANGUAGE_NEUTRAL_MUI = 0x004;//	File type specified is a file with the resources for the main language neutral portable executable dll  


        //	for GetFileMUIInfo
        public const uint MUI_QUERY_TYPE = 0x001; //	This is a MUI file  
        public const uint MUI_QUERY_CHECKSUM = 0x002; //	Checksum indicated in the MUI file has matched the resource contents; otherwise, this bit will not be set  
        public const uint MUI_QUERY_LANGUAGE_NAME = 0x004; //	The MUI file indicates a name of its resource contents in the language convention of the LANGID 
        public const uint MUI_QUERY_RESOURCE_TYPES = 0x008; //	The MUI file indicates a name of resource types for LoadString API 

        //	Constants for structure version of FILEMUIINFO 
        public const uint MUI_FILEINFO_VERSION = 0x01;

        // flags returned in the Attributes field of LANGUAGEGROUP structures
        public const uint MUI_FULL_LANGUAGE = 0x01; //	set if this language id is full resource  
        public const uint MUI_PARTIAL_LANGUAGE = 0x02; //	set if this language id is a cumulative language pack  
        public const uint MUI_LIP_LANGUAGE = 0x04; //	set if this language id is a local installation package  
        public const uint MUI_LANGUAGE_INSTALLED = 0x20; //	set if this language id is installed on the machine  
        public const uint MUI_LANGUAGE_LICENSED = 0x40; //	set if this language id is licensed for use  
        #endregion
        #region API函数

        /// <summary>
        /// Retrieves the user's current default locale. In Windows Vista, this call is able to retrieve the default locales for alternate sort orders.
        /// This value may be overridden by policy. 
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 GetUserDefaultLocaleName([Out] StringBuilder lpLocaleName, Int32 cchLocaleName);

        /// <summary>
        /// Retrieves the system's current default locale. In Windows Vista, this call is able to retrieve the default locales for alternate sort orders.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Int32 GetSystemDefaultLocaleName([Out] StringBuilder lpLocaleName, Int32 cchLocaleName);

        /// <summary>
        /// Gets the current user default UI language
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern UInt16 GetUserDefaultUILanguage();

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern UInt16 GetSystemDefaultLangID();

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern UInt16 GetUserDefaultLangID();


        /// <summary>
        /// Gets the user interface (UI) language for the calling thread.
        /// </summary>
        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern UInt16 GetThreadUILanguage();

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern UInt16 SetThreadUILanguage(UInt16 LangId);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Boolean GetUserPreferredUILanguages(UInt32 dwFlags, out Int32 pulNumLanguages,
            [Out] char[] pwszLanguagesBuffer, ref Int32 pcchLanguagesBuffer);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Boolean GetSystemPreferredUILanguages(UInt32 dwFlags, out Int32 pulNumLanguages,
            [Out] char[] pwszLanguagesBuffer, ref Int32 pcchLanguagesBuffer);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Boolean GetProcessPreferredUILanguages(UInt32 dwFlags, out Int32 pulNumLanguage,
            [Out] char[] pwszLanguagesBuffer, ref Int32 pcchLanguagesBuffer);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Boolean GetThreadPreferredUILanguages(UInt32 dwFlags, out Int32 pulNumLanguages,
            [Out] char[] pwszLanguagesBuffer, ref Int32 pcchLanguagesBuffer);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Boolean SetProcessPreferredUILanguages(UInt32 dwFlags, String pwszLanguagesBuffer, out Int32 NumLanguages);

        [DllImport("Kernel32.dll", CharSet = CharSet.Auto)]
        private static extern Boolean SetThreadPreferredUILanguages(UInt32 dwFlags, String pwszLanguagesBuffer, out Int32 pulNumLanguages);
        #endregion


        #region 基本属性

        public static UInt16 UserDefaultUILanguage
        {
            get { return GetUserDefaultUILanguage(); }
        }

        public static UInt16 UserDefaultLangID
        {
            get { return GetUserDefaultLangID(); }
        }

        public static UInt16 SystemDefaultLangID
        {
            get { return GetSystemDefaultLangID(); }
        }

        public static UInt16 ThreadUILanguage
        {
            get { return GetThreadUILanguage(); }
            set { SetThreadUILanguage(value); }
        }

        #endregion
        #region 基本方法

        public static string GetUserDefaultLocaleName()
        {
            StringBuilder sb = new StringBuilder(LOCALE_NAME_MAX_LENGTH);
            // The return value is the character count including the terminating null. A value of 0
            // means failure, and the method then returns null.
            int ret = GetUserDefaultLocaleName(sb, LOCALE_NAME_MAX_LENGTH);
            if (ret > 0)
            {
                return sb.ToString();
            }
            else
                return null;
        }

        public static string GetSystemDefaultLocaleName()
        {
            StringBuilder sb = new StringBuilder(LOCALE_NAME_MAX_LENGTH);
            int ret = GetSystemDefaultLocaleName(sb, LOCALE_NAME_MAX_LENGTH);
            if (ret > 0)
            {
                return sb.ToString();
            }
            else
                return null;
        }

        public static string[] GetUserPreferredUILanguages(uint dwFlags = MUI.MUI_LANGUAGE_NAME)
        {
            int languageCount;
            int bufferLength = 0;
            // First get the buffer length
            if (GetUserPreferredUILanguages(dwFlags, out languageCount, null, ref bufferLength))
            {
                // When the call succeeds but reports no languages, the method returns null rather
                // than an empty array.
                if (languageCount > 0)
                {
                    char[] buffer = new char[bufferLength];
                    // The result of this second call is not checked. If it fails, the buffer stays
                    // zero-filled and the trim below gives an array holding one empty string.
                    GetUserPreferredUILanguages(dwFlags, out languageCount, buffer, ref bufferLength);
                    // The list is separated by nulls and ends with two nulls. Trimming first
                    // prevents empty entries at the end. For example, "en-US\0zh-CN\0\0" becomes
                    // ["en-US", "zh-CN"].
                    return new string(buffer).TrimEnd(new char[1] { '\0' }).Split(new char[] { '\0' });
                }
            }
            return null;
        }

        public static string[] GetSystemPreferredUILanguages(uint dwFlags = MUI.MUI_LANGUAGE_NAME)
        {
            int languageCount;
            int bufferLength = 0;
            // First get the buffer length
            if (GetSystemPreferredUILanguages(dwFlags, out languageCount, null, ref bufferLength))
            {
                if (languageCount > 0)
                {
                    char[] buffer = new char[bufferLength];
                    GetSystemPreferredUILanguages(dwFlags, out languageCount, buffer, ref bufferLength);
                    return new string(buffer).TrimEnd(new char[1] { '\0' }).Split(new char[] { '\0' });
                }
            }
            return null;
        }

        public static string[] GetProcessPreferredUILanguages(uint dwFlags = MUI.MUI_LANGUAGE_NAME)
        {
            int languageCount;
            int bufferLength = 0;
            // First get the buffer length
            if (GetProcessPreferredUILanguages(dwFlags, out languageCount, null, ref bufferLength))
            {
                if (languageCount > 0)
                {
                    char[] buffer = new char[bufferLength];
                    GetProcessPreferredUILanguages(dwFlags, out languageCount, buffer, ref bufferLength);
                    return new string(buffer).TrimEnd(new char[1] { '\0' }).Split(new char[] { '\0' });
                }
            }
            return null;
        }

        public static string[] GetThreadPreferredUILanguages(uint dwFlags = MUI.MUI_LANGUAGE_NAME)
        {
            int languageCount;
            int bufferLength = 0;
            // First get the buffer length
            if (GetThreadPreferredUILanguages(dwFlags, out languageCount, null, ref bufferLength))
            {
                if (languageCount > 0)
                {
                    char[] buffer = new char[bufferLength];
                    GetThreadPreferredUILanguages(dwFlags, out languageCount, buffer, ref bufferLength);
                    return new string(buffer).TrimEnd(new char[1] { '\0' }).Split(new char[] { '\0' });
                }
            }
            return null;
        }

        public static bool SetProcessPreferredUILanguages(uint dwFlags, string[] LanguagesCollection, out int NumLanguages)
        {
            string LanguagesString = null;
            if (LanguagesCollection != null)
            {
                StringBuilder strb = new StringBuilder();
                foreach (var lan in LanguagesCollection)
                {
                    // Null and empty entries are skipped, because an empty entry would end the
                    // list early.
                    if (!string.IsNullOrEmpty(lan))
                    {
                        strb.Append(lan);
                        // Each name is followed by a null. The string marshaller adds the final
                        // null that closes the list.
                        strb.Append('\0');
                    }
                }
                LanguagesString = strb.ToString();
            }
            // A null collection passes null to Windows, which clears the process preference. An
            // array whose entries are all empty passes an empty string instead.
            return SetProcessPreferredUILanguages(dwFlags, LanguagesString, out NumLanguages);
        }
        public static bool SetThreadPreferredUILanguages(uint dwFlags, string[] LanguagesCollection, out int NumLanguages)
        {
            string LanguagesString = null;
            if (LanguagesCollection != null)
            {
                StringBuilder strb = new StringBuilder();
                foreach (var lan in LanguagesCollection)
                {
                    if (!string.IsNullOrEmpty(lan))
                    {
                        strb.Append(lan);
                        strb.Append('\0');
                    }
                }
                LanguagesString = strb.ToString();
            }
            // Same rules as SetProcessPreferredUILanguages, but applied only to the calling
            // thread.
            return SetThreadPreferredUILanguages(dwFlags, LanguagesString, out NumLanguages);
        }

        /// <summary>
        /// 获取语言类型
        /// </summary>
        public static LanguageTypeEnum YB_Get_Language_Type()
        {
            LanguageTypeEnum ret = LanguageTypeEnum.English;
            //UserDefaultUILanguage和UserDefaultLangID两种方式有点不一样
            //SystemDefaultLangID获取的是系统的

            int uDefaultValue = Environment.OSVersion.Platform == PlatformID.Win32NT ? UserDefaultLangID : System.Globalization.CultureInfo.CurrentUICulture.LCID;
            // Matches the full LANGID, so each language maps only from the one sublanguage listed
            // here. Any other sublanguage, such as en-GB (0x0809), falls to English.
            switch (uDefaultValue)
            {
                case 0x0409:
                    {
                        ret = LanguageTypeEnum.English;
                        break;
                    }
                case 0x0404:
                    {
                        ret = LanguageTypeEnum.TraditionalChinese;
                        break;
                    }
                case 0x0804:
                    {
                        ret = LanguageTypeEnum.SimplifiedChinese;
                        break;
                    }
                case 0x0412:
                    {
                        ret = LanguageTypeEnum.Korean;
                        break;
                    }
                case 0x0411:
                    {
                        ret = LanguageTypeEnum.Japanese;
                        break;
                    }
                case 0x040C:
                    {
                        ret = LanguageTypeEnum.French;
                        break;
                    }
                case 0x0419:
                    {
                        ret = LanguageTypeEnum.Russian;
                        break;
                    }
                case 0x041E:
                    {
                        ret = LanguageTypeEnum.Thai;
                        break;
                    }
                case 0x0407:
                    {
                        ret = LanguageTypeEnum.German;
                        break;
                    }
                case 0x040A:
                    {
                        ret = LanguageTypeEnum.Spanish;
                        break;
                    }
                case 0x0416:
                    {
                        ret = LanguageTypeEnum.Portuguese;
                        break;
                    }
                case 0x041A:
                    {
                        ret = LanguageTypeEnum.Croatian;
                        break;
                    }
                case 0x041F:
                    {
                        ret = LanguageTypeEnum.Turkish;
                        break;
                    }
                // Only this single Arabic LANGID is matched. Other Arabic regions fall back to
                // English.
                case 0x3801://阿拉伯
                    {
                        ret = LanguageTypeEnum.Arabic;
                        break;
                    }
                case 0x042A://越南
                    {
                        ret = LanguageTypeEnum.Vietnamese;
                        break;
                    }
                case 0x043F://哈萨克
                    {
                        ret = LanguageTypeEnum.Kazakh;
                        break;
                    }
                case 0x0424:
                    {
                        ret = LanguageTypeEnum.Tradotto;
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            return ret;
        }
        #endregion
    }
}
