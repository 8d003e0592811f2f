using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.VisualBasic.ApplicationServices;
using Microsoft.VisualBasic.Devices;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Runtime.CompilerServices;

#pragma warning disable CS8981 // The type name only contains lower-cased latin characters. Such names may become reserved for the language.
namespace ThemeEditor.My
{
    [global::System.CodeDom.Compiler.GeneratedCode("MyTemplate", "11.0.0.0")]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal class MyComputer : global::Microsoft.VisualBasic.Devices.Computer
    {
        [global::System.Diagnostics.DebuggerHidden]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public MyComputer() : base()
        {
        }
    }
}

namespace ThemeEditor.My
{
    [global::System.CodeDom.Compiler.GeneratedCode("MyTemplate", "11.0.0.0")]
    internal sealed partial class MyProject
    {
        private static readonly MyProject.ThreadSafeObjectProvider<MyComputer> m_ComputerObjectProvider = new MyProject.ThreadSafeObjectProvider<MyComputer>();

        [global::System.ComponentModel.Design.HelpKeyword("My.Computer")]
        internal static MyComputer Computer
        {
            [global::System.Diagnostics.DebuggerHidden]
            get
            {
                return MyProject.m_ComputerObjectProvider.GetInstance;
            }
        }

        private static readonly MyProject.ThreadSafeObjectProvider<MyApplication> m_AppObjectProvider = new MyProject.ThreadSafeObjectProvider<MyApplication>();

        [global::System.ComponentModel.Design.HelpKeyword("My.Application")]
        internal static MyApplication Application
        {
            [global::System.Diagnostics.DebuggerHidden]
            get
            {
                return MyProject.m_AppObjectProvider.GetInstance;
            }
        }

        private static readonly MyProject.ThreadSafeObjectProvider<User> m_UserObjectProvider = new MyProject.ThreadSafeObjectProvider<User>();

        [global::System.ComponentModel.Design.HelpKeyword("My.User")]
        internal static User User
        {
            [global::System.Diagnostics.DebuggerHidden]
            get
            {
                return MyProject.m_UserObjectProvider.GetInstance;
            }
        }

        private static MyProject.ThreadSafeObjectProvider<MyProject.MyForms> m_MyFormsObjectProvider = new MyProject.ThreadSafeObjectProvider<MyProject.MyForms>();

        [global::System.ComponentModel.Design.HelpKeyword("My.Forms")]
        internal static MyProject.MyForms Forms
        {
            [global::System.Diagnostics.DebuggerHidden]
            get
            {
                return MyProject.m_MyFormsObjectProvider.GetInstance;
            }
        }

        private static readonly MyProject.ThreadSafeObjectProvider<MyProject.MyWebServices> m_MyWebServicesObjectProvider = new MyProject.ThreadSafeObjectProvider<MyProject.MyWebServices>();

        [global::System.ComponentModel.Design.HelpKeyword("My.WebServices")]
        internal static MyProject.MyWebServices WebServices
        {
            [global::System.Diagnostics.DebuggerHidden]
            get
            {
                return MyProject.m_MyWebServicesObjectProvider.GetInstance;
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollection("System.Windows.Forms.Form", "Create__Instance__", "Dispose__Instance__", "My.MyProject.Forms")]
        internal sealed class MyForms
        {
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmAbout m_frmAbout;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmAdjustColour m_frmAdjustColour;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmAudio m_frmAudio;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmImportMameWah m_frmImportMameWah;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmMain m_frmMain;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmNewTheme m_frmNewTheme;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmOptions m_frmOptions;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmScroller m_frmScroller;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmSelectorBarEditor m_frmSelectorBarEditor;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmVideo m_frmVideo;

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public frmWelcome m_frmWelcome;

            [global::System.Diagnostics.DebuggerHidden]
            private static T Create__Instance__<T>(T Instance) where T : global::System.Windows.Forms.Form, new()
            {
                if (Instance is null || Instance.IsDisposed)
                {
                    if (m_FormBeingCreated is object)
                    {
                        if (m_FormBeingCreated.ContainsKey(typeof(T)))
                        {
                            throw new InvalidOperationException(Utils.GetResourceString("WinForms_RecursiveFormCreate"));
                        }
                    }
                    else
                    {
                        m_FormBeingCreated = new Hashtable();
                    }

                    m_FormBeingCreated.Add(typeof(T), null);
                    try
                    {
                        return new T();
                    }
                    catch (global::System.Reflection.TargetInvocationException ex) when (ex.InnerException is object)
                    {
                        var ProjectError = ex;
                        throw new InvalidOperationException(Utils.GetResourceString("WinForms_SeeInnerException", ProjectError.InnerException.Message), ProjectError.InnerException);
                    }
                    finally
                    {
                        m_FormBeingCreated.Remove(typeof(T));
                    }
                }

                return Instance;
            }
            [global::System.Diagnostics.DebuggerHidden]
            private void Dispose__Instance__<T>(ref T instance) where T : global::System.Windows.Forms.Form
            {
                instance.Dispose();
                instance = null;
            }

            [global::System.Diagnostics.DebuggerHidden]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyForms() : base()
            {
            }

            [global::System.ThreadStatic]
            private static Hashtable m_FormBeingCreated;
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            public override bool Equals(object o)
            {
                return base.Equals(RuntimeHelpers.GetObjectValue(o));
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            internal new Type GetType()
            {
                return typeof(MyForms);
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            public override string ToString()
            {
                return base.ToString();
            }

            public frmAbout frmAbout
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmAbout = Create__Instance__(m_frmAbout);
                    return m_frmAbout;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmAbout)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmAbout);
                    }
                }
            }

