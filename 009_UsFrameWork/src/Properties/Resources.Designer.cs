namespace Us.FrameWork.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Runtime.CompilerServices;

    [DebuggerNonUserCode, GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager manager = new System.Resources.ResourceManager("Us.FrameWork.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        internal static Bitmap bg
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = ResourceManager.GetObject(@"bg\.gif", resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        internal static Bitmap CaptchaImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                object objectValue = ResourceManager.GetObject(@"CaptchaImage\.gif", resourceCulture);
                return (Bitmap)objectValue;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return resourceCulture;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                resourceCulture = value;
            }
        }
    }
}
