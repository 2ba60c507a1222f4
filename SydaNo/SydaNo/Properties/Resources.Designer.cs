namespace SydaNo.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SydaNo.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string ECC_CS_00000 {
            get {
                return ResourceManager.GetString("ECC_CS_00000", resourceCulture);
            }
        }
        
        public static string ECC_CS_00001 {
            get {
                return ResourceManager.GetString("ECC_CS_00001", resourceCulture);
            }
        }
        
        public static string ECC_CS_00002 {
            get {
                return ResourceManager.GetString("ECC_CS_00002", resourceCulture);
            }
        }
        
        public static string ECC_CS_00003 {
            get {
                return ResourceManager.GetString("ECC_CS_00003", resourceCulture);
            }
        }
        
        public static string ECC_CS_00004 {
            get {
                return ResourceManager.GetString("ECC_CS_00004", resourceCulture);
            }
        }
        
        public static string ECC_CS_00005 {
            get {
                return ResourceManager.GetString("ECC_CS_00005", resourceCulture);
            }
        }
        
        public static string ECC_CS_00006 {
            get {
                return ResourceManager.GetString("ECC_CS_00006", resourceCulture);
            }
        }
        
        public static string ECC_CS_00007 {
            get {
                return ResourceManager.GetString("ECC_CS_00007", resourceCulture);
            }
        }
        
        public static string ECC_CS_00008 {
            get {
                return ResourceManager.GetString("ECC_CS_00008", resourceCulture);
            }
        }
        
        public static string ECC_CS_00009 {
            get {
                return ResourceManager.GetString("ECC_CS_00009", resourceCulture);
            }
        }
        
        public static string ECC_CS_00010 {
            get {
                return ResourceManager.GetString("ECC_CS_00010", resourceCulture);
            }
        }
        
        public static string ECC_CS_00011 {
            get {
                return ResourceManager.GetString("ECC_CS_00011", resourceCulture);
            }
        }
        
        public static string ECC_CS_00012 {
            get {
                return ResourceManager.GetString("ECC_CS_00012", resourceCulture);
            }
        }
        
        public static string ECC_CS_00013 {
            get {
                return ResourceManager.GetString("ECC_CS_00013", resourceCulture);
            }
        }
        
        public static string ECC_CS_00014 {
            get {
                return ResourceManager.GetString("ECC_CS_00014", resourceCulture);
            }
        }
        
        public static string ECC_CS_00015 {
            get {
                return ResourceManager.GetString("ECC_CS_00015", resourceCulture);
            }
        }
        
        public static string ECC_CS_00016 {
            get {
                return ResourceManager.GetString("ECC_CS_00016", resourceCulture);
            }
        }
        
        public static string ECC_CS_00017 {
            get {
                return ResourceManager.GetString("ECC_CS_00017", resourceCulture);
            }
        }
        
        public static string ECC_CS_00018 {
            get {
                return ResourceManager.GetString("ECC_CS_00018", resourceCulture);
            }
        }
        
        public static string ECC_CS_00019 {
            get {
                return ResourceManager.GetString("ECC_CS_00019", resourceCulture);
            }
        }
        
        public static string ECC_CS_00020 {
            get {
                return ResourceManager.GetString("ECC_CS_00020", resourceCulture);
            }
        }
        
        public static string ECC_CS_00021 {
            get {
                return ResourceManager.GetString("ECC_CS_00021", resourceCulture);
            }
        }
        
        public static string ECC_CS_00022 {
            get {
                return ResourceManager.GetString("ECC_CS_00022", resourceCulture);
            }
        }
        
        public static string ECC_CS_00024 {
            get {
                return ResourceManager.GetString("ECC_CS_00024", resourceCulture);
            }
        }
        
        public static string ECC_CS_00027 {
            get {
                return ResourceManager.GetString("ECC_CS_00027", resourceCulture);
            }
        }
        
        public static string ECC_CS_00029 {
            get {
                return ResourceManager.GetString("ECC_CS_00029", resourceCulture);
            }
        }
        
        public static string ECC_CS_00031 {
            get {
                return ResourceManager.GetString("ECC_CS_00031", resourceCulture);
            }
        }
        
        public static string ECC_CS_00032 {
            get {
                return ResourceManager.GetString("ECC_CS_00032", resourceCulture);
            }
        }
        
        public static string ECC_CS_00033 {
            get {
                return ResourceManager.GetString("ECC_CS_00033", resourceCulture);
            }
        }
        
        public static string ECC_CS_00034 {
            get {
                return ResourceManager.GetString("ECC_CS_00034", resourceCulture);
            }
        }
        
        public static string ECC_CS_00035 {
            get {
                return ResourceManager.GetString("ECC_CS_00035", resourceCulture);
            }
        }
        
        public static string ECC_CS_00036 {
            get {
                return ResourceManager.GetString("ECC_CS_00036", resourceCulture);
            }
        }
        
        public static string ECC_CS_00037 {
            get {
                return ResourceManager.GetString("ECC_CS_00037", resourceCulture);
            }
        }
        
        public static string ECC_CS_00038 {
            get {
                return ResourceManager.GetString("ECC_CS_00038", resourceCulture);
            }
        }
        
        public static string ECC_CS_00039 {
            get {
                return ResourceManager.GetString("ECC_CS_00039", resourceCulture);
            }
        }
        
        public static string ECC_CS_00040 {
            get {
                return ResourceManager.GetString("ECC_CS_00040", resourceCulture);
            }
        }
        
        public static string ECC_CS_00041 {
            get {
                return ResourceManager.GetString("ECC_CS_00041", resourceCulture);
            }
        }
        
        public static string ECC_CS_00042 {
            get {
                return ResourceManager.GetString("ECC_CS_00042", resourceCulture);
            }
        }
        
        public static string ECC_CS_00043 {
            get {
                return ResourceManager.GetString("ECC_CS_00043", resourceCulture);
            }
        }
        
        public static string ECC_CS_00044 {
            get {
                return ResourceManager.GetString("ECC_CS_00044", resourceCulture);
            }
        }
        
        public static string ECC_CS_00045 {
            get {
                return ResourceManager.GetString("ECC_CS_00045", resourceCulture);
            }
        }
        
        public static string ECC_CS_00046 {
            get {
                return ResourceManager.GetString("ECC_CS_00046", resourceCulture);
            }
        }
        
        public static string ECC_CS_00047 {
            get {
                return ResourceManager.GetString("ECC_CS_00047", resourceCulture);
            }
        }
        
        public static string ECC_CS_00048 {
            get {
                return ResourceManager.GetString("ECC_CS_00048", resourceCulture);
            }
        }
        
        public static string ECC_CS_00049 {
            get {
                return ResourceManager.GetString("ECC_CS_00049", resourceCulture);
            }
        }
        
        public static string ECC_CS_00050 {
            get {
                return ResourceManager.GetString("ECC_CS_00050", resourceCulture);
            }
        }
        
        public static string ECC_CS_00051 {
            get {
                return ResourceManager.GetString("ECC_CS_00051", resourceCulture);
            }
        }
        
        public static string ECC_CS_00052 {
            get {
                return ResourceManager.GetString("ECC_CS_00052", resourceCulture);
            }
        }
        
        public static string ECC_CS_00053 {
            get {
                return ResourceManager.GetString("ECC_CS_00053", resourceCulture);
            }
        }
        
        public static string ECC_CS_00054 {
            get {
                return ResourceManager.GetString("ECC_CS_00054", resourceCulture);
            }
        }
        
        public static string ECC_CS_00055 {
            get {
                return ResourceManager.GetString("ECC_CS_00055", resourceCulture);
            }
        }
        
        public static string ECC_CS_00056 {
            get {
                return ResourceManager.GetString("ECC_CS_00056", resourceCulture);
            }
        }
        
        public static string ECC_CS_00057 {
            get {
                return ResourceManager.GetString("ECC_CS_00057", resourceCulture);
            }
        }
        
        public static string ECC_CS_00058 {
            get {
                return ResourceManager.GetString("ECC_CS_00058", resourceCulture);
            }
        }
        
        public static string ECC_CS_00059 {
            get {
                return ResourceManager.GetString("ECC_CS_00059", resourceCulture);
            }
        }
        
        public static string ECC_CS_00060 {
            get {
                return ResourceManager.GetString("ECC_CS_00060", resourceCulture);
            }
        }
        
        public static string ECC_CS_00061 {
            get {
                return ResourceManager.GetString("ECC_CS_00061", resourceCulture);
            }
        }
        
        public static string ECC_CS_00062 {
            get {
                return ResourceManager.GetString("ECC_CS_00062", resourceCulture);
            }
        }
        
        public static string ECC_CS_00063 {
            get {
                return ResourceManager.GetString("ECC_CS_00063", resourceCulture);
            }
        }
        
        public static string ECC_CS_00064 {
            get {
                return ResourceManager.GetString("ECC_CS_00064", resourceCulture);
            }
        }
        
        public static string ECC_CS_00065 {
            get {
                return ResourceManager.GetString("ECC_CS_00065", resourceCulture);
            }
        }
        
        public static string ECC_CS_00066 {
            get {
                return ResourceManager.GetString("ECC_CS_00066", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00000 {
            get {
                return ResourceManager.GetString("ECC_XAML_00000", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00001 {
            get {
                return ResourceManager.GetString("ECC_XAML_00001", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00002 {
            get {
                return ResourceManager.GetString("ECC_XAML_00002", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00003 {
            get {
                return ResourceManager.GetString("ECC_XAML_00003", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00004 {
            get {
                return ResourceManager.GetString("ECC_XAML_00004", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00005 {
            get {
                return ResourceManager.GetString("ECC_XAML_00005", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00006 {
            get {
                return ResourceManager.GetString("ECC_XAML_00006", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00007 {
            get {
                return ResourceManager.GetString("ECC_XAML_00007", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00008 {
            get {
                return ResourceManager.GetString("ECC_XAML_00008", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00009 {
            get {
                return ResourceManager.GetString("ECC_XAML_00009", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00010 {
            get {
                return ResourceManager.GetString("ECC_XAML_00010", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00011 {
            get {
                return ResourceManager.GetString("ECC_XAML_00011", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00012 {
            get {
                return ResourceManager.GetString("ECC_XAML_00012", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00013 {
            get {
                return ResourceManager.GetString("ECC_XAML_00013", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00014 {
            get {
                return ResourceManager.GetString("ECC_XAML_00014", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00015 {
            get {
                return ResourceManager.GetString("ECC_XAML_00015", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00016 {
            get {
                return ResourceManager.GetString("ECC_XAML_00016", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00017 {
            get {
                return ResourceManager.GetString("ECC_XAML_00017", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00018 {
            get {
                return ResourceManager.GetString("ECC_XAML_00018", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00019 {
            get {
                return ResourceManager.GetString("ECC_XAML_00019", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00020 {
            get {
                return ResourceManager.GetString("ECC_XAML_00020", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00021 {
            get {
                return ResourceManager.GetString("ECC_XAML_00021", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00022 {
            get {
                return ResourceManager.GetString("ECC_XAML_00022", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00023 {
            get {
                return ResourceManager.GetString("ECC_XAML_00023", resourceCulture);
            }
        }
        
        public static string ECC_XAML_00024 {
            get {
                return ResourceManager.GetString("ECC_XAML_00024", resourceCulture);
            }
        }
    }
}