            public frmAdjustColour frmAdjustColour
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmAdjustColour = Create__Instance__(m_frmAdjustColour);
                    return m_frmAdjustColour;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmAdjustColour)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmAdjustColour);
                    }
                }
            }

            public frmAudio frmAudio
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmAudio = Create__Instance__(m_frmAudio);
                    return m_frmAudio;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmAudio)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmAudio);
                    }
                }
            }

            public frmImportMameWah frmImportMameWah
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmImportMameWah = Create__Instance__(m_frmImportMameWah);
                    return m_frmImportMameWah;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmImportMameWah)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmImportMameWah);
                    }
                }
            }

            public frmMain frmMain
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmMain = Create__Instance__(m_frmMain);
                    return m_frmMain;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmMain)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmMain);
                    }
                }
            }

            public frmNewTheme frmNewTheme
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmNewTheme = Create__Instance__(m_frmNewTheme);
                    return m_frmNewTheme;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmNewTheme)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmNewTheme);
                    }
                }
            }

            public frmOptions frmOptions
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmOptions = Create__Instance__(m_frmOptions);
                    return m_frmOptions;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmOptions)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmOptions);
                    }
                }
            }

            public frmScroller frmScroller
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmScroller = Create__Instance__(m_frmScroller);
                    return m_frmScroller;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmScroller)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmScroller);
                    }
                }
            }

            public frmSelectorBarEditor frmSelectorBarEditor
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmSelectorBarEditor = Create__Instance__(m_frmSelectorBarEditor);
                    return m_frmSelectorBarEditor;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmSelectorBarEditor)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmSelectorBarEditor);
                    }
                }
            }

            public frmVideo frmVideo
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmVideo = Create__Instance__(m_frmVideo);
                    return m_frmVideo;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmVideo)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmVideo);
                    }
                }
            }

            public frmWelcome frmWelcome
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    m_frmWelcome = Create__Instance__(m_frmWelcome);
                    return m_frmWelcome;
                }

                [global::System.Diagnostics.DebuggerHidden]
                set
                {
                    if (value != m_frmWelcome)
                    {
                        if (value is object)
                        {
                            throw new ArgumentException("Property can only be set to Nothing");
                        }

                        this.Dispose__Instance__(ref m_frmWelcome);
                    }
                }
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::Microsoft.VisualBasic.MyGroupCollection("System.Web.Services.Protocols.SoapHttpClientProtocol", "Create__Instance__", "Dispose__Instance__", "")]
        internal sealed class MyWebServices
        {
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            public override bool Equals(object o)
            {
                return base.Equals(RuntimeHelpers.GetObjectValue(o));
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            internal new Type GetType()
            {
                return typeof(MyWebServices);
            }

            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            [global::System.Diagnostics.DebuggerHidden]
            public override string ToString()
            {
                return base.ToString();
            }

            [global::System.Diagnostics.DebuggerHidden]
            private static T Create__Instance__<T>(T instance) where T : new()
            {
                if (instance is null)
                {
                    return new T();
                }

                return instance;
            }

            [global::System.Diagnostics.DebuggerHidden]
            private void Dispose__Instance__<T>(ref T instance)
            {
                instance = default;
            }

            [global::System.Diagnostics.DebuggerHidden]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public MyWebServices() : base()
            {
            }
        }

        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        [global::System.Runtime.InteropServices.ComVisible(false)]
        internal sealed class ThreadSafeObjectProvider<T> where T : new()
        {
            [global::System.ThreadStatic]
            private static T m_ThreadStaticValue;

            internal T GetInstance
            {
                [global::System.Diagnostics.DebuggerHidden]
                get
                {
                    if (m_ThreadStaticValue is null)
                    {
                        m_ThreadStaticValue = new T();
                    }

                    return m_ThreadStaticValue;
                }
            }

            [global::System.Diagnostics.DebuggerHidden]
            [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
            public ThreadSafeObjectProvider() : base()
            {
            }
        }
    }
}

namespace ThemeEditor.My
{
    [global::Microsoft.VisualBasic.CompilerServices.StandardModule]
    [global::Microsoft.VisualBasic.HideModuleName]
    internal sealed partial class MyProject
    {
    }
}
#pragma warning restore CS8981 // The type name only contains lower-cased latin characters. Such names may become reserved for the language.
