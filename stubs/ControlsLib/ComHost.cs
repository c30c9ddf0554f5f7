// Stand-in for COM's part in hosting an ActiveX control, which Mono's AxHost lacks: it hands a
// stand-in native control to a wrapper the way AxHost does once COM has created the control.
using System.Reflection;
using System.Windows.Forms;

namespace ControlsLib
{
    public static class ComHost
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Puts the native control into AxHost's private field "instance", which GetOcx returns,
        /// calls the wrapper's AttachInterfaces, then clears the field again so that Mono's
        /// Dispose does not hand the stand-in to ReleaseComObject. The wrapper's CreateSink is
        /// never called: a failed ConnectionPointCookie kills the process under Mono.
        /// </summary>
        public static void Attach(AxHost wrapper, object native)
        {
            FieldInfo instance = typeof(AxHost).GetField("instance", Private);
            instance.SetValue(wrapper, native);
            try
            {
                typeof(AxHost).GetMethod("AttachInterfaces", Private).Invoke(wrapper, null);
            }
            finally
            {
                instance.SetValue(wrapper, null);
            }
        }
    }
}
