using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;


namespace ThemeEditor.My.Resources
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule]
    [DebuggerNonUserCode]
    [HideModuleName]
    internal sealed class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    ResourceManager temp = new ResourceManager("ThemeEditor.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        
        internal static Bitmap _new
        {
            get
            {
                object obj = ResourceManager.GetObject("new", resourceCulture);
                return ((Bitmap)obj);
            }
        }
        
        internal static Bitmap copy
        {
            get
            {
                object obj = ResourceManager.GetObject("copy", resourceCulture);
                return ((Bitmap)obj);
            }
        }
        
        internal static Bitmap edit
        {
            get
            {
                object obj = ResourceManager.GetObject("edit", resourceCulture);
                return ((Bitmap)obj);
            }
        }
        
        internal static Bitmap grid
        {
            get
            {
                object obj = ResourceManager.GetObject("grid", resourceCulture);
                return ((Bitmap)obj);
            }
        }
        
        internal static Bitmap open
        {
            get
            {
                object obj = ResourceManager.GetObject("open", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap paste
        {
            get
            {
                object obj = ResourceManager.GetObject("paste", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap print
        {
            get
            {
                object obj = ResourceManager.GetObject("print", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap save
        {
            get
            {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap text
        {
            get
            {
                object obj = ResourceManager.GetObject("text", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap zoomin
        {
            get
            {
                object obj = ResourceManager.GetObject("zoomin", resourceCulture);
                return ((Bitmap)obj);
            }
        }

        internal static Bitmap zoomout
        {
            get
            {
                object obj = ResourceManager.GetObject("zoomout", resourceCulture);
                return ((Bitmap)obj);
            }
        }
    }
}
