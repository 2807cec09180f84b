using System;
using System.Reflection;
using System.IO;
using Wellazo.Attributes;
using Wellazo.Security.AccessControl;

namespace Wellazo.Reflection
{

    public class AssemblyInfo
    {
        public static Assembly MainAssembly { get;set;}
        public Assembly Assembly { get; private set; }
        protected T AttributeValue<U,T>(Assembly assembly,Func<U,T> func) where U: Attribute
        {
            object[] version = assembly.GetCustomAttributes(typeof(U), false);
            if (version.Length > 0)
            {
                if (version[0] is U)
                {
                    return func.Invoke(version[0] as U);
                }
            }
            return default(T);
        }
        public AssemblyInfo(Assembly assembly = null)
        {
            Assembly = assembly ?? MainAssembly ?? Assembly.GetEntryAssembly() ?? this.GetType().Assembly;
        }
        public Version AssemblyVersion { get; protected set; }
        public Version FileVersion
        {
            get 
            {
                return this.AttributeValue<AssemblyFileVersionAttribute,Version>(Assembly,(o)=>Version.Parse(o.Version));
            }
        }

        public string Title
        {
            get 
            {
                return this.AttributeValue<AssemblyTitleAttribute,string>(Assembly,(o)=>o.Title);
            }
        }

        public string Copyright
        {
            get 
            {
                return this.AttributeValue<AssemblyCopyrightAttribute, string>(Assembly, (o) => o.Copyright);
            }
        }

        /// <summary>
        /// company name
        /// </summary>
        public string Company 
        {
            get 
            {
                return this.AttributeValue<AssemblyCompanyAttribute, string>(Assembly, (o) => o.Company);
            }
        }

        public DateTime ModifyTime
        {
            get 
            {
                return new FileInfo(Assembly.Location).LastWriteTimeUtc;
            }
        }

        public Uri SupportUri
        {
            get
            {
                return this.AttributeValue<AssemblySupportUriAttribute, Uri>(Assembly, (o) => o.Uri);
            }
        }
    }
}
