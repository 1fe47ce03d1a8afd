using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;


namespace telraLor
{
    /// <summary>
    /// define the attributes on an assembly and allow easy access to them.    
    /// </summary>

    public class AppInfo
    {
        /// <summary>
        /// One shared instance, built on first use by whichever static property is read first; it
        /// is never rebuilt afterwards, so the values reflect the assembly as it was at that first
        /// read. The null check has no lock, so two threads reading at once may each build an
        /// instance.
        /// </summary>
        static AppInfo s_appInfo;

        public static string Title
        {
            get
            {
                if (s_appInfo == null)
                    s_appInfo = new AppInfo();
                return s_appInfo.GetTitle();
            }
        }


        public static string Version
        {
            get
            {
                if (s_appInfo == null)
                    s_appInfo = new AppInfo();
                return s_appInfo.GetVersion();
            }
        }

        public static string Description
        {
            get
            {
                if (s_appInfo == null)
                    s_appInfo = new AppInfo();
                return s_appInfo.GetDescription();
            }
        }

        public static string Product
        {
            get
            {
                if (s_appInfo == null)
                    s_appInfo = new AppInfo();
                return s_appInfo.GetProduct();
            }
        }

        public static string Company
        {
            get
            {
                if (s_appInfo == null)
                    s_appInfo = new AppInfo();
                return s_appInfo.GetCompany();
            }
        }

        public static string Copyright
        {
            get
            {
                if (s_appInfo == null)
                    s_appInfo = new AppInfo();
                return s_appInfo.GetCopyright();
            }
        }

        /// <summary>
        /// Defaults to empty strings so the fields are never null before the constructor fills
        /// them.
        /// </summary>
        string m_title = "";
        string m_vers = "";
        string m_desc = "";
        string m_prod = "";
        string m_company = "";
        string m_copyright = "";

        /// <summary>
        /// Reads every attribute up front, so each reflection lookup runs once per instance and the
        /// getters only return stored strings.
        /// </summary>
        public AppInfo()
        {
            m_title = createTitle();
            m_vers = createVersion();
            m_desc = createDescription();
            m_prod = createProduct();
            m_company = createCompany();
            m_copyright = createCopyright();
        }


        public string GetTitle()
        {
            return m_title;
        }

        public string GetVersion()
        {
            return m_vers;
        }

        public string GetDescription()
        {
            return m_desc;
        }

        public string GetProduct()
        {
            return m_prod;
        }

        public string GetCompany()
        {
            return m_company;
        }

        public string GetCopyright()
        {
            return m_copyright;
        }

        /// <summary>
        /// Title falls back to the file name, unlike the other values, which fall back to an empty
        /// string.
        /// </summary>
        private string createTitle()
        {
            // get the running assembly
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Get all AssemblyTitleAttribute's on this assembly
            object[] o = assembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
            // If there is at least one AssemblyTitleAttribute 
            if (o.Length != 0)
            {
                // Then return the value of the Title in the first 
                // AssemblyTitleAttribute
                AssemblyTitleAttribute a = (AssemblyTitleAttribute)o[0];
                // An empty title counts as missing, so the file name is used instead of showing a
                // blank title.
                if (a.Title != "")
                {
                    return a.Title;
                }
            }
            // Otherwise, return the name of the file (or assembly)
            return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);                        
        }

        private string createVersion()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        private string createDescription()
        {
            // get the running assembly
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Get all AssemblyDescriptionAttribute's on this assembly
            object[] o = assembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            // If there isn't at least one AssemblyDescriptionAttribute 
            if (o.Length == 0) return "";
            // Otherwise, return the value of the Description in the first 
            // AssemblyDescriptionAttribute
            return ((AssemblyDescriptionAttribute)o[0]).Description;
        }

        private string createProduct()
        {
            // get the running assembly
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Get all AssemblyProductAttribute's on this assembly
            object[] o = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            // If there isn't at least one AssemblyProductAttribute 
            if (o.Length == 0) return "";
            // Otherwise, return the value of the Product in the first 
            // AssemblyProductAttribute
            return ((AssemblyProductAttribute)o[0]).Product;
        }

        private string createCopyright()
        {
            // get the running assembly
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Get all AssemblyCopyrightAttribute's on this assembly
            object[] o = assembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            // If there isn't at least one AssemblyCopyrightAttribute 
            if (o.Length == 0) return "";
            // Otherwise, return the value of the Copyright in the first 
            // AssemblyCopyrightAttribute
            return ((AssemblyCopyrightAttribute)o[0]).Copyright;
        }

        private string createCompany()
        {
            // get the running assembly
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Get all AssemblyCompanyAttribute's on this assembly
            object[] o = assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
            // If there isn't at least one AssemblyCompanyAttribute 
            if (o.Length == 0) return "";
            // Otherwise, return the value of the Company in the first 
            // AssemblyCompanyAttribute
            return ((AssemblyCompanyAttribute)o[0]).Company;
        }
    }
}
