#pragma warning disable 1591

namespace MyIxmeRio.Droid {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Android.Build.Tasks", "13.2.2.120")]
    public partial class Resource {
        static Resource() {
            global::Android.Runtime.ResourceIdManager.UpdateIdValues();
        }
        
        public partial class Color {
            
            // aapt resource value: 0x7F050000
            public const int tab_colors = 2131034112;
            
            static Color() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Color() {
            }
        }
        
        public partial class Layout {
            
            // aapt resource value: 0x7F0B0000
            public const int Tabbar = 2131427328;
            
            // aapt resource value: 0x7F0B0001
            public const int Toolbar = 2131427329;
            
            static Layout() {
                global::Android.Runtime.ResourceIdManager.UpdateIdValues();
            }
            
            private Layout() {
            }
        }
    }
}
